using System;
using System.Runtime.CompilerServices;
using Common;

namespace DataTypes
{
	/// <summary>
	/// Serializable value type wrapping one 16-bit message code. A default instance holds code
	/// zero.
	/// </summary>
	[Serializable]
	public struct OMSMessageCode : IDBInterface
	{
        #region Private data members
        /// <summary>
        /// Every member reads this one field, so equality, the hash and both text forms always
        /// agree on the same value.
        /// </summary>
        private short messageCode;
        #endregion

        #region Properties
        /// <summary>
        /// This property is used to get the message code, in a short way
        /// </summary>
        public short MessageCode { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.messageCode; } }
        #endregion


		#region Constructor(s)
		/// <summary>
		/// This is a constructor of OMSMessageCode
		/// </summary>
		/// <param name="nMessageCode">The value of the message code</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSMessageCode(short nMessageCode)
		{
			this.messageCode= nMessageCode;
		}
		#endregion

		#region Implicit operator(s) 
		/// <summary>
		/// This method converts a short value to a OMSMessageCode
		/// </summary>
		/// <param name="nMessageCode">The 16-bit value of the Message Code</param>
		/// <returns>It returns an object of OMSMessageCode class</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMessageCode(short nMessageCode)
        {
            // Implicit, so any short converts, with no check that the code is a known one.
            return new OMSMessageCode(nMessageCode);
        }

		/// <summary>
		/// This method converts a OMSMessageCode to a short
		/// </summary>
		/// <param name="stOMSMessageCode">The object of type OMSMessageCode</param>
        /// <returns>It returns a short value of the message code residing in the given object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator short(OMSMessageCode stOMSMessageCode)
		{
			return stOMSMessageCode.messageCode;
		}
		#endregion

		#region Public member function(s)

		/// <summary>
		/// This method implements the overridden 'Equals' method so as to ensure that 
		/// the semantics of equivalence for OMSMessageCode class are based on the 
		/// equivalence of underlying short MessageCode value.
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>It returns true if successful otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
            // Only a boxed OMSMessageCode can be equal. A boxed short with the same number returns
            // false, because the type test fails first.
            if (obj == null || !(obj is OMSMessageCode))
			{
				return false;
			}
            //UnBox the argument and check
            return this.messageCode == ((OMSMessageCode)obj).messageCode;
        }

		/// <summary>
		/// This is a hashcode function for OMSMessageCode class
		/// </summary>
		/// <returns>Hashcode for OMSMessageCode</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// Equal codes always give equal hashes, which keeps the type usable as a dictionary
			// key.
			return this.messageCode.GetHashCode();
        }
        #endregion

        #region Public operator(s)
		/// <summary>
		/// This function will implement the '==' operator
		/// </summary>
		/// <param name="stOMSMessageCode1">First operand of OMSMessageCode</param>
		/// <param name="stOMSMessageCode2">Second operand of OMSMessageCode</param>
		/// <returns>It returns true if both the message Codes are identicalel otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator == (OMSMessageCode stOMSMessageCode1, OMSMessageCode stOMSMessageCode2)
		{
            return stOMSMessageCode1.messageCode == stOMSMessageCode2.messageCode;
        }

		/// <summary>
		/// This function will implement the '!' operator
		/// </summary>
		/// <param name="stOMSMessageCode1">First operand of OMSMessageCode</param>
		/// <param name="stOMSMessageCode2">Second operand of OMSMessageCode</param>
		/// <returns>It returns true if both the message Codes are different elementss otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSMessageCode stOMSMessageCode1, OMSMessageCode stOMSMessageCode2)
		{
            return stOMSMessageCode1.messageCode != stOMSMessageCode2.messageCode;
        }
        #endregion

        #region ToString

        /// <summary>
        /// This method prints "Code:%d"
        /// % d is the value of MessageCode.
        /// This functions is used to print the OMSMessageCode value
        /// in a standard string format which will be same across all
        /// the OMS components.
        /// </summary>
        /// <returns>Formatted message code string based on format specifier</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]    
        public override string ToString()
        {
            // Formatting goes through the shared specifier in OMSDataTypes, so the printed form
            // matches the other components.
            return String.Format(DATATYPECONSTANTS.sCODE_FORMAT_SPEC, this.messageCode);
        }
        /// <summary>
        /// This method converts message code value in DataBase string
        /// type. This function is used to convert OMSMessageCode data 
        /// object into its database string form.
        /// </summary>
        /// <returns>It returns message code in DB string format</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Gives bare decimal digits, for example "-3", which Parse reads back into the same
            // code.
            return this.messageCode.ToString();
        }

        /// <summary> 
        /// This method assigns a short to the OMSMessageCode data type. This method is used
        /// to convert OMSMessageCode data format to required format for supporting SQL Bulk
        /// inserts.                                                                        
        /// </summary>
        /// <param name="sMessageCode">Message code value</param>
        /// <returns>It returns objects of OMSMessageCode data types</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static OMSMessageCode Parse(string sMessageCode)
        {
            // Reverses ToDBString. Non-numeric text throws FormatException, a value outside
            // -32768..32767 throws OverflowException, and null throws ArgumentNullException.
            return new OMSMessageCode(Int16.Parse(sMessageCode));
        }
        #endregion
    }
}
