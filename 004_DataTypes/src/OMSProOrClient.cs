/*
 * Wraps a short with implicit conversions in both directions and value-based equality and hashing;
 * ToString renders it through DATATYPECONSTANTS.sClientProFmt.
 */
using System;
using Common;

namespace DataTypes
{
    [Serializable]
    public struct OMSProOrClient
    {
        private short val;

        public OMSProOrClient(short nProOrClient)
        {
            this.val = nProOrClient;
        }

        public static implicit operator OMSProOrClient(short nProOrClient)
        {
            return new OMSProOrClient(nProOrClient);
        }

        public static implicit operator short(OMSProOrClient stOMSProOrClient)
        {
            return stOMSProOrClient.val;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || (!(obj is OMSProOrClient)))
            {
                return false;
            }
            else
            {
                // Unboxes and compares the shorts, matching the result of == for the same pair.
                return (this.val == ((OMSProOrClient)obj).val);
            }
        }

        public override int GetHashCode()
        {
            // Equal values give equal hashes, consistent with Equals.
            return (this.val.GetHashCode());
        }

        public static bool operator ==(OMSProOrClient stOMSProOrClient1, OMSProOrClient stOMSProOrClient2)
        {
            if (stOMSProOrClient1.val == stOMSProOrClient2.val)
                return true;
            else
                return false;
        }

        public static bool operator !=(OMSProOrClient stOMSProOrClient1, OMSProOrClient stOMSProOrClient2)
        {
            // The inverse of ==, built from the same comparison.
            if (stOMSProOrClient1.val == stOMSProOrClient2.val)
                return false;
            else
                return true;
        }

        public override string ToString()
        {
            // The output text is set by DATATYPECONSTANTS.sClientProFmt; unlike the other wrappers
            // here, this type has no ToDBString.
            return string.Format(DATATYPECONSTANTS.sClientProFmt, val);
        }
    }
}
