/*
 * Carries the outcome of an operation: a success flag, message and error text, an error code, an
 * untyped payload object and an operation state. Results can be copied through Clone and are
 * marked serializable.
 */
using System;

namespace Common
{
    [Serializable]
    public partial class OperationResult : IOperationResult, ICloneable
    {
        private bool m_Success;
        private string m_Message;
        private object m_Obj;
        private int m_ErrorCode;
        private string m_ErrorMsg;
        private OperationState m_OperationalState;

        /// <summary>
        /// Strings start empty rather than null and the state starts as FAILED, so an unfilled
        /// result reads as a failure with no text.
        /// </summary>
        public OperationResult()
        {
            m_Message = string.Empty;
            m_ErrorMsg = string.Empty;
            m_OperationalState = OperationState.FAILED;
        }

        /// <summary>
        /// Only Success is set from the argument; OperationalState stays FAILED even when success
        /// is true.
        /// </summary>
        public OperationResult(bool success)
        {
            m_Message = string.Empty;
            m_ErrorMsg = string.Empty;
            m_OperationalState = OperationState.FAILED;
            Success = success;
        }

        public bool Success
        {
            get { return m_Success; }
            set { m_Success = value; }
        }

        public string Message
        {
            get { return m_Message; }
            set { m_Message = value; }
        }

        public object Obj
        {
            get { return m_Obj; }
            set { m_Obj = value; }
        }

        public int ErrorCode
        {
            get { return m_ErrorCode; }
            set { m_ErrorCode = value; }
        }

        public string ErrorMsg
        {
            get { return m_ErrorMsg; }
            set { m_ErrorMsg = value; }
        }

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so the clone and the original share the same
        /// Obj instance.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public OperationState OperationalState
        {
            get { return m_OperationalState; }
            set { m_OperationalState = value; }
        }
    }
}
