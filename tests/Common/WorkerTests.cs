/*
 * Exercises the worker helpers of Common through their public members: a named AutoQueue that
 * hands items to a registered callback on its own threads, the holder that gives out one queue per
 * name, the thread pool, the thread factory, keep-alive tracking, a channel group and the message
 * formatter. Each test builds its own objects and releases them with Dispose, Free or FreeThread,
 * so the tests share no state. Results from other threads are awaited with a CountdownEvent or
 * ManualResetEventSlim that is bounded to five seconds, so a stalled worker fails the test instead
 * of hanging it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Messaging;
using System.Threading;
using Common;
using Xunit;

namespace Tests
{
    public class WorkerTests
    {
        [Fact]
        public void AutoQueueDeliversPriorityAndNormalItemsToTheRegisteredEvent()
        {
            List<string> seen = new List<string>();
            // Counts down once for each delivered item. Two items are added below, so Wait returns
            // only after both have reached the callback.
            CountdownEvent done = new CountdownEvent(2);
            AutoQueue queue = new AutoQueue("orders", AutoQueue.QueueUseCount.Two, AutoQueue.ThreadUseCount.Two);
            // The callback may run on either of the two worker threads, so the shared list is
            // locked. Returning true tells the queue the item was handled.
            queue.RegisterEvent = (sender, priority, item) => { lock (seen) seen.Add(priority + ":" + item); done.Signal(); return true; };
            // A null item is refused and not counted, which is why TotalCount below is 2 and not
            // 3.
            Assert.False(queue.Add(null, PRIORITY.HIGH));
            queue.Add("n1", PRIORITY.NORMAL);
            queue.Add("h1", PRIORITY.HIGH);
            Assert.Equal(2, queue.TotalCount);
            // The items are queued before the threads start, so TotalCount can be checked while
            // nothing is draining the queue.
            queue.StartThread();
            Assert.True(done.Wait(5000));
            // The two threads may finish in either order, so the entries are sorted before they
            // are compared. Each entry is the priority name, a colon and the item.
            Assert.Equal(new[] { "HIGH:h1", "NORMAL:n1" }, seen.OrderBy(s => s).ToArray());
            Assert.Equal(0, queue.TotalCount);
            queue.PauseThread();
            queue.Dispose();
            Assert.True(queue.IsDisposed);
        }

        [Fact]
        public void AutoQueueHolderHandsOutOneQueuePerName()
        {
            AutoQueueHolder holder = new AutoQueueHolder();
            AutoQueue first = holder.Get("mail", AutoQueue.QueueUseCount.One, AutoQueue.ThreadUseCount.One);
            // A second request with other counts still returns the first instance: the name alone
            // picks the queue, and the later counts have no effect.
            Assert.Same(first, holder.Get("mail", AutoQueue.QueueUseCount.Two, AutoQueue.ThreadUseCount.Two));
            Assert.True(first.Enabled);
            first.Add("x", PRIORITY.HIGH);
            // There is one detail line per queue. With one item queued and no thread started, the
            // line shows the index in brackets, the name, then 1 and 0.
            Assert.Equal(new[] { "[0] mail 1 0" }, holder.GetAutoQueueDetails());
            holder.Dispose();
            Assert.True(first.IsDisposed);
        }

        [Fact]
        public void AutoThreadPoolRunsTheRegisteredEvent()
        {
            ManualResetEventSlim done = new ManualResetEventSlim();
            object got = null;
            AutoThreadPool pool = new AutoThreadPool();
            pool.RegisterEvent = (sender, priority, item) => { got = item; done.Set(); return true; };
            pool.Add(42);
            Assert.True(done.Wait(5000));
            Assert.Equal(42, got);
        }

        [Fact]
        public void ThreadFactoryTracksThreadsByNameAndFreesThem()
        {
            ThreadFactory factory = new ThreadFactory();
            // The factory adds a suffix to the given name and makes a background thread, so a
            // thread left blocked cannot keep the test process alive.
            Thread thread = factory.GetNewThread(() => Thread.Sleep(Timeout.Infinite), "worker");
            Assert.StartsWith("worker_", thread.Name);
            Assert.True(thread.IsBackground);
            // Without a delegate, no thread is made and null is returned.
            Assert.Null(factory.GetNewThread(null, "x"));
            thread.Start();
            Assert.Contains(factory.GetThreadDetails(), d => d.Contains(thread.Name));
            // This thread sleeps forever, so Join succeeding within five seconds shows that
            // FreeThread ended it as well as removing it from the tracked list.
            factory.FreeThread(thread);
            Assert.Empty(factory.GetThreadDetails());
            Assert.True(thread.Join(5000));
        }

        [Fact]
        public void KeepAliveRaisesDeadForAnItemThatStopsReporting()
        {
            KeepAliveService service = new KeepAliveService();
            ManualResetEventSlim dead = new ManualResetEventSlim();
            string name = null;
            // The quiet item gets a timeout of 1 and the busy item gets 60.
            KeepAliveItem quiet = service.Add("feed", 1);
            KeepAliveItem busy = service.Add("Pulse", 60);
            quiet.Dead += (s, e) => { name = ((DeadArgs)e).Name; dead.Set(); };
            busy.Dead += (s, e) => dead.Set();
            busy.IAmAlive();
            // Names clash regardless of case, so FEED is refused because feed already exists.
            Assert.Throws<ArgumentException>(() => service.Add("FEED", 1));
            // Only the quiet item is started. The busy item reported once and is never started, so
            // it stays Alive.
            quiet.StartTracking();
            Assert.True(dead.Wait(5000));
            // DeadArgs carries the name in upper case, even though the item was added as feed.
            Assert.Equal("FEED", name);
            Assert.Equal(KeepAliveState.Dead, quiet.State);
            Assert.Equal(KeepAliveState.Alive, busy.State);
            service.Remove("pulse");
            service.Free();
        }

        [Fact]
        public void ChannelGroupStopsOnTheHiddenQueuePathAndReportsUnknownChannels()
        {
            // A group built on null returns null from AddChannel for both a name and a number,
            // finds no channel and reports a failed Send. StartListening on the unknown channel
            // does not throw.
            ChannelGroup group = new ChannelGroup(null);
            Assert.Null(group.AddChannel("orders"));
            Assert.Null(group.AddChannel(12));
            Assert.Null(group.FindChannel("orders"));
            Assert.False(group.Send("orders", new byte[] { 1 }).Success);
            group.StartListening("orders");
            group.Dispose();
            Assert.True(group.IsDisposed);
        }

        [Fact]
        public void QFormaterWritesAndReadsTextBodies()
        {
            QFormater formatter = new QFormater(QFormater.IFormatType.ASCII);
            Message message = new Message();
            formatter.Write(message, "BUY 100");
            Assert.Equal("BUY 100", formatter.Read(message));
            Assert.True(formatter.CanRead(message));
            Assert.IsType<QFormater>(formatter.Clone());
            // ReadMsg returns null for a null message instead of throwing.
            Assert.Null(new OBVATOQueue().ReadMsg(null));
        }
    }
}
