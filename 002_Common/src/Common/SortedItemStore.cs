using System;

namespace Common
{
    /// <summary>
    /// Wraps an ISortedList built by StoreFactory. Every constructor is internal, so only this
    /// assembly can create instances.
    /// </summary>
    public class SortedItemStore
    {

        #region Member Variables
        ISortedList m_SortedListObj;
        #endregion Member Variables

        #region Properties
        public String Name
        {
            get { return Store.Name; }
        }

        public ISortedList Store
        {
            get { return m_SortedListObj; }
        }

        /// <summary>
        /// An out-of-range index returns null instead of throwing. With 3 items, both -1 and 3 give
        /// null, which can't be told apart from a stored null.
        /// </summary>
        public object this[int index]
        {
            get
            {
                if (index >= 0 && index < Count())
                {
                    return Store[index];
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion Properties

        #region Constructors
        internal SortedItemStore()
        {
        }

        internal SortedItemStore(String name)
        {
            // This form always builds an unsynchronized list with the factory's default capacity
            // and type.
            m_SortedListObj = StoreFactory.CreateBinarySortedList(name, false);
        }

        internal SortedItemStore(String name, bool synchronized, int capacity)
        {
            
            m_SortedListObj = StoreFactory.CreateBinarySortedList(name, synchronized, capacity);
        }

        internal SortedItemStore(String name, bool synchronized, Type type)
        {
            m_SortedListObj = StoreFactory.CreateBinarySortedList(name, synchronized, type);
        }

        internal SortedItemStore(String name, bool synchronized, int capacity, Type type)
        {
            m_SortedListObj = StoreFactory.CreateBinarySortedList(name, synchronized, capacity, type);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Adds an object and its IComparable helper to the store.
        /// The helper object must implement the IComparable interface
        /// for the sorted list to work consistently.
        /// </summary>
        /// <param name="itemHolder">the item together with its comparer</param>
        /// <returns>index of the item</returns>
        public int Add(ItemHolder itemHolder)
        {
            // m_SortedListObj will add itemHolder and position it
            // in the sort order of the items as ordered by the
            // helper class
            return(m_SortedListObj.Add(itemHolder));
        }

        /// <summary>
        /// The item is paired with its key in an ItemHolder, so the list orders by the comparable
        /// key, not by the item. The return value is the item's position in that order.
        /// </summary>
        public int Add(object item, IComparable comparerObject)
        {
            // m_SortedListObj will add itemHolder and position it
            // in the sort order of the items as ordered by the
            // helper class
            ItemHolder itemHolder = new ItemHolder(item, comparerObject);

            return (m_SortedListObj.Add(itemHolder));
        }

        public object[] GetItemList()
        {
            return (m_SortedListObj.GetItemList());
        }

        /// <summary>
        /// This is a method call on the list, not a cached value, so the bounds check in the
        /// indexer uses the live count.
        /// </summary>
        public int Count()
        {
            return(m_SortedListObj.Count());
        }

        #endregion Methods
    }
}
