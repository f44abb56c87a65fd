/*
 * Wraps an order quantity in a serializable value type that converts implicitly to and from int,
 * so plain integers can be passed where a quantity is expected and read back without a cast.
 * Equality, hashing and the four arithmetic operators all work on the single wrapped int. Display
 * text comes from a format string in the string table, while ToDBString writes only the bare
 * number for the IDBInterface consumer.
 */
using System;

namespace DataTypes
{
    /// <summary>
    /// Specify the quantity of the order.
    /// </summary>
    [Serializable]
    public struct OMSOrderQuantity: IDBInterface
    {
        /// <summary>
        /// Sole state of the struct; a default-constructed instance holds 0, so an unset quantity
        /// compares equal to a quantity of 0.
        /// </summary>
        int nOMSQuantity;

		/// <summary>
		/// Constructor for the OrderQuantity
		/// </summary>
		/// <param name="nOrderquantity">Quantity of the order</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public
        OMSOrderQuantity(int nOrderquantity)
        {
            // Stored as given: zero and negative values are accepted without any check.
            nOMSQuantity = nOrderquantity;
        }

        #region Equality Checking

        /// <summary>
        /// Implicit conversion from int to OrderQuantity
        /// </summary>
        /// <param name="nOrderQuantity">Quantity of the order</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit
        operator OMSOrderQuantity(int nOrderQuantity)
        {
            // Lets an int such as 100 be assigned directly to a quantity; the value is stored
            // unchanged.
            return new OMSOrderQuantity(nOrderQuantity);
        }

        /// <summary>
        /// Implicit conversion from OrderQuantity to int
        /// </summary>
        /// <param name="stOMSOrderQuantity">Quantity of the order</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static implicit
        operator
        int(OMSOrderQuantity stOMSOrderQuantity)
        {
            // Returns the raw count, so a quantity can be used wherever an int is expected.
            return stOMSOrderQuantity.nOMSQuantity;
        }

        /// <summary>
        /// Equals implementation of the type
        /// </summary>
        /// <param name="obj">object instance to compare</param>
        /// <returns>true/false</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool
        Equals(object obj)
        {
            // Only a boxed quantity can match; a boxed int holding the same number still returns
            // false, because the type check fails before any value is compared.
            if (obj == null || !(obj is OMSOrderQuantity))
            {
                return false;
            }

            // Unboxes the argument and compares the wrapped ints, the same test that operator ==
            // uses.
            return (nOMSQuantity == ((OMSOrderQuantity)obj).nOMSQuantity);
        }

        /// <summary>
        /// Hashcode of the quantity
        /// </summary>
        /// <returns>Hashcode of the quantity that represents the instance</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override
        int
        GetHashCode()
        {
            // Equal quantities share the int's hash, which keeps Equals and GetHashCode in step
            // for dictionary and set keys.
            return nOMSQuantity.GetHashCode();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool
        operator ==(OMSOrderQuantity stOMSOrderQty1, OMSOrderQuantity stOMSOrderQty2)
        {
            return (stOMSOrderQty1.nOMSQuantity == stOMSOrderQty2.nOMSQuantity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool operator !=(OMSOrderQuantity stOMSOrderQty1, OMSOrderQuantity stOMSOrderQty2)
        {
            // Defined as the negation of the comparison used by ==, so exactly one of the two
            // operators is true for any pair.
            return !(stOMSOrderQty1.nOMSQuantity == stOMSOrderQty2.nOMSQuantity);
        }

        /// <summary>
        /// Each arithmetic operator unwraps both sides, applies the int operation and wraps the
        /// result in a new quantity, so 5 + 3 yields a quantity of 8.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSOrderQuantity operator +(OMSOrderQuantity stOMSOrderQty1, OMSOrderQuantity stOMSOrderQty2)
        {
            return new OMSOrderQuantity(stOMSOrderQty1.nOMSQuantity + stOMSOrderQty2.nOMSQuantity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSOrderQuantity operator -(OMSOrderQuantity stOMSOrderQty1, OMSOrderQuantity stOMSOrderQty2)
        {
            // No floor at zero is applied, so 3 - 5 yields a quantity of -2.
            return new OMSOrderQuantity(stOMSOrderQty1.nOMSQuantity - stOMSOrderQty2.nOMSQuantity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSOrderQuantity operator *(OMSOrderQuantity stOMSOrderQty1, OMSOrderQuantity stOMSOrderQty2)
        {
            return new OMSOrderQuantity(stOMSOrderQty1.nOMSQuantity * stOMSOrderQty2.nOMSQuantity);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static OMSOrderQuantity operator /(OMSOrderQuantity stOMSOrderQty1, OMSOrderQuantity stOMSOrderQty2)
        {
            // Integer division truncates toward zero, so 7 / 2 gives 3 and -7 / 2 gives -3; a zero
            // divisor throws DivideByZeroException.
            return new OMSOrderQuantity(stOMSOrderQty1.nOMSQuantity / stOMSOrderQty2.nOMSQuantity);
        }

        /// <summary>
        /// ToString of the object
        /// </summary>
        /// <returns>String result</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // The number is formatted through a format string looked up by numeric key in the
            // string table, so the display text depends on that entry, whereas ToDBString returns
            // only the number.
            String sOrderQuantity = string.Format(HiddenStrings.StringTable.GetString(49834), nOMSQuantity);
            return sOrderQuantity;
        }
        #endregion

		#region IDBInterface Members
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string ToDBString()
        {
            // Database form is the bare number with no surrounding text, e.g. 150 becomes "150".
            return nOMSQuantity.ToString();
        }
        #endregion

    }
}
