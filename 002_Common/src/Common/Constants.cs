/*
 * Fixed names for each launch setting, from application and path entries to database server, login
 * and flag.
 */
namespace Common
{
    public class Constants
    {
        /// <summary>
        /// Names of the launch arguments that CommandLineArgs reads and writes.
        /// </summary>
        public class commandArg
        {
            /// <summary>
            /// As const fields they are copied into callers at compile time, so renaming one needs
            /// every user rebuilt.
            /// </summary>
            public const string AppId = "AppId";
            public const string PSCId = "PSCId";
            public const string ReceivePath = "ReceivePath";
            public const string SendPath = "SendPath";
            public const string DBServer = "DBServer";
            public const string Database = "Database";
            public const string User = "User";
            public const string Password = "Password";
            public const string PSCFlag = "PSCFlag";
        }
    }
}
