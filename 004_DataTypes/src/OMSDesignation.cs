#pragma warning disable 1591
namespace DataTypes {
    using System;
    
    
    /// <summary>
    ///This is the data type used to store Order Management Company Designation information. 
    ///</summary>
    [System.Serializable()]
    public struct OMSDesignation : IDBInterface, IComparable, IConvertible {
        
        /// <summary>
        ///Length of the OMSDesignation. 
        ///</summary>
        private const int LENGTH = 50;
        
        /// <summary>
        /// SizeConst is tied to LENGTH so the marshalled layout stays exactly 50 single bytes;
        /// changing LENGTH changes both the buffer size and the unmanaged layout together.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, ArraySubType=System.Runtime.InteropServices.UnmanagedType.U1, SizeConst=LENGTH)]
        public byte[] m_ByteArray;
        /// <summary>
        /// Exposes LENGTH so callers and the constructor size buffers from one value instead of
        /// repeating the literal 50.
        /// </summary>
        public static int Length {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return LENGTH;
            }
        }
        
        /// <summary>
        ///String Conversion Property. 
        ///</summary>
        public string StringConversion {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // The text is always rebuilt from the bytes on every read, so equality, hashing,
                // comparison and database output all follow the current buffer contents.
                return ByteStringHelper.Instance.GetString(m_ByteArray);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The buffer is passed by ref with LENGTH, so the converter works against the same
                // 50-byte limit that the constructor allocates.
                ByteStringHelper.Instance.SetString(ref m_ByteArray, value, LENGTH);
            }
        }
        
        /// <summary>
        ///Default constructor with an initialization string to be passed in.    
        ///</summary>
        ///<param name="sDesignation"> String value representing the designation.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public OMSDesignation(string sDesignation) {
            // The array must exist before the converter is called, because it receives the buffer
            // by ref together with the fixed length.
            this.m_ByteArray = new byte[OMSDesignation.Length];
            ByteStringHelper.Instance.SetString(ref this.m_ByteArray, sDesignation, OMSDesignation.LENGTH);
        }
        
        /// <summary>
        ///Converts from a string type with initialization code to OMSDesignation.  Conversions from string to 
        ///OMSDesignation are implicit. 
        ///</summary>
        ///<param name="sDesignation">String value representing the designation.</param>
        ///<returns>OMSDesignation</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator OMSDesignation(string sDesignation) {
            // Every string becomes a fresh instance with its own 50-byte buffer, so assigning a
            // literal never shares storage with another value.
            return new OMSDesignation(sDesignation);
        }
        
        /// <summary>
        ///Accessor method for the byte array member of OMSDesignation. 
        ///</summary>
        /// <value>byte</value>
        public byte this[int index] {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Direct byte access bypasses the string converter; an index outside 0 to 49
                // raises the array's own out-of-range exception.
                try {
                    return this.m_ByteArray[index];
                }
                catch (Exception ex) {
                    throw ex;
                }
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                try {
                    // The array is a reference type, so struct copies share it, and a byte written
                    // through one copy is seen by every copy made from the same instance.
                    this.m_ByteArray[index] = value;
                }
                catch (Exception ex) {
                    throw ex;
                }
            }
        }
        
        /// <summary>
        ///Converts from a OMSDesignation to a string type.  Conversions from OMSDesignation to string are 
        ///implicit. 
        ///</summary>
        ///<param name="stOMSDesignation">a OMSDesignation value.</param>
        ///<returns>string</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit operator string(OMSDesignation stOMSDesignation) {
            // The result goes through the same converter as ToString and ToDBString, so all three
            // always return the same text.
            return stOMSDesignation.StringConversion;
        }
        
        /// <summary>
        ///Gets the hash code for the OMSDesignation.    
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode() {
            // The hash comes from the text, matching Equals, so two instances with separate
            // buffers but the same text land in the same hash bucket.
            return this.StringConversion.GetHashCode();
        }
        
        /// <summary>
        ///Method determines if two OMSDesignations are equal.    
        ///</summary>
        ///<param name="obj">object.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) {
            // A null argument is never equal, which matches the object.Equals contract.
            if ((obj == null)) {
                return false;
            }
            // Only an exact OMSDesignation matches; a plain string passed as object returns false
            // even when its text is the same, so use the string operator for that comparison.
            if ((obj.GetType().Equals(typeof(OMSDesignation)) == false)) {
                return false;
            }
            // string.Equals is ordinal and case-sensitive, so "Abc" and "abc" are different
            // designations.
            return ((string)this.StringConversion).Equals(((OMSDesignation)(obj)).StringConversion);
        }
        
        /// <summary>
        ///Equal Operator overload for OMSDesignation.   
        ///</summary>
        ///<param name="stOMSDesignation1">OMSDesignation instance.</param>
        ///<param name="stOMSDesignation2">OMSDesignation instance.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSDesignation stOMSDesignation1, OMSDesignation stOMSDesignation2) {
            // Comparison is by text, not by buffer reference, so two separately built values with
            // the same text are equal.
            return stOMSDesignation1.Equals(stOMSDesignation2);
        }
        
        /// <summary>
        ///Equal Operator overload for OMSDesignation.   
        ///</summary>
        ///<param name="stOMSDesignation">OMSDesignation struct.</param>
        ///<param name="sDesignation">String of the OMSDesignation.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator ==(OMSDesignation stOMSDesignation, string sDesignation) {
            // This overload lets a literal be compared without building a struct; a null string
            // gives false here rather than an exception.
            return ((string)stOMSDesignation.StringConversion).Equals(((string)(sDesignation)));
        }
        
        /// <summary>
        ///Not Equal Operator overload for OMSDesignation.   
        ///</summary>
        ///<param name="stOMSDesignation1">OMSDesignation instance.</param>
        ///<param name="stOMSDesignation2">OMSDesignation instance.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSDesignation stOMSDesignation1, OMSDesignation stOMSDesignation2) {
            // Defined as the exact negation of Equals so == and != can never both be true for the
            // same pair.
            return !stOMSDesignation1.Equals(stOMSDesignation2);
        }
        
        /// <summary>
        ///Not Equal Operator overload for OMSDesignation.   
        ///</summary>
        ///<param name="stOMSDesignation">OMSDesignation struct.</param>
        ///<param name="sDesignation">String of the OMSDesignation.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSDesignation stOMSDesignation, string sDesignation) {
            // Same ordinal, case-sensitive rule as the matching == overload, negated.
            return !((string)stOMSDesignation.StringConversion).Equals(((string)(sDesignation)));
        }
        
        /// <summary>
        ///Method returns a string representation of the OMSDesignation.   
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString() {
            // Returns the converted text, so string formatting and logging show the designation
            // rather than the struct name.
            return this.StringConversion;
        }
        
        /// <summary>
        ///This method returns a OMSDesignation struct given the string value of a OMSDesignation.    
        ///</summary>
        ///<param name="sDesignation">String value of the OMS Designation.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSDesignation Parse(string sDesignation) {
            // Parse does exactly what the constructor and the implicit conversion do, so all three
            // build identical values.
            return new OMSDesignation(sDesignation);
        }
        
        /// <summary>
        ///This method returns the DB string associated with this DataType.    
        ///</summary>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDBString() {
            // The database value is the same text used for equality, so a value read back and
            // reconverted compares equal to the stored one.
            return this.StringConversion;
        }
        
        /// <summary>
        ///This method compares an OMSDesignation to an object.    
        ///</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CompareTo(object obj) {
            // string.CompareTo uses the current culture, so sort order can differ from the ordinal
            // rule Equals uses; two values can sort as equal yet not be Equals.
            return this.StringConversion.CompareTo(((OMSDesignation)(obj)).StringConversion);
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.GetTypeCode method.  
        ///</summary>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.TypeCode GetTypeCode() {
            // GetTypeCode throws, so generic Convert calls on this type fail instead of being
            // treated as a known primitive.
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToBoolean method.  
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ToBoolean(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToByte method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public byte ToByte(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToChar method.   
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<returns>char</returns>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public char ToChar(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToDateTime method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DateTime ToDateTime(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToDecimal method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public decimal ToDecimal(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToDouble method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double ToDouble(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToInt16 method.   
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public short ToInt16(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToInt32 method.   
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ToInt32(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToInt64 method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public long ToInt64(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToSByte method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public sbyte ToSByte(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToSingle method.   
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public float ToSingle(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToString method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToString(IFormatProvider provider) {
            // string.ToString(provider) returns the same text, so the provider has no effect on
            // the result.
            return ((string)(this.StringConversion.ToString(provider)));
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToType method.    
        ///</summary>
        ///<param name="conversionType">Type to convert to.</param>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public object ToType(Type conversionType, IFormatProvider provider) {
            // ToType throws for every target, including string; use the implicit conversion or
            // ToString to get the text.
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToUInt16 method.    
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ushort ToUInt16(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToUInt32 method.   
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public uint ToUInt32(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
        
        /// <summary>
        ///Method is the implementation of the IConvertible.ToUInt64 method.   
        ///</summary>
        ///<param name="provider">IFormatProvider object.</param>
        ///<exception cref="System.Exception">System.Exception</exception>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ulong ToUInt64(IFormatProvider provider) {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
#pragma warning restore 1591
