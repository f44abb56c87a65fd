/*
 * Wraps a caught exception with a caller-supplied reason, keeping the original exception and its
 * message next to the reason text.
 */
using System;

namespace Common
{
    /// <summary>
    /// This public class provides custom exceptions
    /// </summary>
    public class DBException:Exception
    {
        private Exception m_Exception;
        private string m_Message;
        public string Reason
        {
            get { return m_Message; }
        }

        public Exception ErrorDescription
        {
            get { return m_Exception; }
        }

        /// <summary>
        /// The base message is read from excp.Message, so excp must be non-null; reason is stored
        /// separately and returned by Reason.
        /// </summary>
        public DBException(Exception excp, string reason)
            : base(excp.Message)
        {
            m_Exception = excp;
            m_Message = reason;
        }
    }
}
