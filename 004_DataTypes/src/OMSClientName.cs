/*
 * Stores a client name as a fixed 12-byte array that can be marshalled inline, and converts it to
 * and from string through ByteStringHelper. Strings enter through the constructor, the implicit
 * conversion, Parse or the StringConversion setter, and all four pass CLIENT_NAME_LENGTH to the
 * helper. Equality, hashing, ordering and every string output work on the decoded string, not on
 * the raw bytes, while the indexer reads and writes single bytes of the array directly. Because
 * the struct holds an array reference, copies of one instance share the same bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace DataTypes
{
   [Serializable]
   public struct OMSClientName : IDBInterface, IComparable , IConvertible
   {
      #region Constants and Static Variables
      /// <summary>
      /// Sets the array size for the constructor, the marshalling attribute and the Length
      /// property, so changing it alters the unmanaged layout of every struct that embeds this one.
      /// </summary>
      private const int CLIENT_NAME_LENGTH = 12;
      #endregion

      /// <summary>
      /// ByValArray with SizeConst 12 makes the interop marshaller lay out exactly 12 single-byte
      /// elements inline instead of a pointer.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = CLIENT_NAME_LENGTH, ArraySubType = UnmanagedType.U1)]
      public byte[] m_ByteArray;


      /// <summary>
      /// Static, so it reports the fixed capacity of the type, not the length of any stored name.
      /// </summary>
      public static int Length { [MethodImpl(MethodImplOptions.NoInlining)] get { return CLIENT_NAME_LENGTH; } }

      #region Data Conversion
      public string StringConversion
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            return ByteStringHelper.Instance.GetString(m_ByteArray);
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
            // The array is passed by ref, so the helper receives the field itself and not a copy
            // of the reference.
            ByteStringHelper.Instance.SetString(ref m_ByteArray, value, CLIENT_NAME_LENGTH);
         }
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public OMSClientName(string sClientName)
      {
         // Allocated before encoding so the helper writes into a buffer of the full 12 bytes.
         m_ByteArray = new byte[Length];
         ByteStringHelper.Instance.SetString(ref m_ByteArray, sClientName, CLIENT_NAME_LENGTH);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static implicit operator OMSClientName(string sClientName)
      {
         return new OMSClientName(sClientName);
      }

      /// <summary>
      /// Raw byte access that bypasses the helper; valid indexes are 0 to 11, and others raise
      /// IndexOutOfRangeException from the array.
      /// </summary>
      public byte this[int index]
      {
         [MethodImpl(MethodImplOptions.NoInlining)]
         get
         {
            try
            {
               return this.m_ByteArray[index];
            }
            catch (Exception ex)
            {
               throw ex;
            }
         }
         [MethodImpl(MethodImplOptions.NoInlining)]
         set
         {
            try
            {
               // Writing through a copy of the struct changes the original too, since both copies
               // point to one array.
               this.m_ByteArray[index] = value;
            }
            catch (Exception ex)
            {
               throw ex;
            }
         }
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public static implicit operator string(OMSClientName stOMSClientName)
      {
         return stOMSClientName.StringConversion;
      }
      #endregion

      #region Equals , HashCode and Data operator Overloading
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override int GetHashCode()
      {
         // Hashes the decoded string, which matches Equals, so equal names land in the same
         // dictionary bucket.
         return this.StringConversion.GetHashCode();
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override bool Equals(object obj)
      {
         if (obj == null)
            return false;
         // Rejects a plain string even when it holds the same text; use the string overload of ==
         // for that comparison.
         if (!(obj is OMSClientName))
            return false;
         // Compares decoded strings with ordinal string equality, so letter case matters.
         return this.StringConversion.Equals(((OMSClientName)obj).StringConversion);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator ==(OMSClientName stOMSClientName1, OMSClientName stOMSClientName2)
      {
         return stOMSClientName1.Equals(stOMSClientName2);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator ==(OMSClientName stOMSClientName, string sClientName)
      {
         // String.Equals returns false for a null argument, so name == null is false for any
         // instance whose decoded name is non-null.
         return stOMSClientName.StringConversion.Equals(sClientName);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator !=(OMSClientName stOMSClientName1, OMSClientName stOMSClientName2)
      {
         return !(stOMSClientName1.Equals(stOMSClientName2));
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator !=(OMSClientName stOMSClientName, string sClientName)
      {
         return !(stOMSClientName.StringConversion.Equals(sClientName));
      }
      #endregion

      #region ToString and Miscellaneous Functions
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
      {
         return this.StringConversion;
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static OMSClientName Parse(string sClientName)
      {
         // Same result as the constructor; it never fails on content, leaving any length or
         // encoding handling to the helper.
         return new OMSClientName(sClientName);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public string ToDBString()
      {
         return StringConversion;
      }


      [MethodImpl(MethodImplOptions.NoInlining)]
      public int CompareTo(object obj)
      {
         // The cast throws InvalidCastException for any other type, and unboxing null throws
         // NullReferenceException, so callers must pass an OMSClientName.
         return (this.StringConversion.CompareTo(((OMSClientName)obj).StringConversion));
      }  
      #endregion
      #region  IConvertible Members
      [MethodImpl(MethodImplOptions.NoInlining)]
      public TypeCode GetTypeCode()
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public bool ToBoolean(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public byte ToByte(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public char ToChar(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public DateTime ToDateTime(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public decimal ToDecimal(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public double ToDouble(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public short ToInt16(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public int ToInt32(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public long ToInt64(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public sbyte ToSByte(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public float ToSingle(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public string ToString(IFormatProvider provider)
      {
         // A string's ToString(provider) returns the same string, so the provider has no effect on
         // the result.
         return (string)StringConversion.ToString(provider);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public object ToType(Type conversionType, IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public ushort ToUInt16(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public UInt32 ToUInt32(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public UInt64 ToUInt64(IFormatProvider provider)
      {
         throw new Exception("The method or operation is not implemented.");
      }
      #endregion
   }
}
