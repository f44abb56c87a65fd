using System;
using System.Diagnostics;
using System.Text;
using System.IO;

namespace Common
{
    /// <summary>
    /// Generate stream log for debug and detail trace
    /// </summary>
    public class TraceLog : IDisposable
    {
        /// <summary>
        /// The tracelog instance
        /// </summary>
        public static TraceLog Instance;

        /// <summary>
        /// Stream writer
        /// </summary>
        private TraceListener mTraceListener;

        /// <summary>
        /// Log full path and file name
        /// </summary>
        private string mLogFileName;


        /// <summary>
        /// Whether the TraceLog was disposed
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// Creates the shared instance
        /// </summary>
        static TraceLog()
        {
            // Created eagerly when the type is first touched; it has no log file until LogFileName
            // is set, so every write is ignored until then.
            Instance = new TraceLog();
        }

        /// <summary>
        /// TraceLog Constructor
        /// </summary>
        public TraceLog()
        {
            mLogFileName = string.Empty;
        }

        /// <summary>
        /// Check whether TraceLog was disposed or not
        /// </summary>
        public bool IsDisposed
        {
            get { return mDisposed; }
            set { mDisposed = value; }
        }

        /// <summary>
        /// Dispose TraceLog Module
        /// </summary>
        public void Dispose()
        {
            // The flag is set first so writers that check it stop before using the disposed
            // listener.
            IsDisposed = true;
            if (mTraceListener != null)
            {
                mTraceListener.Dispose();
            }
        }

        /// <summary>
        /// Getting or setting the Logfile name and full path
        /// </summary>
        public string LogFileName
        {
            get { return mLogFileName; }
            set
            {
                // Null, empty or whitespace-only names are ignored and the current file stays in
                // use.
                if (value != null && value.Trim().Length > 0)
                {
                    mLogFileName = value;
                    // On failure the name is reset to empty, so WriteLog(DateTime, string) stays
                    // silent even if an earlier listener still exists.
                    if (!WriteLogFile())
                    {
                        mLogFileName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Create Trace File
        /// </summary>
        /// <returns> True for create file succssfully</returns>
        private bool WriteLogFile()
        {
            try
            {
                // A bare file name yields an empty folder, which is skipped so the file is
                // created in the current directory.
                string logFolder = Path.GetDirectoryName(LogFileName);
                if (!string.IsNullOrEmpty(logFolder) && !System.IO.Directory.Exists(logFolder))
                {
                    System.IO.Directory.CreateDirectory(logFolder);
                }

                // Append keeps earlier runs' lines; FileShare.Read lets other tools read the log
                // while it is open.
                FileStream fs = new FileStream(LogFileName, FileMode.Append, FileAccess.Write, FileShare.Read);
                // The previous listener, if any, is replaced without being disposed, so its file
                // stays open.
                mTraceListener = new TextWriterTraceListener(fs);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Write log into file
        /// </summary>
        /// <param name="stringlog"> Log detail </param>
        public void WriteLog(string stringlog)
        {
            if (this.mTraceListener != null)
            {
                // The disposed check sits inside the null check, so nothing is written once
                // Dispose has run.
                if (IsDisposed) return;
                mTraceListener.WriteLine(stringlog);
                mTraceListener.Flush();
            }
        }

        /// <summary>
        /// Buffer the trace log.
        /// </summary>
        /// <param name="stringlog">The string log.</param>
        public void BufferLog(string stringlog)
        {
            if (mTraceListener == null)
            {
                return;
            }
            // Unlike the other writers, this does not check IsDisposed and does not flush; text
            // reaches the file only on FlushLog or a later flushing write.
            mTraceListener.WriteLine(stringlog);
        }

        /// <summary>
        /// Flushes the log.
        /// </summary>
        public void FlushLog()
        {
            if (mTraceListener != null)
            {
                mTraceListener.Flush();
            }
        }

        /// <summary>
        /// Write log on file with date and time
        /// </summary>
        /// <param name="datetime">The datetime.</param>
        /// <param name="stringlog">The Log String</param>
        public void WriteLog(DateTime datetime, string stringlog)
        {
            try
            {
                if (mTraceListener == null)
                {
                    return;
                }
                if (LogFileName == string.Empty)
                {
                    return;
                }
                if (IsDisposed) return;
                StringBuilder sr = new StringBuilder();
                // The hh pattern is the 12-hour clock with no AM/PM marker, so 14:05 and 02:05
                // both print as "02:05:00".
                sr.Append(datetime.ToString("dd/MM/yyyy hh:mm:ss"));
                sr.Append(" :: ");
                sr.Append(stringlog);
                mTraceListener.WriteLine(sr.ToString());
                mTraceListener.Flush();
            }
            catch (Exception e)
            {
                // Write failures are reported on the console only and never reach the caller.
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Write log with DateTime ahead
        /// </summary>
        /// <param name="stringlog">The string log.</param>
        public void WriteTimeLog(string stringlog)
        {
            try
            {
                if (mTraceListener == null)
                {
                    return;
                }
                if (IsDisposed) return;
                DateTime datetime = DateTime.Now;
                StringBuilder sr = new StringBuilder();
                sr.Append(datetime.ToString("dd/MM/yyyy hh:mm:ss"));
                sr.Append(" :: ");
                sr.Append(stringlog);
                mTraceListener.WriteLine(sr.ToString());
                mTraceListener.Flush();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
    }
}
