/*
 * Wraps a long as a message tag that converts implicitly to and from long. The struct supplies
 * equality, the < and > operators, and ordering through IComparable, all of which compare the
 * stored number. Text form and parsing use plain decimal digits, so Parse(tag.ToString()) gives
 * back a tag equal to the original.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSMessageTag : IDBInterface, IComparable
    {
        /// <summary>
        /// The only state. default(OMSMessageTag) holds 0.
        /// </summary>
        private long m_nMessageTag;

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSMessageTag(long nMessageTag)
        {
            m_nMessageTag = nMessageTag;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMessageTag(long nMessageTag)
        {
            return new OMSMessageTag(nMessageTag);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static implicit operator long(OMSMessageTag stOMSMessageTag)
        {
            return stOMSMessageTag.m_nMessageTag;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override Boolean Equals(object obj)
        {
            if (obj == null || !(obj is OMSMessageTag))
            {
                return false;
            }
            if (this.m_nMessageTag != ((OMSMessageTag)obj).m_nMessageTag)
            {
                return false;
            }
            return true;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            return m_nMessageTag.GetHashCode();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator ==(OMSMessageTag stOMSMessageTag1, OMSMessageTag stOMSMessageTag2)
        {
            return (stOMSMessageTag1.m_nMessageTag == stOMSMessageTag2.m_nMessageTag);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator !=(OMSMessageTag stOMSMessageTag1, OMSMessageTag stOMSMessageTag2)
        {
            return (stOMSMessageTag1.m_nMessageTag != stOMSMessageTag2.m_nMessageTag);
        }

        /// <summary>
        /// Compares the stored longs directly, so a tag of 9 is greater than a tag of 5.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator >(OMSMessageTag stOMSMessageTag1, OMSMessageTag stOMSMessageTag2)
        {
            return (stOMSMessageTag1.m_nMessageTag > stOMSMessageTag2.m_nMessageTag);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static Boolean operator <(OMSMessageTag stOMSMessageTag1, OMSMessageTag stOMSMessageTag2)
        {
            return (stOMSMessageTag1.m_nMessageTag < stOMSMessageTag2.m_nMessageTag);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public override String ToString()
        {
            // Formats the number through a composite format, which gives the same digits as
            // ToDBString.
            return String.Format("{0}", this.m_nMessageTag);
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static OMSMessageTag Parse(string sMessageTag)
        {
            // Adds no validation of its own. long.Parse throws ArgumentNullException for null,
            // FormatException for non-numeric text and OverflowException for a value outside the
            // long range.
            return new OMSMessageTag(long.Parse(sMessageTag));
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public int CompareTo(object obj)
        {
            OMSMessageTag other;
            // A null argument and an argument of a type other than OMSMessageTag both end in
            // InvalidCastException.
            if (obj == null)
            {
              throw new InvalidCastException("The method or operation is not implemented.");
            }
            if (obj is OMSMessageTag )
            {
              other = (OMSMessageTag)obj;
              // Returns -1, 0 or 1 from explicit comparisons rather than from subtraction. Extreme
              // values therefore keep the right sign: long.MinValue compared with long.MaxValue
              // still returns -1.
              if (this.m_nMessageTag<other.m_nMessageTag)
              {
                return -1;
              }
              else if (this.m_nMessageTag>other.m_nMessageTag)
              {
                return 1;
              }
              else
              {
                return 0;
              }
            }
            throw new InvalidCastException("The method or operation is not implemented.");
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public String ToDBString()
        {
			// Writes the bare number, for example 42 becomes 42, with no quoting or padding.
			return this.m_nMessageTag.ToString();
        }
    }
}
