using System;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
	/// <summary>
	/// Serializable value type wrapping one 16-bit length. A default instance holds zero. Equality,
	/// hashing and the database text all use that single field.
	/// </summary>
	[Serializable]
	public struct OMSMessageLength : IDBInterface
	{
		#region Private data members
		/// <summary>
		/// Holds the only state. Conversions to and from short copy it with no range check, so
		/// negative values are kept as they are.
		/// </summary>
		private short messageLength;
		#endregion

		#region Constructor(s)

		/// <summary>
		/// This is a constructor of OMSMessageLength
		/// </summary>
		/// <param name="nMessageLength">The value of the message length</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSMessageLength(short nMessageLength)
		{
			messageLength = nMessageLength;
		}
		#endregion

		#region Implicit operator(s)
        
		/// <summary>
		/// This method converts a short value to a OMSMessageLength
		/// </summary>
		/// <param name="value">The 16-bit value of the message length</param>
		/// <returns>It returns an object of OMSMessageLength class</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMessageLength(short nMsgLength)
        {
            // Implicit, so any short is accepted where a length is expected, including negative
            // values.
            return new OMSMessageLength(nMsgLength);
        }

		/// <summary>
		/// This method converts a OMSMessageLength to a short
		/// </summary>
		/// <param name="stOMSMessageLength">The object of type OMSMessageLength</param>
		/// <returns>It returns a short value of the message length residing in the given object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator short(OMSMessageLength stOMSMessageLength)
        {
            // Implicit, so a length takes part in plain short arithmetic and comparisons without a
            // cast.
            return stOMSMessageLength.messageLength;
        }
		#endregion

		#region Public member function(s)
		
		/// <summary>
		/// This method implements the overridden 'Equals' method so as to ensure that 
		/// the semantics of equivalence for OMSMessageLength class are based on the 
		/// equivalence of underlying short message length value.
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>It returns true if successful otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
            // Only a boxed OMSMessageLength can be equal. A boxed short of the same value returns
            // false, because the type test fails before the values are compared.
            if (obj == null || !(obj is OMSMessageLength))
			{
				return false;
			}
			//unbox the argument and check
			return this.messageLength == ((OMSMessageLength)obj).messageLength;
		}

		/// <summary>
		/// This is a hashcode function for OMSMessageLength class
		/// </summary>
		/// <returns>Hashcode for OMSMessageLength</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Uses the short's own hash, so two lengths that are equal under Equals always give
			// the same hash.
			return this.messageLength.GetHashCode();
		}
		#endregion

		#region Public operator(s)

		/// <summary>
		/// This function will implement the '==' operator
		/// </summary>
		/// <param name="stOMSMessageLength1">First operand of OMSMessageLength</param>
		/// <param name="stOMSMessageLength2">Second operand of OMSMessageLength</param>
		/// <returns>It returns true if both the message lengths are identicalel otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSMessageLength stOMSMessageLength1, OMSMessageLength stOMSMessageLength2)
		{
			return stOMSMessageLength1.messageLength == stOMSMessageLength2.messageLength;
		}

		/// <summary>
		/// This function will implement the '!' operator
		/// </summary>
		/// <param name="stOMSMessageLength1">First operand of OMSMessageLength</param>
		/// <param name="stOMSMessageLength2">Second operand of OMSMessageLength</param>
		/// <returns>It returns true if both the message lengths are different elementss otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSMessageLength stOMSMessageLength1, OMSMessageLength stOMSMessageLength2)
		{
			return stOMSMessageLength1.messageLength != stOMSMessageLength2.messageLength;
		}

		/// <summary>
		/// This function will implement the '+' operator
		/// </summary>
		/// <param name="stOMSMessageLength1">First operand of OMSMessageLength</param>
		/// <param name="stOMSMessageLength2">Second operand of OMSMessageLength</param>
		/// <returns>It returns a OMSMessageLength after adding two message lengths</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSMessageLength operator +(OMSMessageLength stOMSMsgLength1, OMSMessageLength stOMSMsgLength2)
		{
			// The sum is computed as int and then cast back to short. In an unchecked context it
			// wraps, so 32767 + 1 gives -32768.
			return new OMSMessageLength((short)(stOMSMsgLength1.messageLength + stOMSMsgLength2.messageLength));
		}

		/// <summary>
		/// This function will implement the '-' operator
		/// </summary>
		/// <param name="stOMSMessageLength1">First operand of OMSMessageLength</param>
		/// <param name="stOMSMessageLength2">Second operand of OMSMessageLength</param>
		/// <returns>It returns a OMSMessageLength after subtracting two message lengths</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static OMSMessageLength operator -(OMSMessageLength stOMSMsgLength1, OMSMessageLength stOMSMsgLength2)
		{
			// Subtraction wraps the same way: -32768 - 1 gives 32767 in an unchecked context, and
			// 5 - 10 gives -5 with no error.
			return new OMSMessageLength((short)(stOMSMsgLength1.messageLength - stOMSMsgLength2.messageLength));
		}
        #endregion

        #region ToString
        /// <summary>
        /// This method prints "Length:%d"
        /// %d is the value of Length.
        /// This functions is used to print the OMSMessageLength value
        /// in a standard string format which will be same across all
        /// the OMS components.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // The layout comes from the shared format specifier in OMSDataTypes, so every
            // component prints lengths the same way.
            return String.Format(DATATYPECONSTANTS.sLENGTH_FORMAT_SPEC, this.messageLength);
        }
        /// <summary>
        /// This method converts message lenght value in DataBase string
        /// type. This function is used to convert OMSMessageLength data 
        /// object into its database string form.
        /// </summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Plain decimal text of the short with no label, for example "512", unlike ToString
            // which applies the shared format.
            return this.messageLength.ToString();
        }
		#endregion
	}
}
