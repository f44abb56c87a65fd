/*
 * Wraps a contract specification as a value type that holds at most 100 characters and cuts longer
 * input when it is constructed. Strings and char arrays convert in implicitly, and the value
 * converts back out to a string. The string conversion, ToString and ToDBString all read a null
 * field as String.Empty. Equality, hashing and the == and != operators compare the stored string
 * by ordinal value.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.InteropServices;
using System.Resources;
using System.Runtime.CompilerServices;

namespace DataTypes
{
    [Serializable]
    public struct OMSContractSpecification : IDBInterface
    {
        /// <summary>
        /// Exposes the 100-character cap that both constructors cut to, which does not include the
        /// extra marshalling slot below.
        /// </summary>
        public static int Length
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get { return const_MAX_CONTRACTSPECIFICATION_LENGTH; }
        }

        private const int const_MAX_CONTRACTSPECIFICATION_LENGTH = 100;

        /// <summary>
        /// ByValTStr marshals as an inline fixed character buffer, and its size is one more than
        /// the cap so that a 100-character value still leaves room for the terminating null
        /// character.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = const_MAX_CONTRACTSPECIFICATION_LENGTH + 1)]
        private String m_sContractSpecification;

        #region Constructor
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSContractSpecification(String sContractSpecification)
        {
            // Keeps the first min(length, 100) characters, so a 150-character input stores its
            // first 100 and "ABC" stays "ABC". A null argument throws NullReferenceException when
            // .Length is read.
            m_sContractSpecification = sContractSpecification.Substring(0, Math.Min(sContractSpecification.Length, const_MAX_CONTRACTSPECIFICATION_LENGTH));
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
        public OMSContractSpecification(char[] sContractSpecification)
        {
            // The same cap applies to a char array, counted in array elements, and any '\0'
            // elements within the first 100 stay in the string. A null array throws
            // NullReferenceException.
            m_sContractSpecification = new String(sContractSpecification, 0, Math.Min(sContractSpecification.Length, const_MAX_CONTRACTSPECIFICATION_LENGTH));
        }
		#endregion

		#region Implicit Methods
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static implicit operator OMSContractSpecification(String sContractSpecification)
		{
			return new OMSContractSpecification(sContractSpecification);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static implicit operator OMSContractSpecification(char[] sContractSpecification)
		{
			return new OMSContractSpecification(sContractSpecification);
		}        

		/// <summary>
		/// A default-constructed value has a null field, which reads back here as String.Empty.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static implicit operator String(OMSContractSpecification stOMSContractSpecification)
		{
			if (null != stOMSContractSpecification.m_sContractSpecification)
			{
				return stOMSContractSpecification.m_sContractSpecification;
			}
			else
			{
				return String.Empty;
			}
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
        {
            // The is test also rejects boxed values of other types, such as a plain string holding
            // the same text.
            if (null == obj || false == (obj is OMSContractSpecification))
            {
                return false;
            }
            return m_sContractSpecification == ((OMSContractSpecification)obj).m_sContractSpecification;
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
        {
            if (null != m_sContractSpecification)
            {
                return m_sContractSpecification.GetHashCode();
            }

            // A null field hashes to 0, and two null fields compare Equal, so equal values always
            // hash alike.
            return 0;
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSContractSpecification stOMSContractSpecification1, OMSContractSpecification stOMSContractSpecification2)
        {
            // Compares the raw fields, so a default value (null field) and one built from "" are
            // unequal even though both convert to String.Empty.
            return stOMSContractSpecification1.m_sContractSpecification == stOMSContractSpecification2.m_sContractSpecification;
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSContractSpecification stOMSContractSpecification1, String sContractSpecification)
        {
            // A null string argument matches only a default value whose field is still null.
            return stOMSContractSpecification1.m_sContractSpecification == sContractSpecification;
        }


		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSContractSpecification stOMSContractSpecification1, OMSContractSpecification stOMSContractSpecification2)
        {
            return stOMSContractSpecification1.m_sContractSpecification != stOMSContractSpecification2.m_sContractSpecification;
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSContractSpecification stOMSContractSpecification1, String sContractSpecification)
        {
            return stOMSContractSpecification1.m_sContractSpecification != sContractSpecification;
        }
		#endregion

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override string ToString()
        {
            if (null != m_sContractSpecification)
            {
                return m_sContractSpecification;
            }
            return String.Empty;
        }

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public string ToDBString()
        {
            if (null != m_sContractSpecification)
            {
                return m_sContractSpecification;
            }
            return String.Empty;
        }
    }
}
