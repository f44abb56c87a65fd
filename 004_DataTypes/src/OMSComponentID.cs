/*
 * Wraps a 32-bit component identifier as a value type with implicit Int32 conversions, value
 * equality and numeric ordering, so it can be sorted and used as a key. A raw-byte Parse rebuilds
 * it through interop marshalling, while ToDBString gives the bare number for database text.
 */
using System;
using System.Runtime.InteropServices;

namespace DataTypes
{
    [Serializable()]
    public struct OMSComponentID :IDBInterface,IComparable
    {
        private System.Int32 m_nComponentID;

        public OMSComponentID(int nComponentId)
        {
            m_nComponentID = nComponentId;
        }

        public static implicit operator OMSComponentID(int nComponentId)
        {
            return new OMSComponentID(nComponentId);
        }

        public static implicit operator Int32(OMSComponentID stOMSComponentID)
        {
            return stOMSComponentID.m_nComponentID;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is OMSComponentID))
                return false;
            return (m_nComponentID == ((OMSComponentID)obj).m_nComponentID);
        }

        public override int GetHashCode()
        {
            return m_nComponentID.GetHashCode();
        }

        public static bool operator ==(OMSComponentID stOMSComponentId1, OMSComponentID stOMSComponentId2)
        {
            return (stOMSComponentId1.m_nComponentID == stOMSComponentId2.m_nComponentID);
        }

        public static bool operator !=(OMSComponentID stOMSComponentId1, OMSComponentID stOMSComponentId2)
        {
            return (stOMSComponentId1.m_nComponentID != stOMSComponentId2.m_nComponentID);
        }

        public override string ToString()
        {
            return String.Format(DATATYPECONSTANTS.GetStringOMSComponentIDInt,m_nComponentID);
        }

        public static OMSComponentID Parse(System.String sComponentID)
        {
            return new OMSComponentID(Int32.Parse(sComponentID));
        }

        public static OMSComponentID Parse(byte[] byteArray, int offset)
        {
            Type iType;
            object stOMSComponentID;
            int iSize;

            iType = typeof(OMSComponentID);
            // The boxed instance is created only so Marshal.SizeOf can measure the struct's
            // unmanaged size, which is four bytes for its single Int32 field.
            stOMSComponentID = Activator.CreateInstance(iType, true);

            iSize = Marshal.SizeOf(stOMSComponentID);

            System.IntPtr pDataBuffer = Marshal.AllocCoTaskMem(iSize);

            // Copies iSize bytes from offset into unmanaged memory, and PtrToStructure then lays
            // them over the struct. With four bytes this equals reading an int in native byte
            // order, and an array shorter than offset plus iSize throws.
            Marshal.Copy(byteArray, offset, pDataBuffer, iSize);
            stOMSComponentID = Marshal.PtrToStructure(pDataBuffer, iType);

            Marshal.FreeCoTaskMem(pDataBuffer);

            return (OMSComponentID)stOMSComponentID;
        }

        public string ToDBString()
        {
            return m_nComponentID.ToString();
        }

        public int CompareTo(object o)
        {
            OMSComponentID stOMSComponentID;

            // Unboxing throws for null or for any type other than OMSComponentID.
            stOMSComponentID = (OMSComponentID)o;

            // Explicit comparisons instead of subtraction keep the sign right at the extremes,
            // since int.MinValue minus 1 would wrap to a positive result.
            if (m_nComponentID > stOMSComponentID.m_nComponentID)
            {
                return 1;
            }
            if (m_nComponentID < stOMSComponentID.m_nComponentID)
            {
                return -1;
            }
            return 0;
        }    
    }
}
