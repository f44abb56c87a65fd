/*
 * Pairs any object with an IComparable key so that collections of holders sort by key, with the
 * carried item ignored in comparisons.
 */
using System;

namespace Common
{
    public class ItemHolder : IComparable
    {
        private object item;
        private IComparable comparerObject;

        public object Item
        {
            get
            {
                return item;
            }
        }
        public IComparable ComparerObject
        {
            get
            {
                return comparerObject;
            }
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        internal ItemHolder()
        { }

        internal ItemHolder(object item, IComparable comparerObject)
        {
            this.item = item;
            this.comparerObject = comparerObject;
        }

        /// <summary>
        /// Delegates to the key's own CompareTo, so holders with keys 3 and 7 give 3.CompareTo(7),
        /// a negative result. A holder from the default constructor has a null key and throws
        /// NullReferenceException here.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj == null)
                throw new InvalidCastException("Incorrect object to compare");
            if (obj is ItemHolder)
            {
                ItemHolder otherObject = (ItemHolder)obj;
                return ComparerObject.CompareTo(otherObject.ComparerObject);
            }
            throw new InvalidCastException("Incorrect object to compare");
        }
    }
}
