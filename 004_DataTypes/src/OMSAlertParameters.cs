/*
 * Wraps one 32-bit integer of alert parameters as a value type that converts implicitly to and
 * from Int32. Equality and hashing rest on that integer alone. The Parse overloads build it from
 * text or raw bytes, and it leaves either as a formatted display string or as bare digits for the
 * database.
 */
using System;

namespace DataTypes
{
    [Serializable()]
    public struct OMSAlertParameters :IDBInterface
    {

        /// <summary>
        /// C#-Attribute of stOMSAlertParameters
        /// </summary> 
        private System.Int32 m_nAlertParameters;

        public OMSAlertParameters(int nAlertParameters)
        {
            m_nAlertParameters = nAlertParameters;
        }

        public static implicit operator OMSAlertParameters(Int32 nAlertParameters)
        {
            return new OMSAlertParameters(nAlertParameters);
        }

        public static implicit operator Int32(OMSAlertParameters stOMSAlertParameters)
        {
            return stOMSAlertParameters.m_nAlertParameters;
        }

        public override bool Equals(object obj)
        {
            // The type test runs before the unboxing cast, so null or any other type, even a boxed
            // plain int, yields false instead of throwing.
            if ((obj == null) || (!(obj is OMSAlertParameters)))
            {
                return false;
            }
            else
            {
                return (m_nAlertParameters == ((OMSAlertParameters)obj).m_nAlertParameters);
            } 
        }

        public override int GetHashCode()
        {
            return m_nAlertParameters.GetHashCode();
        }

        public static bool operator ==(OMSAlertParameters stOMSAlertPara1, OMSAlertParameters stOMSAlertPara2)
        {
            return (stOMSAlertPara1.m_nAlertParameters == stOMSAlertPara2.m_nAlertParameters);
        }

        public static bool operator !=(OMSAlertParameters stOMSAlertPara1, OMSAlertParameters stOMSAlertPara2)
        {
            return (stOMSAlertPara1.m_nAlertParameters != stOMSAlertPara2.m_nAlertParameters);
        }

        public override string ToString()
        {
            return String.Format(DATATYPECONSTANTS.GetStringOMSAlertParametersInt, m_nAlertParameters);
        }

        public static OMSAlertParameters Parse(System.String sAlertParameters)
        {
            return new OMSAlertParameters(Int32.Parse(sAlertParameters));
        }

        public static OMSAlertParameters Parse(byte[] dataBytes, Int16 offset)
        {
            // BitConverter reads four bytes starting at offset in the machine's byte order, so on
            // a little-endian machine the bytes {0x05,0,0,0} give 5. Fewer than four bytes after
            // offset throws.
            return new OMSAlertParameters(System.BitConverter.ToInt32(dataBytes, offset));
        }

        public string ToDBString()
        {
            return m_nAlertParameters.ToString();
        }
    }
}
