/*
 * Wraps an int asset identifier in a serializable value type that converts implicitly to and from
 * int, so plain numbers can be passed where the struct is expected. Equality, hashing, ordering
 * and the database text all rest on that one int, and a default instance holds 0.
 */
using System;

namespace DataTypes
{
    [Serializable]
    public struct OMSAssetID : IDBInterface, IComparable
    {
        private int m_nAssetID;

        public OMSAssetID(int nAssetId)
        {
            m_nAssetID = nAssetId;
        }

        public static implicit operator OMSAssetID(int nAssetId)
        {
            return new OMSAssetID(nAssetId);
        }

        public static implicit operator Int32(OMSAssetID stOMSAssetID)
        {
            return stOMSAssetID.m_nAssetID;
        }


        public override bool Equals(object obj)
        {
            if ((obj == null) || !(obj is OMSAssetID))
            {
                return false;
            }

            return m_nAssetID == ((OMSAssetID)obj).m_nAssetID;
        }

        public override int GetHashCode()
        {
            return m_nAssetID.GetHashCode();
        }

        public static bool operator ==(OMSAssetID stOMSAssetID1, OMSAssetID stOMSAssetID2)
        {
            return stOMSAssetID1.m_nAssetID == stOMSAssetID2.m_nAssetID;
        }

        public static bool operator !=(OMSAssetID stOMSAssetID1, OMSAssetID stOMSAssetID2)
        {
            return stOMSAssetID1.m_nAssetID != stOMSAssetID2.m_nAssetID;
        }

        public override string ToString()
        {
            return string.Format("LID_92110", m_nAssetID);
        }

        public static OMSAssetID Parse(string sAssetID)
        {
            return new OMSAssetID(int.Parse(sAssetID));
        }

        /// <summary>
        /// Reads four bytes from offset on in the machine's byte order, so on a little-endian
        /// machine the bytes 01 00 00 00 give 1. Because the offset is an Int16, the start position
        /// is capped at 32767.
        /// </summary>
        public static OMSAssetID Parse(byte[] dataBytes, Int16 offset)
        {
            return new OMSAssetID(BitConverter.ToInt32(dataBytes, offset));
        }

        public string ToDBString()
        {
            return m_nAssetID.ToString();
        }

        /// <summary>
        /// The argument must be a boxed OMSAssetID; a null or any other type makes the cast throw.
        /// </summary>
        public int CompareTo(object o)
        {
            OMSAssetID OMSAssetID;

            OMSAssetID = (OMSAssetID)o;
            if (m_nAssetID > OMSAssetID.m_nAssetID)
            {
                return 1;
            }
            if (m_nAssetID < OMSAssetID.m_nAssetID)
            {
                return -1;
            }
            return 0;
        }
    }
}
