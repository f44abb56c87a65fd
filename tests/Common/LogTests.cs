/*
 * Exercises the logging and notification helpers end to end: file logs are written to fresh temp
 * paths and read back while still open, static publishers get a subscriber that is removed again
 * in a finally block, and asynchronous writers are polled until their output appears. The shared
 * channels are process-wide, so each test removes its handler or publisher before asserting. This
 * keeps other tests from being affected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Common;
using Xunit;

namespace Tests
{
    public class LogTests
    {
        /// <summary>
        /// Builds a unique path under a fresh GUID folder, so runs never share a log. The folder is
        /// not created here, so the loggers under test must create it themselves.
        /// </summary>
        static string NewLog()
        {
            return Path.Combine(Path.GetTempPath(), "common-tests", Guid.NewGuid().ToString("N"), "app.log");
        }

        /// <summary>
        /// Opens with FileShare.ReadWrite so the file can be read while a writer still holds it
        /// open for writing; a plain File.ReadAllText could fail with a sharing violation.
        /// </summary>
        static string ReadShared(string path)
        {
            using (StreamReader r = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                return r.ReadToEnd();
        }

        [Fact]
        public void TraceLogWritesLinesToItsFile()
        {
            string path = NewLog();
            TraceLog log = new TraceLog();
            // Written before LogFileName is set, so the final assertion proves the text is dropped
            // rather than buffered.
            log.WriteLog("ignored before a file is set");
            log.LogFileName = path;
            log.WriteLog("plain");
            // The hour 14 appears as 02 in the expected text, so the dated overload uses a 12-hour
            // clock with day before month, followed by " :: " and the message.
            log.WriteLog(new DateTime(2024, 3, 5, 14, 7, 9), "dated");
            log.Dispose();
            // Nothing written after Dispose may reach the file; the expected content ends with the
            // dated line.
            log.WriteLog("after dispose");
            Assert.Equal("plain" + Environment.NewLine + "05/03/2024 02:07:09 :: dated" + Environment.NewLine, ReadShared(path));
        }

        [Fact]
        public void LazyWriterWritesThroughItsQueue()
        {
            string path = NewLog();
            LazyWriter writer = new LazyWriter(path);
            writer.Write("first");
            writer.Write(new LogHolder("second"));
            string text = "";
            // The writer drains its queue in the background, so the file is polled up to 50 times
            // at 100 ms, about five seconds, until the last message shows up.
            for (int i = 0; i < 50 && !text.Contains("second"); i++)
            {
                Thread.Sleep(100);
                text = ReadShared(path);
            }
            writer.Dispose();
            // Newlines are mapped to "|" so the whole file, including the "Log started" header the
            // writer adds, is checked in one comparison.
            Assert.Equal("Log started|first|second|", text.Replace(Environment.NewLine, "|"));
            string burstPath = NewLog();
            LazyWriter burst = new LazyWriter(burstPath);
            // A burst of 100 writes followed at once by Dispose checks that disposing still lets
            // the queued lines reach the file, up to the last one.
            for (int i = 0; i < 100; i++)
                burst.Write("line" + i);
            burst.Dispose();
            Assert.Contains("line99", ReadShared(burstPath));
            // A whitespace-only path is rejected in the constructor with a plain Exception.
            Assert.Throws<Exception>(() => new LazyWriter(" "));
        }

        [Fact]
        public void NotifierAndExceptionMgrPublishToSubscribers()
        {
            List<string> notes = new List<string>();
            List<Exception> errors = new List<Exception>();
            NotificationEventHandler onNote = (s, e) => notes.Add(e.Message);
            Notifier.Notification += onNote;
            try
            {
                // The handler only counts errors whose message is "disk full", so errors published
                // elsewhere in the process don't change the count of two.
                ExceptionMgr.RegisterErrorHandler(e => { if (e.Message == "disk full") errors.Add(e); });
                ExceptionMgr.Publish("disk full");
                ExceptionMgr.Publish(typeof(LogTests), new InvalidOperationException("disk full"));
            }
            finally
            {
                // Unsubscribing in finally keeps this handler off the static event even if a
                // publish throws. The later Notify call checks that it no longer arrives.
                Notifier.Notification -= onNote;
            }
            Notifier.Notify("not seen");
            Assert.Equal(2, errors.Count);
            Assert.IsType<InvalidOperationException>(errors[1]);
            // The two publishes together raise three notifications; the first ends with the
            // message and a newline, and the second names the publishing type before the text.
            Assert.Equal(3, notes.Count);
            Assert.EndsWith("S168disk full" + Environment.NewLine, notes[0]);
            Assert.Contains("LogTests : disk full", notes[1]);
        }

        [Fact]
        public void ExceptionTextsNameTheCallerAndInnerError()
        {
            // Nests a DBException inside an OMSException so both the outer text and the inner
            // error's message must appear in the output.
            Exception error = new OMSException("outer", new DBException(new Exception("inner"), "why"));
            string text = ExceptionMgr.GetExceptionMessage(error);
            Assert.Contains("Error : outer", text);
            // The message names the method that built the exception, which is this test method.
            Assert.Contains("Method : ExceptionTextsNameTheCallerAndInnerError", text);
            Assert.Contains("Inner Exception : " + Environment.NewLine + "inner", text);
            string formatted = OMSException.Format(error);
            Assert.Contains("S1798LogTests", formatted);
            Assert.Contains("S1922inner", formatted);
            // Format accepts null and returns an empty string instead of throwing.
            Assert.Equal(string.Empty, OMSException.Format(null));
        }

        /// <summary>
        /// One sink serves both channels and records each event as its fields joined by "/", so a
        /// single list comparison checks both the order and the content.
        /// </summary>
        class UiSink : IUIChannel, IInspect
        {
            public List<string> Got = new List<string>();
            public void Send(UIChannelEventArgs e) { Got.Add(e.DisplayString + "/" + e.AppendTime + "/" + e.MessageObject); }
            public void Process(InspectEventArgs e) { Got.Add(e.Uniqueness + "/" + e.Inspection + "/" + e.Description); }
        }

        [Fact]
        public void UIChannelAndInspectionPassEventsToThePublisher()
        {
            UiSink sink = new UiSink();
            UIChannel.Instance.Publish = sink;
            Inspection.Instance.Publish = sink;
            try
            {
                UIChannel.Send("ready");
                UIChannel.Send("quiet", false);
                // The object overload puts the value in MessageObject and the text in
                // DisplayString, with AppendTime defaulting to true as for the plain Send.
                UIChannel.Send(5, "five");
                Inspection.Track("orders", INSPECTION.START, "load");
                // This call must not reach the publisher: the expected list ends with the "orders"
                // entry.
                Inspection.Track("LANGUAGE", INSPECTION.STOP, "skipped");
            }
            finally
            {
                // Both Instance objects are shared singletons, so the publishers are cleared in
                // finally to keep the sink from collecting events raised by other tests.
                UIChannel.Instance.Publish = null;
                Inspection.Instance.Publish = null;
            }
            Assert.Equal(new[] { "ready/True/", "quiet/False/", "five/True/5", "orders/START/load" }, sink.Got);
        }

        [Fact]
        public void ConsoleDataReceiverRaisesConsoleOutputAsEvents()
        {
            TextWriter original = Console.Out;
            List<string> got = new List<string>();
            // Waits for exactly two matching events, the partial write and the full line.
            CountdownEvent done = new CountdownEvent(2);
            EventHandler onData = (s, e) =>
            {
                ConsoleDataArgs a = (ConsoleDataArgs)e;
                // Other console output in the process may also be raised, so only the two test
                // strings are counted and signalled.
                if (a.Data != "part" && a.Data != "line") return;
                // The handler can run on another thread, so the list is locked. NewLine
                // distinguishes Console.Write from Console.WriteLine.
                lock (got) got.Add(a.Data + (a.NewLine ? "\n" : ""));
                done.Signal();
            };
            ConsoleDataReceiver.Instance.DataOut += onData;
            try
            {
                Console.Write("part");
                Console.WriteLine("line");
                Assert.True(done.Wait(5000));
            }
            finally
            {
                ConsoleDataReceiver.Instance.DataOut -= onData;
                // Restores the writer captured before the receiver was touched, so console output
                // after this test goes to the normal stream again.
                Console.SetOut(original);
            }
            Assert.Equal(new[] { "part", "line\n" }, got);
        }

        [Fact]
        public void DumpFileReportsTheMissingDbghelp()
        {
            string path = Path.Combine(Path.GetTempPath(), "common-tests", Guid.NewGuid().ToString("N") + ".dmp");
            // The folder is created first so the failure can only come from the dump call itself
            // and not from a missing directory.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            OperationResult result = ExceptionMgr.GenerateDumpFile(path);
            Assert.False(result.Success);
            // The failure is reported through OperationResult with the exception in Obj rather
            // than thrown.
            Assert.IsType<DllNotFoundException>(result.Obj);
        }
    }
}
