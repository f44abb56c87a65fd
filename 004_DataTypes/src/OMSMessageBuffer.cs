using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
	/// <summary>
	/// Fixed-capacity message text. Input is cut to 1024 characters, so the string always fits the
	/// 1025-slot marshalled field together with its terminator.
	/// </summary>
	[Serializable]
	public struct OMSMessageBuffer
	{
        #region Public Constant(s)
        /// <summary>
        /// The one capacity limit. The constructors trim to it, and the marshalling size is built
        /// from it plus one, so a change here affects both.
        /// </summary>
        private const int MAX_BUFFER_LENGTH = 1024;
		#endregion

		#region Private data members
		// Length of message is 1024 characters
		// 1024 characters result into 1024 bytes in unmanaged code
		// So the buffer is made 1025 bytes long to leave 
		// space for the NULL terminator (end of string) for 
		// a total of 1025 bytes
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = MAX_BUFFER_LENGTH + 1)]
        private string messageBuffer;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the length of buffer of OMSMessageBuffer.
        /// </summary>
        public static int Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return OMSMessageBuffer.MAX_BUFFER_LENGTH; } }

        #endregion

        #region Constructor(s)
        /// <summary>
		/// This is a constructor of OMSMessageBuffer
		/// </summary>
		/// <param name="sMsgBuffer">The string value of the message buffer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSMessageBuffer(String sMsgBuffer)
		{
            //Copy it to the variable and make sure it does not exceed the Buffer length
            this.messageBuffer = sMsgBuffer.Substring(0, Math.Min(sMsgBuffer.Length, MAX_BUFFER_LENGTH));
        }

		/// <summary>
		/// This is another constructor of OMSMessageBuffer
		/// </summary>
		/// <param name="sMsgBuffer">The character array of the message buffer</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OMSMessageBuffer(char[] sMsgBuffer)
		{
			//Copy it to the variable and make sure it does not exceed the Buffer length
			this.messageBuffer = new String(sMsgBuffer, 0 , Math.Min(sMsgBuffer.Length, MAX_BUFFER_LENGTH));

		}
		#endregion

		#region Implicit operator(s)
        /// <summary>
        /// This method converts a String value to a OMSMessageBuffer
        /// </summary>
        /// <param name="sMsgBuffer">The string value of the message buffer</param>
        /// <returns>It returns an object of OMSMessageBuffer class</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static implicit operator OMSMessageBuffer(String sMsgBuffer)
		{
			// Goes through the trimming constructor, so a 1500-character string becomes a buffer
			// that keeps only its first 1024 characters.
			return new OMSMessageBuffer(sMsgBuffer);
		}
		/// <summary>
		/// This method converts a Char array value to a OMSMessageBuffer
		/// </summary>
		/// <param name="sMsgBuffer">The character array of the message buffer</param>
        /// <returns>It returns an object of OMSMessageBuffer class</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator OMSMessageBuffer(char[] sMsgBuffer)
        {
            // Also trims: an array of 2000 chars keeps the first 1024. A null array throws when
            // its Length is read.
            return new OMSMessageBuffer(sMsgBuffer);
        }

		/// <summary>
		/// This method converts a OMSMessageBuffer to a String
		/// </summary>
		/// <param name="stOMSMessageBuffer">The object of type OMSMessageBuffer</param>
        /// <returns>It returns a string value of the message buffer residing in the given object</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static implicit operator String(OMSMessageBuffer stOMSMessageBuffer)
		{
			// A default instance has a null field. It converts to an empty string here so callers
			// never receive null.
			if (stOMSMessageBuffer.messageBuffer != null)
			{
				return stOMSMessageBuffer.messageBuffer;
			}
			else
			{
				return String.Empty;
			}
		}
		#endregion

		#region Public member function(s)

		/// <summary>
		/// This method implements the overridden 'Equals' method so as to ensure that 
		/// the semantics of equivalence for OMSMessageBuffer class are based on the 
		/// equivalence of underlying message buffer value.
		/// </summary>
		/// <param name="obj">Object to compare</param>
		/// <returns>It returns true if successful otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj)
		{
            // Compares the raw field. A default instance (null) does not equal one built from an
            // empty string, although both convert to "".
            if (obj == null || !(obj is OMSMessageBuffer))
			{
				return false;
			}
			//unbox the argument and check
			return this.messageBuffer == ((OMSMessageBuffer)obj).messageBuffer;
		}

		/// <summary>
		/// This is a hashcode function for OMSMessageBuffer class
		/// </summary>
		/// <returns>Hashcode for OMSMessageBuffer</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			// The null field of a default instance hashes to 0, so hashing never throws.
			if (this.messageBuffer != null)
			{
				return this.messageBuffer.GetHashCode();
			}
			else
			{
				return 0;
			}
		}
		#endregion

		#region Public operator(s)

		/// <summary>
		/// This function will implement the '==' operator
		/// </summary>
		/// <param name="stOMSMessageBuffer1">First operand of OMSMessageBuffer</param>
		/// <param name="stOMSMessageBuffer2">Second operand of OMSMessageBuffer</param>
		/// <returns>It returns true if both the message buffers are identicalel otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSMessageBuffer stOMSMsgBuffer1, OMSMessageBuffer stOMSMsgBuffer2)
		{
			// Ordinal, case-sensitive string comparison on the stored text, which may be null.
			return stOMSMsgBuffer1.messageBuffer == stOMSMsgBuffer2.messageBuffer;
		}

		/// <summary>
		/// This function will implement the '!=' operator
		/// </summary>
		/// <param name="stOMSMessageBuffer1">First operand of OMSMessageBuffer</param>
		/// <param name="stOMSMessageBuffer2">Second operand of OMSMessageBuffer</param>
		/// <returns>It returns true if both the message buffers are different</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSMessageBuffer stOMSMsgBuffer1, OMSMessageBuffer stOMSMsgBuffer2)
		{
			return stOMSMsgBuffer1.messageBuffer != stOMSMsgBuffer2.messageBuffer;
		}

		/// <summary>
		/// This function will implement the '==' operator where we compare OMSMessageBuffer and String
		/// </summary>
		/// <param name="stOMSMessageBuffer1">First operand of OMSMessageBuffer</param>
		/// <param name="sMsgBuffer">String value of message buffer</param>
		/// <returns>It returns true if both the message buffers are identicalel otherwise false</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator ==(OMSMessageBuffer stOMSMsgBuffer, String sMsgBuffer)
		{
			// The string argument is not trimmed before comparing. A string longer than 1024
			// characters therefore never equals a buffer built from it, because the buffer holds
			// the shortened text.
			return stOMSMsgBuffer.messageBuffer == sMsgBuffer;
		}

		/// <summary>
		/// This function will implement the '!=' operator
		/// </summary>
		/// <param name="stOMSMessageBuffer1">First operand of OMSMessageBuffer</param>
		/// <param name="stOMSMessageBuffer2">Second operand of OMSMessageBuffer</param>
		/// <returns>It returns true if both the message buffers are different</returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool operator !=(OMSMessageBuffer stOMSMsgBuffer, String sMsgBuffer)
		{
			return stOMSMsgBuffer.messageBuffer != sMsgBuffer;

		}
        #endregion

        #region ToString

        /// <summary>	   
        /// This method converts message buffer contents 
        /// in OMS standard string format. 
        /// </summary>
        /// <returns>It returns message buffer contents</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Same null-to-empty rule as the string conversion, so printing a default instance
            // gives "".
            if (this.messageBuffer != null)
            {
                return this.messageBuffer;
            }
            else
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
