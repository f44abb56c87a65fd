/*
 * Mutable holder for a message's sender, receiver and broker registration numbers, its message
 * type, scheme code and file content. Each value sits behind a plain get/set property with no
 * validation.
 */
using DataTypes;

namespace Navigator.Common
{   
    public class MessageBase 
    {
        /// <summary>
        /// Leaves every field at its default, so callers must set each property they rely on.
        /// </summary>
        public MessageBase()
        {
        }

        private OMSSebiRegNo senderInfo;
        private OMSSebiRegNo receiverInfo;
        private MessageType messageTypes;
        private OMSSchemeCode schemes;
        private OMSSebiRegNo brokerSebiNo;
        private string fileContent;

        public OMSSebiRegNo SenderInfo
        {
            get { return senderInfo; }
            set { senderInfo = value; }
        }

        public OMSSebiRegNo ReceiverInfo
        {
            get { return receiverInfo; }
            set { receiverInfo = value; }
        }

        public MessageType MessageTypes
        {
            get { return messageTypes; }
            set { messageTypes = value; }
        }

        public OMSSchemeCode Schemes
        {
            get { return schemes; }
            set { schemes = value; }
        }

        public OMSSebiRegNo BrokerSebiNo
        {
            get { return brokerSebiNo; }
            set { brokerSebiNo = value; }
        }

        /// <summary>
        /// Content is stored exactly as assigned; nothing here parses, checks or copies it.
        /// </summary>
        public string FileContent
        {
            get { return fileContent; }
            set { fileContent = value; }
        }
    }
}
