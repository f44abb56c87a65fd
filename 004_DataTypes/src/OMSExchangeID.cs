/*
 * Wraps a 16-bit exchange number in a value type that converts implicitly to and from Int16, with
 * equality, hashing, display text and database text all taken from that number. CompareTo orders
 * by the number and also accepts a boxed long, narrowing it to Int16 before comparing.
 */
using System;

using Common;

namespace DataTypes
{
	[Serializable]
	public struct OMSExchangeID : IDBInterface, IUniqueKey, IComparable
	{
		Int16	nOBVATOExchangeID;

		public OMSExchangeID(Int16 nOBVATOExchangeID)
		{
			this.nOBVATOExchangeID = nOBVATOExchangeID;
		}

		public static implicit operator OMSExchangeID( Int16 nOBVATOExchangeID)
		{
			return new OMSExchangeID(nOBVATOExchangeID);
		}

		public static implicit operator Int16( OMSExchangeID stOBVATOExchangeID)
		{
			return stOBVATOExchangeID.nOBVATOExchangeID;
		}

		public override bool Equals(object obj)
		{
			if( (null == obj) || !(obj is OMSExchangeID))
			{
				return false;
			}
			else

			{
				return this.nOBVATOExchangeID == ((OMSExchangeID)obj).nOBVATOExchangeID; 
			}
		}

		public override int GetHashCode()
		{
			return nOBVATOExchangeID.GetHashCode();
		}

		public static bool operator == ( OMSExchangeID stOBVATOExchangeID1, OMSExchangeID stOBVATOExchangeID2)
		{
			return (stOBVATOExchangeID1.nOBVATOExchangeID == stOBVATOExchangeID2.nOBVATOExchangeID);
		}

		public static bool operator != ( OMSExchangeID stOBVATOExchangeID1, OMSExchangeID stOBVATOExchangeID2)
		{
			return !(stOBVATOExchangeID1.nOBVATOExchangeID == stOBVATOExchangeID2.nOBVATOExchangeID);
		}

		public override string ToString()
		{
			return string.Format( "{0}", nOBVATOExchangeID);
		}

		public string ToDBString()
		{
			return nOBVATOExchangeID.ToString();
		}

		public int CompareTo(Object obj)
		{
			OMSExchangeID stOMSExchangeID;

			// A null argument throws here rather than comparing as smaller than every value.
			if( null == obj)
			{
				throw new InvalidCastException( "OMSExchangeID cannot be cast to int or long.");	
			}

			if( (obj is OMSExchangeID) == false)
			{
				// Only a boxed long gets past this check; a boxed int or short throws. The cast
				// narrows with no range check in an unchecked context, so 70000 becomes 4464
				// (70000 - 65536) and compares as that.
				if( obj is long)
				{
					stOMSExchangeID = (Int16)(long) obj;
				}
				else
				{
					throw new InvalidCastException( "OMSExchangeID cannot be cast to int or long.");
				}
			}
			else
			{
				stOMSExchangeID = (OMSExchangeID) obj;
			}
			
			return this.nOBVATOExchangeID.CompareTo( stOMSExchangeID.nOBVATOExchangeID);
		}
	}
}
