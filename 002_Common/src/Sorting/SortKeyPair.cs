/*
 * Pairs an arbitrary key object with a comparable value so that a collection of pairs can be
 * sorted by value while each key travels with it; ordering comes only from CompareTo on the second
 * element.
 */
using System;

namespace Sorting
{
    internal class SortKeyPair : IComparable
    {
        # region Fileds and Properties

        private Object _key;
        public Object GetFirst()
        {
            return this._key;
        }
        private IComparable _value;
        public IComparable GetSecond()
        {
            return this._value;
        }

        /// <summary>
        /// Initializes a new instance of SortKeyPair class.
        /// </summary>
        internal SortKeyPair() { }

        internal SortKeyPair(Object key, IComparable value)
        {
            this._key = key;
            this._value = value;
        }

        #endregion

        # region IComparable Members

        public int CompareTo(object obj)
        {
            SortKeyPair entry;

            // A null argument or any other type fails here and throws, rather than sorting first
            // or last.
            entry = obj as SortKeyPair;
            if (entry == null)
            {
                throw new InvalidCastException("errCastEntry");
            }
            // Keys never affect order; a pair built with the parameterless constructor has a null
            // value and throws NullReferenceException here.
            return this.GetSecond().CompareTo(entry.GetSecond());
        }

        #endregion
    }
}
