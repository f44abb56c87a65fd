/*
 * Wraps a price as a plain int with implicit conversions both ways, so it mixes freely with int
 * values. Equality, hashing and the four arithmetic operators all work on that int and return new
 * instances, and nothing here scales or rounds the value. ToString and ToDBString show the same
 * number in two different text forms.
 */
using System;

namespace DataTypes
{
    #region OMSOrderPrice
    [Serializable]
    public struct OMSOrderPrice : IDBInterface
    {
        #region Variables
        int m_Value;
        #endregion

        #region Init
        public OMSOrderPrice(int nOrderPrice)
        {
            m_Value = nOrderPrice;
        }
        #endregion

        #region Conversion
        public static implicit operator OMSOrderPrice(int nOrderPrice)
        {
            return new OMSOrderPrice(nOrderPrice);
        }
        #endregion

        #region Converter
        public static implicit operator int(OMSOrderPrice stOMSOrderPrice)
        {
            return stOMSOrderPrice.m_Value;
        }
        #endregion

        #region Methods
        public override bool Equals(object obj)
        {
            // A boxed int with the same value is still unequal here, because the type check fails
            // before the values are compared.
            if (obj is null || !(obj is OMSOrderPrice))
                return false;

            return m_Value == ((OMSOrderPrice)obj).m_Value;
        }

        public override int GetHashCode()
        {
            return m_Value.GetHashCode();
        }
        #endregion

        #region Compare Operations
        public static bool operator ==(OMSOrderPrice stOMSOrderPrice1, OMSOrderPrice stOMSOrderPrice2)
        {
            return stOMSOrderPrice1.m_Value == stOMSOrderPrice2.m_Value;
        }

        public static bool operator !=(OMSOrderPrice stOMSOrderPrice1, OMSOrderPrice stOMSOrderPrice2)
        {
            return stOMSOrderPrice1.m_Value != stOMSOrderPrice2.m_Value;
        }
        #endregion

        #region General Operations
        /// <summary>
        /// Plain int arithmetic, as in the other operators below: results overflow like int,
        /// wrapping unless the code is built in a checked context.
        /// </summary>
        public static OMSOrderPrice operator +(OMSOrderPrice stOMSOrderPrice1, OMSOrderPrice stOMSOrderPrice2)
        {
            int nOrderPrice = stOMSOrderPrice1.m_Value + stOMSOrderPrice2.m_Value;
            return new OMSOrderPrice(nOrderPrice);
        }

        public static OMSOrderPrice operator -(OMSOrderPrice stOMSOrderPrice1, OMSOrderPrice stOMSOrderPrice2)
        {
            int nOrderPrice = stOMSOrderPrice1.m_Value - stOMSOrderPrice2.m_Value;
            return new OMSOrderPrice(nOrderPrice);
        }

        public static OMSOrderPrice operator *(OMSOrderPrice stOMSOrderPrice1, OMSOrderPrice stOMSOrderPrice2)
        {
            int nOrderPrice = stOMSOrderPrice1.m_Value * stOMSOrderPrice2.m_Value;
            return new OMSOrderPrice(nOrderPrice);
        }

        /// <summary>
        /// Integer division truncates toward zero, e.g. 7 / 2 gives 3 and -7 / 2 gives -3; a zero
        /// divisor throws DivideByZeroException.
        /// </summary>
        public static OMSOrderPrice operator /(OMSOrderPrice stOMSOrderPrice1, OMSOrderPrice stOMSOrderPrice2)
        {
            int nOrderPrice = stOMSOrderPrice1.m_Value / stOMSOrderPrice2.m_Value;
            return new OMSOrderPrice(nOrderPrice);
        }
        #endregion

        #region ToString Operations
        /// <summary>
        /// The int is formatted with a four-place custom pattern after a literal dollar sign, so 12
        /// prints as $12.0000 and -5 as $-5.0000.
        /// </summary>
        public override string ToString()
        {
            return String.Format("${0:0.0000}", m_Value);
        }
        #endregion
        
        #region IDBInterface Members
        /// <summary>
        /// Writes the bare number without the dollar sign or decimal places, e.g. 12 becomes "12".
        /// </summary>
        public string ToDBString()
        {
            return m_Value.ToString();
        }
        #endregion
    }
    #endregion
}
