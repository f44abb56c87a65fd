/*
 * Samples performance figures for the current process, plus message counts for any listed queues,
 * and writes one tab-separated row per interval to a log file after a header line. The constructor
 * writes the header right away. Start then runs Update on a background thread until Stop aborts
 * it. The constructor and that thread share one StringBuilder, which is emptied after every write
 * so each row starts fresh. Update appends values in the same column order as the header.
 */
using System;
using System.Text;
using System.Threading;
using System.Diagnostics;

namespace Common
{
    public class AppStatisticsLogger
    {
        /// <summary>
        /// Milliseconds passed to WaitOne between samples.
        /// </summary>
        int interval;
        /// <summary>
        /// Queue names; when null, neither header nor rows get queue columns.
        /// </summary>
        string[] queues;
        System.Threading.Thread thread;
        /// <summary>
        /// Created in Start and never signalled in this class, so each WaitOne in Update times out
        /// after the full interval.
        /// </summary>
        System.Threading.AutoResetEvent waitEvent;
        LazyWriter writer;
        StringBuilder buffer;
        PerformanceMonitor performanceMonitor;
        string processName;
        public AppStatisticsLogger(string logFileName, int Interval, string[] messageQueues)
        {
            string s;
            string[] xs;
            int i;

            interval = Interval;
            queues = messageQueues;
            processName = Process.GetCurrentProcess().ProcessName;
            performanceMonitor = new PerformanceMonitor();
            writer = new LazyWriter(logFileName);
            buffer = new StringBuilder();

            buffer.Append("    Private Bytes");
            buffer.Append("    Processor Time");
            buffer.Append("    Thread Count");
            buffer.Append("    Pool Non-Paged");
            buffer.Append("    %GC");
            if (queues != null)
            {
                xs = queues;
                for (i = 0; i < xs.Length; ++i)
                {
                    s = xs[i];
                    buffer.Append(s);
                }
            }
            writer.Write(buffer.ToString());
            // Clears the header text so the first sample row does not repeat it.
            buffer.Remove(0, buffer.Length);
        }

        public void Start()
        {
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(Update));
            // A background thread does not keep the process alive once foreground threads end.
            thread.IsBackground = true;
            waitEvent = new System.Threading.AutoResetEvent(false);
            thread.Start();
        }

        public void Stop()
        {
            // Does nothing if Start was never called, since thread is still null then.
            if (thread != null)
                thread.Abort();
        }

        void Update()
        {
            string s;
            string[] xs;
            int i;
            while (true)
            {
                waitEvent.WaitOne(interval, false);
                buffer.Append(performanceMonitor.GetPrivateBytes(processName));
                buffer.Append("\t");
                buffer.Append(performanceMonitor.GetProcessorTime(processName));
                buffer.Append("\t\t");
                buffer.Append(performanceMonitor.GetThreadCount(processName));
                buffer.Append("\t");
                buffer.Append(performanceMonitor.GetPoolNonPagedBytes(processName));
                buffer.Append("\t");
                buffer.Append(performanceMonitor.GetPercentageTimeInGC(processName));
                buffer.Append("\t");
                if (queues != null)
                {
                    xs = queues;
                    for (i = 0; i < xs.Length; ++i)
                    {
                        s = xs[i];
                        buffer.Append(performanceMonitor.GetMessageCount(s));
                        buffer.Append("\t");
                    }
                }
                // The leading line break ends the previous line, so two samples give three lines:
                // header, row, row.
                writer.Write("\r\n" + buffer.ToString());
                buffer.Remove(0, buffer.Length);
            }
        }
    }
}
