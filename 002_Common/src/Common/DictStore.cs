using System;
using System.Collections.Specialized;

namespace Common
{
    /// <summary>
    /// This store takes ListDictionary as a store for the items.
    /// </summary>
    internal class DictStore : IStoreDict
    {
        /// <summary>
        /// TheStore.
        /// </summary>
        private ListDictionary m_StoreItemList;
        
        /// <summary>
        /// Specifies the type to store.
        /// </summary>
        private Type StoreType;

        /// <summary>
        /// Gets the unique name of this Store.
        /// </summary>
        public string Name
        {
            // The name is derived from the count. ListDictionary counts its entries by walking its
            // nodes.
            get { return this.Count() + " items"; }
        }

        /// <summary>
        /// Sets the unique name of this Store.
        /// </summary>
        /// <param name="name">Name of this Store.</param>
        private void SetName(string name)
        {
        }

        public object[] ItemList
        {
            get { return this.GetItemList(); }
        }

        /// <summary>
        /// Gets/Sets the Given Item in the Store.
        /// </summary>
        public object this[object key]
        {
            get
            {
                // A null key returns null instead of reaching ListDictionary, which throws on null
                // keys.
                if (key != null)
                    return m_StoreItemList[key];
                else
                    return null;
            }
            set
            {
                // The setter replaces or inserts. Every lookup is a linear scan of the
                // ListDictionary nodes.
                m_StoreItemList[key] = value;
            }
        }

        /// <summary>
        /// Gets the underlying item list.
        /// </summary>
        protected ListDictionary StoreItemList
        {
            get { return m_StoreItemList; }
        }

        #region "Constructors"

        /// <summary>
        /// Initializes the new instance of the <see cref="DictStore" /> with the given name.
        /// </summary>
        /// <param name="name">The name of the store</param>
        public DictStore(string name)
        {
            this.SetName(name);
            m_StoreItemList = new ListDictionary();
            StoreType = typeof(object);
        }

        /// <summary>
        /// Initializes the new instance of the <see cref="DictStore" /> with the given name.
        /// </summary>
        /// <param name="name">The name of the store.</param>
        public DictStore(string name, Type type)
        {
            if (type == null)
                StoreType = typeof(object);
            else
                StoreType = type;
            this.SetName(name);
            m_StoreItemList = new ListDictionary();
        }

        #endregion

        #region "Store Related Implementations"

        /// <summary>
        /// Gets the item stored under the given key.
        /// </summary>
        /// <param name="key">The key of the item.</param>
        /// <returns>The item stored under the key.</returns>
        public virtual object Get(object key)
        {
            return m_StoreItemList[key];
        }

        /// <summary>
        /// Adds the the given item to the store.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="storeItem">The item to add.</param>
        public virtual void Add(object key, object storeItem)
        {
            // ListDictionary.Add scans all entries and throws ArgumentException on a duplicate
            // key.
            m_StoreItemList.Add(key, storeItem);
        }

        /// <summary>
        /// Gets the item list.
        /// </summary>
        /// <returns>Array of Items.</returns>
        public virtual object[] GetItemList()
        {
            // StoreType must be a reference type that accepts every value, or the cast or the
            // CopyTo throws.
            object[] returnValue = (object[])Array.CreateInstance(StoreType, m_StoreItemList.Count);
            m_StoreItemList.Values.CopyTo(returnValue, 0);
            return returnValue;
        }

        /// <summary>
        /// Gets the number of items the Store contains.
        /// </summary>
        /// <returns>Count of the Items in the store.</returns>
        public virtual int Count()
        {
            return m_StoreItemList.Count;
        }

        /// <summary>
        /// Checks if the given item is present in the store.
        /// </summary>
        /// <param name="key">Name of the Item to check .</param>
        /// <returns>True if the Item is present; otherwise false.</returns>
        public bool Contains(object key)
        {
            // Unlike Get and Count, this member is not virtual, so subclasses cannot override it.
            return m_StoreItemList.Contains(key);
        }

        /// <summary>
        /// Removes the given item from the list.
        /// </summary>
        /// <param name="key">The key of the item to remove.</param>
        public void Remove(object key)
        {
            m_StoreItemList.Remove(key);
        }
        #endregion Store Related Implementations

        #region "Overrided Members"

        /// <summary>
        /// Clears the store items.
        /// </summary>
        public void Clear()
        {
            m_StoreItemList.Clear();
        }

        public override string ToString()
        {
            return this.Name;
        }
        #endregion "Overrided Members"
    }
}
