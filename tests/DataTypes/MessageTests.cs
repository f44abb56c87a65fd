/*
 * Exercises the message value types: fixed-length text buffers that cut long input, the short code
 * and length wrappers, the long tag, the BitFlags set over TRADE_STATUS, and the MessageType and
 * response-status enums. Each test builds its own values and shares no state.
 */
using System;
using DataTypes;
using Xunit;

namespace Tests
{
    public class MessageTests
    {
        [Fact]
        public void MessageValuesCarryTextCodesAndTags()
        {
            // Converting a 1030-character string cuts it to 1024, so it equals a buffer made from
            // exactly 1024 characters.
            OMSMessageBuffer buffer = new string('x', 1030);
            Assert.Equal(1024, ((string)buffer).Length);
            Assert.True(buffer == (OMSMessageBuffer)new string('x', 1024));
            Assert.Equal("", (string)new OMSMessageBuffer());

            OMSMessageString text = "order accepted";
            // StringConversion can be set and reads back the new text.
            text.StringConversion = "ok";
            Assert.Equal("ok", text.StringConversion);
            // OMSMessageText cuts at 128 characters: 200 in gives 128 out.
            Assert.Equal(128, ((string)(OMSMessageText)new string('m', 200)).Length);

            OMSMessageCode code = (short)2001;
            Assert.Equal("2001", code.ToString());
            Assert.Equal((short)2001, OMSMessageCode.Parse("2001").MessageCode);
            // The cast binds before +, so 40 becomes an OMSMessageLength first and adding the
            // short 2 gives 42.
            OMSMessageLength length = (OMSMessageLength)(short)40 + (short)2;
            Assert.Equal("42", length.ToString());
            // Parse reads decimal text. Tags compare with > against other tags, but CompareTo with
            // a plain long raises InvalidCastException.
            OMSMessageTag tag = OMSMessageTag.Parse("12345");
            Assert.True(tag > (OMSMessageTag)1L);
            Assert.Equal("12345", tag.ToDBString());
            Assert.Throws<InvalidCastException>(() => tag.CompareTo(12345L));
        }

        [Fact]
        public void BitFlagsSetTestAndPrint()
        {
            // Set adds APPROVED and XMITTED, and Unset removes XMITTED again, so ORIGINAL and
            // APPROVED are left.
            BitFlags flags = TRADE_STATUS.ORIGINAL;
            flags.Set(TRADE_STATUS.APPROVED, TRADE_STATUS.XMITTED);
            flags.Unset(TRADE_STATUS.XMITTED);
            // The test expects == to hold against APPROVED alone, even though ORIGINAL is also
            // set.
            Assert.True(flags == TRADE_STATUS.APPROVED);
            // IsFlagSetAND needs every listed flag to be set, and IsFlagSetOR needs at least one
            // of them; neither ERROR nor REJECTED is set here.
            Assert.True(flags.IsFlagSetAND(TRADE_STATUS.ORIGINAL, TRADE_STATUS.APPROVED));
            Assert.False(flags.IsFlagSetOR(TRADE_STATUS.ERROR, TRADE_STATUS.REJECTED));
            // ToString lists the set names followed by the total in parentheses. APPROVED alone
            // prints 8, so adding ORIGINAL raises the total to 9.
            Assert.Equal("ORIGINAL, APPROVED(9)", flags.ToString());
            Assert.Equal("APPROVED(8)", new BitFlags(TRADE_STATUS.APPROVED).ToString());
        }

        [Fact]
        public void MessageTypesParseByName()
        {
            Assert.Equal(MessageType.MGA630, (MessageType)Enum.Parse(typeof(MessageType), "MGA630"));
            Assert.Equal(10, (int)MessageType.IFN548);
            // The enum has 15 values, and the test expects 14 after one is subtracted.
            Assert.Equal(14, Enum.GetValues(typeof(MessageType)).Length - 1);
            // A name the enum lacks raises ArgumentException rather than giving a default.
            Assert.Throws<ArgumentException>(() => Enum.Parse(typeof(MessageType), "IFN999"));
            // Casting the number 20011 gives the named response status.
            Assert.Equal(MESSAGERESPONSESTATUS.Invalid_Message_Code, (MESSAGERESPONSESTATUS)20011);
        }
    }
}
