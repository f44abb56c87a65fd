using System;
using System.Collections.Specialized;

namespace Common
{
	/// <summary>
	/// This store takes HybridDictionary as a store for the items.
	/// </summary> 
	[Serializable]
	internal class HybridDictStore : IStoreDict
	{
		/// <summary>
		/// The Store.
		/// </summary>
		private HybridDictionary m_StoreItemList;

		/// <summary>
		/// Specifies the type to store.
		/// </summary>
		private Type StoreType;

		/// <summary>
		/// Gets the unique name of this Store.
		/// </summary>
		public string Name
		{
			// The name is only the current item count. The name passed to the constructor is
			// discarded by SetName.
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
		/// Gets/Sets the given Item in the Store.
		/// </summary>
		public object this[object key]
		{
			get
			{
				// A null key yields null here, whereas Get passes null on to HybridDictionary,
				// which throws.
				if (key != null)
					return m_StoreItemList[key];
				else
					return null;
			}
			set
			{
				// The setter replaces an existing entry or adds a new one. A null key throws.
				m_StoreItemList[key] = value;
			}
		}

		/// <summary>
		/// Gets the underlying item list.
		/// </summary>
		protected HybridDictionary StoreItemList
		{
			get { return m_StoreItemList; }
		}

		#region "Constructors"

		/// <summary>
		/// Initializes the new instance of the <see cref="HybridDictStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store</param>
		public HybridDictStore(string name)
		{
			this.SetName(name);
			StoreType = typeof(object);
			m_StoreItemList = new HybridDictionary();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HybridDictStore" /> with the specified unique name and initial capacity.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="HybridDictStore" /> can initially store.</param>
		public HybridDictStore(string name, int capacity)
		{
			this.SetName(name);
			StoreType = typeof(object);
			m_StoreItemList = new HybridDictionary(capacity);
		}

		/// <summary>
		/// Initializes the new instance of the <see cref="HybridDictStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store.</param>
		public HybridDictStore(string name, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new HybridDictionary();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HybridDictStore" /> with the specified unique name and initial capacity with the specific type.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="HybridDictStore" /> can initially store.</param>
		public HybridDictStore(string name, int capacity, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new HybridDictionary(capacity);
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
			// A duplicate key throws ArgumentException. There is no locking, unlike
			// HybridDictSyncStore.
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
		public virtual bool Contains(object key)
		{
			return m_StoreItemList.Contains(key);
		}

		/// <summary>
		/// Removes the given item from the list.
		/// </summary>
		/// <param name="key">The key of the item to remove.</param>
		public virtual void Remove(object key)
		{
			// Removing a missing key does nothing.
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
