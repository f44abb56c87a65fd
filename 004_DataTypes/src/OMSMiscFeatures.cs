/*
 * Wraps an int of feature values in a value type that converts implicitly to and from int and
 * compares, hashes and prints by that int alone.
 */
using System;

namespace DataTypes
{
	[Serializable]
	public struct OMSMiscFeatures
	{
		/// <summary>
		/// A default instance holds zero.
		/// </summary>
		int	m_nMiscFeatures;

		public OMSMiscFeatures( int nMiscFeatures)
		{
			m_nMiscFeatures = nMiscFeatures;
		}

		public static implicit operator OMSMiscFeatures( int nMiscFeatures)
		{
			return new OMSMiscFeatures(nMiscFeatures);
		}

		public static implicit operator int( OMSMiscFeatures stOMSMiscFeatures)
		{
			return stOMSMiscFeatures.m_nMiscFeatures;
		}

		public override bool Equals(object obj)
		{
			// A boxed int fails this type test, so Equals returns false for it even when the
			// numbers match.
			if( (null == obj) || !(obj is OMSMiscFeatures))
			{
				return false;
			}
			else

			{
				return this.m_nMiscFeatures == ((OMSMiscFeatures)obj).m_nMiscFeatures; 
			}
		}

		public override int GetHashCode()
		{
			return m_nMiscFeatures.GetHashCode();
		}

		public static bool operator ==( OMSMiscFeatures stOMSMiscFeatures1, OMSMiscFeatures stOMSMiscFeatures2)
		{
			return (stOMSMiscFeatures1.m_nMiscFeatures == stOMSMiscFeatures2.m_nMiscFeatures);
		}

		public static bool operator !=( OMSMiscFeatures stOMSMiscFeatures1, OMSMiscFeatures stOMSMiscFeatures2)
		{
			return !(stOMSMiscFeatures1.m_nMiscFeatures == stOMSMiscFeatures2.m_nMiscFeatures);
		}

		public override string ToString()
		{
			return string.Format( "{0}", m_nMiscFeatures);
		}
	}
}
