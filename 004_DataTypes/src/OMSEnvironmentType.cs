/*
 * Wraps a 16-bit environment type code as a value type that converts implicitly to and from Int16
 * with no range check. Equality, hashing and the == and != operators all go through the stored
 * number. A default value holds 0.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Resources;
using System.Runtime.CompilerServices;


namespace DataTypes
{
	[Serializable]
	public struct OMSEnvironmentType : IDBInterface
	{
		#region Class Variables
		private Int16 m_nEnvironmentType;
		#endregion

		#region Constructor
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public OMSEnvironmentType(Int16 nEnvironmentType)
		{
			m_nEnvironmentType = nEnvironmentType;
		}
		#endregion

		#region Implicit Defination
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static implicit operator OMSEnvironmentType(Int16 nEnvironmentType)
		{
			return new OMSEnvironmentType(nEnvironmentType);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static implicit operator Int16(OMSEnvironmentType stOMSEnvironmentType)
		{
			return stOMSEnvironmentType.m_nEnvironmentType;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
			if (null == obj || false == (obj is OMSEnvironmentType))
			{
				return false;
			}
			return m_nEnvironmentType == ((OMSEnvironmentType)obj).m_nEnvironmentType;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Uses Int16's own hash, so equal codes always hash alike.
			return m_nEnvironmentType.GetHashCode();
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSEnvironmentType stOMSEnvironmentType1, OMSEnvironmentType stOMSEnvironmentType2)
		{
			return stOMSEnvironmentType1.m_nEnvironmentType == stOMSEnvironmentType2.m_nEnvironmentType;
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSEnvironmentType stOMSEnvironmentType1, OMSEnvironmentType stOMSEnvironmentType2)
		{
			return stOMSEnvironmentType1.m_nEnvironmentType != stOMSEnvironmentType2.m_nEnvironmentType;
		}
		#endregion


		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
            // Builds the display text by passing the number to a format string read from
            // HiddenStrings.StringTable, so the shape of the text depends on that entry.
            return String.Format(HiddenStrings.StringTable.GetString(90596), m_nEnvironmentType);
		}

		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public String ToDBString()
		{
			// Unlike ToString, this gives only the number's digits, so 42 becomes "42".
			return m_nEnvironmentType.ToString();
		}
	}
}
