/*
 * Declares an empty TestClass and CustomListDictionary, a ListDictionary whose Items property
 * returns its values as a new array.
 */
using System;
using System.Collections.Specialized;
namespace Common
{
    #region TestClassesNotUsed

    public class TestClass
    {
        // public
        public TestClass()
        {

        }
    }

    public class CustomListDictionary : ListDictionary
    {
        // public
        public object[] Items
        {
            get
            {
                object[] items;
                // Sized to Count so CopyTo fills it exactly; an empty dictionary gives an empty
                // array.
                items = new object[this.Count];
                this.Values.CopyTo(items, 0);
                return items;
            }
        }

        // public
        public CustomListDictionary()
        {
        }
    }
    #endregion
}
