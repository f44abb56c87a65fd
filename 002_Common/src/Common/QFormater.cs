/*
 * Converts message bodies between strings and bytes for System.Messaging, with the encoding picked
 * by the IFormatType given to the constructor. Write turns the object's ToString text into the
 * message's BodyStream, or hands that text to the built-in XML or binary formatter. Read decodes
 * BodyStream as UTF-16, UTF-32 or UTF-8 text. Clone copies only the format type.
 */
using System.IO;
using System.Text;
using System.Messaging;


namespace Common
{
    public class QFormater : IMessageFormatter
    {
        public enum IFormatType
        {
            XML = 0,
            ASCII = 1,
            Unicode = 2,
            UTF32 = 3,
            UTF8 = 4,
            Binary = 5
        }

        private IFormatType FormatType;

        public QFormater(IFormatType MsgFormat)
        {
            this.FormatType = MsgFormat;
        }

        #region IMessageFormatter Members

        /// <summary>
        /// Accepts every message, so Read is attempted on any body.
        /// </summary>
        public bool CanRead(System.Messaging.Message message)
        {
            return (true);
        }

        public object Read(System.Messaging.Message message)
        {
            Stream msg = message.BodyStream;
            // StreamReader decodes with the format type's encoding unless the stream begins with a byte order mark.
            StreamReader sr = new StreamReader(msg, this.FormatType == IFormatType.Unicode ? Encoding.Unicode : this.FormatType == IFormatType.UTF32 ? Encoding.UTF32 : Encoding.UTF8);
            return (sr.ReadToEnd());
        }

        public void Write(System.Messaging.Message message, object obj)
        {

            if (this.FormatType == IFormatType.ASCII)
            {
                // Encoding.ASCII replaces each character outside 0–127 with '?', so "café" is
                // stored as "caf?".
                message.BodyStream = new System.IO.MemoryStream(Encoding.ASCII.GetBytes(obj.ToString()));
            }
            else if (this.FormatType == IFormatType.XML)
            {
                // XML and Binary pass the string from ToString, not obj itself, to the built-in
                // formatters.
                new XmlMessageFormatter().Write(message, obj.ToString());
            }
            else if (this.FormatType == IFormatType.Unicode)
            {
                message.BodyStream = new System.IO.MemoryStream(Encoding.Unicode.GetBytes(obj.ToString()));
            }
            else if (this.FormatType == IFormatType.UTF32)
            {
                message.BodyStream = new System.IO.MemoryStream(Encoding.UTF32.GetBytes(obj.ToString()));
            }
            else if (this.FormatType == IFormatType.UTF8)
            {
                message.BodyStream = new System.IO.MemoryStream(Encoding.UTF8.GetBytes(obj.ToString()));
            }
            else if (this.FormatType == IFormatType.Binary)
            {
                new BinaryMessageFormatter().Write(message, obj.ToString());
            }
            return;
        }

        public object Clone()
        {
            return (new QFormater(this.FormatType));
        }

        #endregion
    }

}
