/*
 * Wraps a single int with implicit conversions in both directions, value equality and two text
 * forms: ToString formats through a shared format constant, and ToDBString writes the bare number.
 */
using System;
using Common;

namespace DataTypes
{
    /// <summary>
    /// Represents Markets against 
    ///  Exchanges is specified
    /// </summary>
    [Serializable]
    public struct OMSMarketsAllowed : IDBInterface
    {
        private int val;

        #region public interface

        public OMSMarketsAllowed(int nMarketsAllowed)
        {
            this.val = nMarketsAllowed;
        }

        public static implicit operator OMSMarketsAllowed(int nMarketsAllowed)
        {
            return new OMSMarketsAllowed(nMarketsAllowed);
        }

        public static implicit operator int(OMSMarketsAllowed stOMSMarketsAllowed)
        {
            return stOMSMarketsAllowed.val;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || (!(obj is OMSMarketsAllowed)))
            {
                return false;
            }
            else
            {
                return (this.val == ((OMSMarketsAllowed)obj).val);
            }
        }

        /// <summary>
        /// The hash follows the int, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (this.val.GetHashCode());
        }

        public static bool operator ==(OMSMarketsAllowed stOMSMarketsAllowed1, OMSMarketsAllowed stOMSMarketsAllowed2)
        {
            // Compares the wrapped ints directly; Equals(object) gives the same answer for boxed
            // values.
            if (stOMSMarketsAllowed1.val == stOMSMarketsAllowed2.val)
                return true;
            else
                return false;
        }

        public static bool operator !=(OMSMarketsAllowed stOMSMarketsAllowed1, OMSMarketsAllowed stOMSMarketsAllowed2)
        {
            if (stOMSMarketsAllowed1.val == stOMSMarketsAllowed2.val)
                return false;
            else
                return true;
        }

        public override string ToString()
        {
            // Display text depends on DATATYPECONSTANTS.sMarketsAllowedFmt, so it can differ from
            // ToDBString's output for the same value.
            return string.Format(DATATYPECONSTANTS.sMarketsAllowedFmt, val);
        }

        public string ToDBString()
        {
            // Plain int.ToString with the current culture, giving digits such as "3" or "-1" with
            // no format applied.
            return val.ToString();
        }

        #endregion
    }

}
