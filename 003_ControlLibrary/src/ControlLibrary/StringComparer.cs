namespace ControlLibrary
{
    using System;
    using System.Collections;

    /// <summary>
    /// Orders items by their text, so items of any type sort as they are displayed. A null item
    /// sorts as an empty text.
    /// </summary>
    public class StringComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return string.Compare(Convert.ToString(x), Convert.ToString(y));
        }
    }
}
