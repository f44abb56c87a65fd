/*
 * Opens a private MSMQ queue by direct format name with an ASCII text formatter, and reads single
 * text messages from a queue. OpenQueue stores the queue in msgQUEUE and reports status as a
 * number: 0 on success, or -1 after disposing the queue on any exception. ReadMsg works on
 * whatever queue the caller passes, so the body text it returns depends on that queue's formatter.
 */
using System;
using System.Messaging;
using System.Data.SqlClient;

namespace Common
{
    public class OBVATOQueue
    {

        public enum QLocation
        {
            LocalMachine = 0,
            RemoteMachine = 1
        }

        /// <summary>
        /// Write-only; the value is kept in sq_FdKey.
        /// </summary>
        public string Key
        {
            set
            {
                this.sq_FdKey = value;
            }
        }

        private MessageQueue msgQUEUE;

        private string sq_Key = "";
        private string sq_FdKey = "";

        private long OpenQueue(string QueueName, string MachineName, string MachineDomain, QLocation Location)
        {
            string QueuePath = null;

            try
            {
                this.msgQUEUE = new MessageQueue();

                // For MachineName "srv1" and QueueName "orders" the path becomes
                // FormatName:DIRECT=OS:srv1\private$\orders, which addresses the machine directly
                // by name.
                QueuePath += "FormatName:DIRECT=OS:" + MachineName;
                QueuePath += @"\private$\" + QueueName;

                if (QueuePath.Length > 0)
                {
                    this.msgQUEUE.Path = QueuePath;
                }
                else
                {
                    return (-100);
                }
                this.msgQUEUE.Formatter = new QFormater(QFormater.IFormatType.ASCII);
            }
            catch (System.Exception ex)
            {
                if (this.msgQUEUE != null)
                {
                    this.msgQUEUE.Dispose();
                }
                return (-1);
            }
            return (0);
        }

        /// <summary>
        /// Reads from the queue it is handed and returns the body as text. Returns null when the
        /// queue is empty or any step fails.
        /// </summary>
        public string ReadMsg(MessageQueue MessageQ)
        {
            string MsgBODY;
            try
            {
                System.Messaging.Message msg;

                System.Messaging.Message[] peekAllMessages;
                // GetAllMessages copies the current messages without removing them, so this only
                // checks that something is waiting.
                peekAllMessages = MessageQ.GetAllMessages();

                if (peekAllMessages.Length > 0)
                {
                    // Receive removes the first message and waits up to 5 seconds; a timeout
                    // throws, and the catch turns that into null.
                    msg = MessageQ.Receive(new TimeSpan(0, 0, 5));

                    MsgBODY = msg.Body.ToString();
                }
                else
                {
                    MsgBODY = null;


                }
            }
            catch (System.Exception ex)
            {
                MsgBODY = null;
            }

            return (MsgBODY);
        }

    }
}
