/*
 * Holds a buy/sell indicator as a BUYSELLINDICATOR enum value, accepting either a short or the
 * enum and converting back to either one implicitly. Equality and hashing use only the stored enum
 * value. Text comes out in two forms: ToString gives a two-digit padded number and ToDBString
 * gives the plain number. Text comes back in through two parsers, where the static one reads a
 * number and the instance one reads an enum member name or a numeric string.
 */
using System;
using Common;

namespace DataTypes
{
	[Serializable()]

    public struct OMSBuySell : IDBInterface , IParsable< OMSBuySell >
    {

        BUYSELLINDICATOR _BuySell;

        public OMSBuySell(short nBuySell)
        {
            // The cast does not check that the number is a defined member, so any short value is
            // stored as it is. For example, 7 is kept even if no member has that value.
            _BuySell = (BUYSELLINDICATOR)nBuySell;
        }

        public OMSBuySell(BUYSELLINDICATOR nBuySell)
        {
            _BuySell = nBuySell;
        }

        //Implicit constructor for short
        public static implicit operator OMSBuySell(short nBuySell)
        {
            return new OMSBuySell(nBuySell);
        }

        //Implicit constructor for BUYSELLINDICATOR
        public static implicit operator OMSBuySell(BUYSELLINDICATOR nBuySell)
        {
            return new OMSBuySell(nBuySell);
        }

        //Implicitly convert it into short 
        public static implicit operator Int16(OMSBuySell stOMSBuySell)
        {
            return (short)stOMSBuySell._BuySell;
        }

        //Implicitly convert it into BUYSELLINDICATOR 
        public static implicit operator BUYSELLINDICATOR(OMSBuySell stOMSBuySell)
        {
            return stOMSBuySell._BuySell;
        }

        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSBuySell)) return (false);

            return (_BuySell == ((OMSBuySell)obj)._BuySell);
        }

        public override int GetHashCode()
        {
            return (_BuySell.GetHashCode());
        }

        public static bool operator ==(OMSBuySell stOMSBuySell1, OMSBuySell stOMSBuySell2)
        {
            return (bool)(stOMSBuySell1._BuySell == stOMSBuySell2._BuySell);
        }

        public static bool operator !=(OMSBuySell stOMSBuySell1, OMSBuySell stOMSBuySell2)
        {
            return (bool)(stOMSBuySell1._BuySell != stOMSBuySell2._BuySell);
        }

        public override string ToString()
        {
            // Formats the enum's number with D2, so the output is its numeric value padded to two digits (1
            // gives "01"), not the member name.
            return (String.Format("{0:D2}", (Int16)_BuySell));
        }


        public string ToDBString()
        {
            // Writes the number without padding, so 1 gives "1" where ToString gives "01". The
            // static Parse reads either form back to 1.
            return (((Int16)_BuySell).ToString());
        }

        public static OMSBuySell Parse(string sValue)
        {
            // Int16.Parse throws on null, on non-numeric text and on values outside -32768 to
            // 32767.
            return new OMSBuySell(Int16.Parse(sValue));
        }

        public OMSBuySell Parse(string parseString, String formatString)
        {
            // Turning null into an empty string means Enum.Parse throws ArgumentException rather
            // than ArgumentNullException. Enum.Parse accepts a case-sensitive member name or a
            // numeric string.
            if (parseString == null) parseString = String.Empty;
            return new OMSBuySell((BUYSELLINDICATOR)(Enum.Parse(typeof(BUYSELLINDICATOR), parseString)));
        }
   }
}
