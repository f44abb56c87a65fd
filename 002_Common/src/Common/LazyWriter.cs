/*
 * Buffers log text in a background queue and writes it to a file through a TraceLog. Write only
 * enqueues each line. A single worker thread, set to the lowest priority, passes every queued item
 * to ChannelFunction, which buffers it and flushes when the queue is empty or more than 10 lines
 * are waiting. Dispose waits for the queue to drain before stopping it and doing a final flush.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
namespace Common
{
	public class LazyWriter
    {
        private AutoQueue _queue;
		private TraceLog _trace;
        /// <summary>
        /// Counts lines buffered since the last flush, not errors; each flush resets it to zero.
        /// </summary>
        private int _errorCounter = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public LazyWriter(string filename)
        {
            _trace = new TraceLog();
            _trace.LogFileName = filename;
            // A whitespace-only name counts as empty and raises the exception, so no queue is
            // created.
            if (_trace.LogFileName.Trim().Length != 0)
			{
				_queue = 
					new AutoQueue(
						"Common.LazyWriter_" 
						+ Path.GetFileName(filename) 
						+ "_Queue",
						AutoQueue.QueueUseCount.One,
						AutoQueue.ThreadUseCount.One
						);
                // Called directly on the constructing thread, before the handler is registered and
                // the thread started, so "Log started" is buffered first.
                ChannelFunction(this, PRIORITY.NORMAL, new LogHolder("Log started"));
				_queue.RegisterEvent +=
					new DataFlowEvent(this.ChannelFunction);
                _queue.Enabled = true;
                _queue.NormalQueueThreadPriority = ThreadPriority.Lowest;
                _queue.StartThread();
			}
            else
            {
                throw new Exception("Attemping to use Channel");
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(string log)
        {
            LogHolder logHolder = new LogHolder(log);
            // Returns once the line is queued; it reaches the file later on the worker thread.
            _queue.Add(logHolder, PRIORITY.NORMAL);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Write(LogHolder logHolder)
        {
             _queue.Add(logHolder, PRIORITY.NORMAL);
        }

		//used by asynch thread.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ChannelFunction(object sender, 
            PRIORITY priority, object objparams)//item to process
        {
            LogHolder logHolder;
			//cast to correct type
            logHolder = (LogHolder)objparams;
			_trace.BufferLog(logHolder.ToString());
            _errorCounter++;

            //flush when the queue is empty or when too many lines are buffered
            if (_queue.TotalCount == 0)
            {
				_trace.FlushLog();
                _errorCounter = 0;
            }
            else if (_errorCounter > 10)
            {
                _trace.FlushLog();
                _errorCounter = 0;
            }
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Lines still waiting in the queue are processed by the worker thread before the
            // queue is stopped and emptied, and the final flush writes what remains buffered.
            while (_queue.TotalCount != 0)
            {
                // Polls every 10 ms and returns only once the worker has taken all queued items.
                Thread.Sleep(10);
            }
            _queue.FreeAutoQueue();
            _queue.Clean();
            _queue.Dispose();
            _trace.FlushLog();
            _trace.Dispose();
        }
    }
}
