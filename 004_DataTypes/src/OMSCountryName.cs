using System;
using System.Runtime.InteropServices;


namespace DataTypes
{
    /// <summary>
    /// Value type holding a country name in a fixed 50-byte buffer so the struct marshals inline
    /// into unmanaged order messages. A default instance has a null buffer until the string
    /// constructor or StringConversion setter fills it.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct OMSCountryName : IDBInterface, IComparable, IConvertible
    {        
        private const Int32 m_IntLength = 50;

        //The underlying byte array for Country String
        [MarshalAs(UnmanagedType.ByValArray,SizeConst=m_IntLength,ArraySubType = UnmanagedType.U1)]
        public Byte[] m_ByteArray;
        
        // Given the actual size of the data field
        // This will return the field length
        public static Int32 Length { get { return m_IntLength; } }
        
        /// <summary>
        /// Every comparison, hash and text form goes through this property, so two instances whose
        /// bytes decode to the same text count as equal even if the padding bytes differ.
        /// </summary>
        public String StringConversion 
        { 
            get 
            { 
                return ByteStringHelper.Instance.GetString(m_ByteArray); 
            }
            set 
            { 
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, m_IntLength);             
            }
        }
        

        //Public Constructor
        // sCountry = The country name this structure of constructed from
        public OMSCountryName(String sCountry)
        {
            // The buffer must be exactly Length bytes, because the marshaller copies SizeConst
            // bytes and a shorter array would not match the declared layout.
            m_ByteArray = new Byte[Length];

            // Do a white initialisation for the datafield                
            ByteStringHelper.Instance.SetString(ref m_ByteArray, sCountry, m_IntLength);
        }


        //Public conversion operator from String
        public static implicit operator OMSCountryName(String sCountry)
        {
            return new OMSCountryName(sCountry);
        }
        

        //Overloaded indexer
        public byte this[int index]
        {   
            get 
            {    
                // Out-of-range or null-buffer access is rethrown from here, which resets the
                // original stack trace.
                try 
                { 
                    return m_ByteArray[index]; 
                }
                catch (Exception e) { throw e; } 
            } 

            set 
            { 
              try 
              { 
                  m_ByteArray[index] = value; 
              }
              catch (Exception e) { throw e; } 
            }
        }

       
        //Public conversion operator to a String
        public static implicit operator String(OMSCountryName stOMSCountry)
        {
            return stOMSCountry.StringConversion;
        }
        
        

        //Returns the unique hashcode for this class type
        public override int GetHashCode()
        {
            // Hashes the decoded text rather than the bytes, to stay consistent with Equals.
            return StringConversion.GetHashCode();
        }


        //Returns true if the given object is equal to this class
        public override Boolean Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!(obj is OMSCountryName))
                return false;

            return StringConversion.Equals(((OMSCountryName)obj).StringConversion);
        }


        //Returns true if the given class is equal to the given object
        public static Boolean operator ==(OMSCountryName stOMSCountry1, OMSCountryName stOMSCountry2)
        {
            return stOMSCountry1.Equals(stOMSCountry2);
        }


		//Returns true if the given class is equal to the given string
		public static Boolean operator ==(OMSCountryName stOMSCountry, String sCountry)
		{
			// Compares the decoded text with the string exactly, so a null string never matches.
			return stOMSCountry.StringConversion.Equals(sCountry);
		}


		//Returns true if the given class is not equal to the given object
        public static Boolean operator !=(OMSCountryName stOMSCountry1, OMSCountryName stOMSCountry2)
        {
            return !stOMSCountry1.Equals(stOMSCountry2);
        }


		//Returns true if the given class is not equal to the given string
		public static Boolean operator !=(OMSCountryName stOMSCountry, String sCountry)
		{
			return !stOMSCountry.StringConversion.Equals(sCountry);
		}

        //Convert the structure into a printable string
        public override String ToString()
        {
            return StringConversion;
        }

        //Parse a string and return a structure
        public static OMSCountryName Parse(String sCountry)
        {
            return new OMSCountryName(sCountry);
        }

        #region IDBInterface

        public String ToDBString()
        {
            return StringConversion;
        }

        #endregion

        #region IComparable

        public Int32 CompareTo(Object obj)
        {
            // Throws InvalidCastException if obj is not an OMSCountryName, and
            // NullReferenceException if obj is null.
            return StringConversion.CompareTo(((OMSCountryName)obj).StringConversion);
        }

        #endregion

        #region IConvertible

        /// <summary>
        /// Only ToString(IFormatProvider) converts; every other IConvertible member throws.
        /// </summary>
        public TypeCode GetTypeCode()
        {
            throw new Exception("SrfContractName::IConvertible::GetTypeCode() not implemented");
        }

        public Boolean ToBoolean(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToBoolean() not implemented");
        }

        public Byte ToByte(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToByte() not implemented");
        }

        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToChar() not implemented");
        }

        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToDateTime() not implemented");
        }

        public Decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToDecimal() not implemented");
        }

        public Double ToDouble(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToDouble() not implemented");
        }

        public Int16 ToInt16(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToInt16() not implemented");
        }

        public Int32 ToInt32(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToInt32() not implemented");
        }

        public Int64 ToInt64(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToInt64() not implemented");
        }

        public SByte ToSByte(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToSByte() not implemented");
        }

        public Single ToSingle(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToStringe() not implemented");
        }

        public String ToString(IFormatProvider provider)
        {
            // Passes the provider to String.ToString, which returns the same text unchanged.
            return StringConversion.ToString(provider);
        }

        public Object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToType() not implemented");
        }

        public UInt16 ToUInt16(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToUInt16() not implemented");
        }

        public UInt32 ToUInt32(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToUInt32() not implemented");
        }

        public UInt64 ToUInt64(IFormatProvider provider)
        {
            throw new Exception("SrfContractName::IConvertible::ToUInt64() not implemented");
        }


	    #endregion

    }

}
