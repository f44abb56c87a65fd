/*
 * Orders two objects by casting both to IComparable and using the first one's CompareTo, so input
 * that is not comparable throws InvalidCastException.
 */
namespace Common {
    using System;
    
    public class SortedListComparer : System.Collections.IComparer {
        public int Compare(object x, object y) {
            System.IComparable c1 = ((System.IComparable)(x));
            System.IComparable c2 = ((System.IComparable)(y));
            return c1.CompareTo(c2);
        }
    }
}
