/*
 * Holds a settlement method code as a signed 16-bit value, with implicit conversions both ways so
 * Int16 values and this struct can be used interchangeably. Equality, hashing and both string
 * forms all read the single stored field.
 */
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;

namespace DataTypes
{
    [Serializable]
    public struct OMSSettlementMethod : IDBInterface
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public OMSSettlementMethod(Int16 nSettlementMethod)
        {
            Trace.Assert(true);
            m_nSettlementMethod = nSettlementMethod;
        }
		
        /// <summary>
        /// Lets a bare Int16 be assigned where an OMSSettlementMethod is expected. Any Int16 is
        /// accepted, since the constructor does no range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSSettlementMethod(Int16 nSettlementMethod)
        {
            return new OMSSettlementMethod(nSettlementMethod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator Int16(OMSSettlementMethod stOMSSettlementMethod)
        {
            return stOMSSettlementMethod.m_nSettlementMethod;
        }

        /// <summary>
        /// Returns false for null and for any other boxed type, including a boxed Int16 holding the
        /// same code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSSettlementMethod))
                return false;

            return m_nSettlementMethod == ((OMSSettlementMethod)obj).m_nSettlementMethod;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return m_nSettlementMethod.GetHashCode();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSSettlementMethod stOMSStlMethod1, OMSSettlementMethod stOMSStlMethod2)
        {
            return stOMSStlMethod1.m_nSettlementMethod == stOMSStlMethod2.m_nSettlementMethod;
        }

        /// <summary>
        /// Negates the same field comparison that == uses, so exactly one of the two operators is
        /// true for any pair.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSSettlementMethod stOMSStlMethod1, OMSSettlementMethod stOMSStlMethod2)
        {
            return !(stOMSStlMethod1.m_nSettlementMethod == stOMSStlMethod2.m_nSettlementMethod);
        }

        /// <summary>
        /// Display form in hex: code 3 gives "0x3" and code 255 gives "0xFF", while ToDBString
        /// gives "3" and "255".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return String.Format("0x{0:X}", m_nSettlementMethod);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            return m_nSettlementMethod.ToString();
        }

        private Int16 m_nSettlementMethod;
    }
}
