using NLog;

namespace Navigator.Common
{
    /// <summary>
    /// Writes Navigator's diagnostic messages through NLog.
    /// </summary>
    public static class NLogLogger
    {
        private static readonly Logger logger = LogManager.GetLogger("Navigator.Common");

        public static void WriteLog(LogLevel level, string message)
        {
            logger.Log(level, message);
        }
    }
}
