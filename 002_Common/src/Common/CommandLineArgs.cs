/*
 * Holds a fixed set of start-up settings and converts them to and from one command-line string
 * through a NameValuePairs built with the characters '~' and ' '. Parse fills the pairs and then
 * copies each value into the public fields. ToString does the reverse, writing every field into
 * the pairs before serialising them. ByteManipulation adds static helpers that set, clear and test
 * bits of a byte using BitPosition masks.
 */
using System;

namespace Common
{
    public class CommandLineArgs
    {
        public int AppId;
        public int PSCId;
        public string ReceivePath;
        public string SendPath;
        public string DBServer;
        public string Database;
        public string User;
        public string Password;
        public int PSCFlag;

        /// <summary>
        /// Created in the constructor; both Parse overloads and ToString read or write the same
        /// instance.
        /// </summary>
        private NameValuePairs nvCommandLineArgs;

        public override string ToString()
        {
            nvCommandLineArgs[Constants.commandArg.AppId] = AppId.ToString();
            nvCommandLineArgs[Constants.commandArg.PSCId] = PSCId.ToString();
            nvCommandLineArgs[Constants.commandArg.ReceivePath] = ReceivePath.ToString();
            nvCommandLineArgs[Constants.commandArg.SendPath] = SendPath.ToString();
            nvCommandLineArgs[Constants.commandArg.DBServer] = DBServer.ToString();
            nvCommandLineArgs[Constants.commandArg.Database] = Database.ToString();
            nvCommandLineArgs[Constants.commandArg.User] = User.ToString();
            nvCommandLineArgs[Constants.commandArg.Password] = Password.ToString();
            nvCommandLineArgs[Constants.commandArg.PSCFlag] = PSCFlag.ToString();

            return nvCommandLineArgs.ToString();
        }

        /// <summary>
        /// Each Parse overload must call GetValues afterwards, or the public fields keep their old
        /// values.
        /// </summary>
        public void Parse(string s)
        {
            nvCommandLineArgs.Parse(s);
            GetValues();
        }

        private void GetValues()
        {
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for
            // non-numeric text, so this applies to AppId, PSCId and PSCFlag.
            AppId = Convert.ToInt32((string)nvCommandLineArgs[Constants.commandArg.AppId]);
            PSCId = Convert.ToInt32((string)nvCommandLineArgs[Constants.commandArg.PSCId]);
            ReceivePath = (string)nvCommandLineArgs[Constants.commandArg.ReceivePath];
            SendPath = (string)nvCommandLineArgs[Constants.commandArg.SendPath];
            DBServer = (string)nvCommandLineArgs[Constants.commandArg.DBServer];
            Database = (string)nvCommandLineArgs[Constants.commandArg.Database];
            User = (string)nvCommandLineArgs[Constants.commandArg.User];
            Password = (string)nvCommandLineArgs[Constants.commandArg.Password];
            PSCFlag = Convert.ToInt32((string)nvCommandLineArgs[Constants.commandArg.PSCFlag]);
        }

        public void Parse(string[] s)
        {
            nvCommandLineArgs.Parse(s);
            GetValues();
        }

        public CommandLineArgs()
        {
            nvCommandLineArgs = new NameValuePairs('~', ' ');
        }
    }

    public class ByteManipulation
    {
        /// <summary>
        /// Each member is a single bit, Bit0 the lowest, so members can be combined into one mask.
        /// </summary>
        [Flags]
        public enum BitPosition : byte
        {
            None = 0x00,
            Bit0 = 0x01,
            Bit1 = 0x02,
            Bit2 = 0x04,
            Bit3 = 0x08,
            Bit4 = 0x10,
            Bit5 = 0x20,
            Bit6 = 0x40,
            Bit7 = 0x80
        };

        /// <summary>
        /// ORs the mask in when flag is true, otherwise ANDs with its complement. For example, 0x0A
        /// with Bit0 and true gives 0x0B, and with Bit1 and false gives 0x08. A combined mask such
        /// as Bit0 | Bit2 sets or clears both bits at once.
        /// </summary>
        public static void SetBitValue(ref byte byteValue, BitPosition bitPosition, bool flag)
        {
            byte b = 0x00;
            b = (byte)bitPosition;
            if (flag)
                byteValue = (byte)(byteValue | b);
            else
                byteValue = (byte)(byteValue & ~b);
        }

        public static bool GetBitValue(byte byteValue, BitPosition bitPosition)
        {
            byte b = (byte)bitPosition;

            // True if any bit of the mask is set, so Bit0 | Bit1 tested against 0x02 returns true;
            // None always returns false.
            if ((byteValue & b) == 0)
                return false;
            else
                return true;
        }
        public ByteManipulation()
        {
        }
    }
}
