using System;
using System.Collections;

namespace Common
{
	/// <summary>
	/// This store takes Hashtable as a store for the items.
	/// </summary> 
	[Serializable]
	internal class HashStore : IStoreDict
	{
		/// <summary>
		/// The Store.
		/// </summary>
		private Hashtable m_StoreItemList;

		/// <summary>
		/// Specifies the type to store.
		/// </summary>
		private Type StoreType;

		/// <summary>
		/// Gets the unique name of this Store.
		/// </summary>
		public string Name
		{
			// The name is derived from the current item count and is not stored. SetName does
			// nothing with its argument.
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
				// A null key returns null rather than letting Hashtable throw
				// ArgumentNullException.
				if (key != null)
					return m_StoreItemList[key];
				else
					return null;
			}
			set
			{
				// Setting a key inserts or replaces the item. A null key throws.
				m_StoreItemList[key] = value;
			}
		}

		/// <summary>
		/// Gets the underlying item list.
		/// </summary>
		protected Hashtable StoreItemList
		{
			get { return m_StoreItemList; }
		}

		#region "Constructors"

		/// <summary>
		/// Initializes the new instance of the <see cref="HashStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store</param>
		public HashStore(string name)
		{
			this.SetName(name);
			StoreType = typeof(object);
			m_StoreItemList = new Hashtable();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HashStore" /> with the specified unique name and initial capacity.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="HashStore" /> can initially store.</param>
		public HashStore(string name, int capacity)
		{
			this.SetName(name);
			StoreType = typeof(object);
			m_StoreItemList = new Hashtable(capacity);
		}

		/// <summary>
		/// Initializes the new instance of the <see cref="HashStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store.</param>
		public HashStore(string name, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new Hashtable();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HashStore" /> with the specified unique name and initial capacity with the specific type.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="HashStore" /> can initially store.</param>
		public HashStore(string name, int capacity, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new Hashtable(capacity);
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
			// Unlike the indexer, a null key throws here. A missing key returns null.
			return m_StoreItemList[key];
		}

		/// <summary>
		/// Adds the the given item to the store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="storeItem">The item to add.</param>
		public virtual void Add(object key, object storeItem)
		{
			// Hashtable.Add throws ArgumentException if the key already exists. Use the indexer to
			// replace an entry.
			m_StoreItemList.Add(key, storeItem);
		}

		/// <summary>
		/// Gets the item list.
		/// </summary>
		/// <returns>Array of Items.</returns>
		public virtual object[] GetItemList()
		{
			// StoreType must be a reference type and must accept every stored value. Otherwise the
			// cast or the CopyTo throws. No locking is done, so concurrent writers need outside
			// synchronisation.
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
