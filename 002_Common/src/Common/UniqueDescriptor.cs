using System;
using System.Runtime.InteropServices;

namespace Common
{
    // A struct based key.
    // Allows use of a value type as an object
    // by implementing  IConvertible, IComparable
    [Serializable()]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class UniqueDescriptor<T> : TheKey, IConvertible, IComparable
    {
        #region Private data

        private T key;

        #endregion

        #region Properties

        // public
        public T Key
        {
            get
            {
                return key;
            }
        }

        #endregion

        #region Constructor, Destructor

        // public
        public UniqueDescriptor(T key)
        {
            // For a value type T this test is never true, so only reference or nullable keys can
            // be rejected.
            if (key == null)
                throw new Exception("Cannot construct a UniqueDescriptor from a null!");
            this.key = key;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Get the Hash - Object method
        /// </summary>
        /// <returns></returns>
        // public
        public override int GetHashCode()
        {
            // Equal keys give equal hashes, so two descriptors over the same key land in the same
            // hash bucket.
            return key.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            return obj is UniqueDescriptor<T> && Equals(key, ((UniqueDescriptor<T>)obj).key);
        }

        /// <summary>
        /// Reteruns a unique object
        /// </summary>
        /// <returns></returns>
        // public
        public override object GetUniqueID()
        {
            // The unique ID is the key's hash, so distinct keys with colliding hashes share an ID.
            return GetHashCode();
        }

        /// <summary>
        /// Get the string rep - Object method
        /// </summary>
        /// <returns></returns>
        // public
        public override string ToString()
        {
            return key.ToString();
        }
        #endregion

        #region Cast OPeratirs

        // public
        public static implicit operator UniqueDescriptor<T>(T key)
        {
            // Any T converts implicitly, so a null key throws from the constructor at the point of
            // conversion.
            return (new UniqueDescriptor<T>(key));
        }

        // public
        public static implicit operator String(UniqueDescriptor<T> uniqueDescriptor)
        {
            // A null descriptor becomes an empty string instead of throwing.
            if (uniqueDescriptor == null)
                return string.Empty;
            return uniqueDescriptor.ToString();
        }
        
        // public static
        public static UniqueDescriptor<T> New(T key)
        {
            return (new UniqueDescriptor<T>(key));
        }
        #endregion

        /// <summary>
        /// Necessary for IComparable, ...
        /// this is implicistic I  expect to be
        /// used for sort
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        // public 
        public int CompareTo(object obj)
        {
            // A null argument throws here, where IComparable usually treats null as smallest.
            if (obj == null)
                throw new Exception("UniqueDescriptor<T> cannot be compared with Null");
            // Only descriptors of the same T can be compared; any other type throws.
            if (!(obj is UniqueDescriptor<T>))
                throw new Exception("UniqueDescriptor<T> cannot be compared with Null");

            // The check is on the runtime key, so a T that does not implement IComparable compiles
            // but throws when a sort compares two items.
            if (this.key is IComparable)
            {
                // Ordering follows the key's own comparison, e.g. keys 3 and 7 give a negative
                // result.
                return ((IComparable)this.key).CompareTo(((UniqueDescriptor<T>)obj).key);
            }
            else
            {
                throw new Exception("UniqueDescriptor<T> cannot be compared with an Object containing key that is not IComparable");
            }
        }

        /// <summary>
        /// Implements to meet IConvertible
        /// </summary>
        /// <returns></returns>
        public TypeCode GetTypeCode()
        {
            // Every IConvertible member throws; the interface is declared but no conversion goes
            // through it.
            throw new Exception("UniqueDescriptor<T> GetTypeCode Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public bool ToBoolean(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToBoolean Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public byte ToByte(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToByte Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public char ToChar(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToChar Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public DateTime ToDateTime(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToDateTime Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public decimal ToDecimal(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToDecimal Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public double ToDouble(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToDouble Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public short ToInt16(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToInt16 Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public int ToInt32(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToInt32 Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public long ToInt64(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToInt64 Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public sbyte ToSByte(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToSByte Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public float ToSingle(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToSingle Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public string ToString(IFormatProvider provider)
        {
            // This overload throws, unlike the parameterless ToString, which returns the key's
            // text.
            throw new Exception("UniqueDescriptor<T> ToString Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="conversionType"></param>
        /// <param name="provider"></param>
        /// <returns></returns>
        public Object ToType(Type conversionType, IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToType Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public ushort ToUInt16(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToUInt16 Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public uint ToUInt32(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToUInt32 Not Implemented");
        }

        /// <summary>
        /// IConvertible interface
        /// </summary>
        /// <param name="provider"></param>
        /// <returns></returns>
        public ulong ToUInt64(IFormatProvider provider)
        {
            throw new Exception("UniqueDescriptor<T> ToUInt64 Not Implemented");
        }
    }
}
