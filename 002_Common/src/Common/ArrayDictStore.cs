using System;
using System.Collections;

namespace Common
{
	/// <summary>
	/// This store takes ArrayList as a store for the items.
	/// </summary>
	internal class ArrayDictStore : IStoreDict
	{
		/// <summary>
		/// TheStore.
		/// </summary>
		private ArrayList m_StoreItemList;

		/// <summary>
		/// Specifies the type to store.
		/// </summary>
		private Type StoreType;

		/// <summary>
		/// Gets the unique name of this Store.
		/// </summary>
		public string Name
		{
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
		/// Gets the underlying item list.
		/// </summary>
		protected ArrayList StoreItemList
		{
			get { return m_StoreItemList; }
		}

		/// <summary>
		/// Gets/Sets the Given Item in the Store.
		/// </summary>
		public object this[object key]
		{
			get
			{
				// Lookup goes through Get, which matches by IArrayItem.KeyEquals rather than by
				// hashing.
				if (key != null)
					return this.Get(key);
				else
					return null;
			}
			set
			{
				// Setting through the indexer uses Add, so an item with a matching key is replaced
				// in place. A null value or one that is not an IArrayItem throws.
				if (value != null)
				{
					if (value is IArrayItem)
						this.Add(key, value);
					else
						throw new InvalidCastException("Type should be IArrayItem");
				}
				else
					throw new NullReferenceException("Null object while adding to the store.");
			}
		}

		//Maintain an ArrayList ,borrow constructors from ArrayList
		#region "Constructors"

		/// <summary>
		/// Initializes a new instance of the <see cref="ArrayDictStore" /> with the specified unique name and initial capacity.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="ArrayDictStore" /> can initially store.</param>
		public ArrayDictStore(string name, int capacity)
		{
			m_StoreItemList = new ArrayList(capacity);
			this.SetName(name);
			StoreType = typeof(object);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ArrayDictStore" /> with the specified unique name and initial capacity.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="ArrayDictStore" /> can initially store.</param>
		public ArrayDictStore(string name, int capacity, Type type)
		{
			m_StoreItemList = new ArrayList(capacity);
			StoreType = type;
		}
		#endregion

		#region "Store Related Implementations"

		/// <summary>
		/// Adds a message to the store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="obj">The message/message to store.</param>
		public void Add(object key, object obj)
		{
			// Only non-null IArrayItem values may be stored, because Get and Remove cast every
			// element to IArrayItem.
			if (obj == null) throw new NullReferenceException("Cannot add null object to the store.");
			if (!(obj is IArrayItem)) throw new InvalidCastException("obj parameter should be of IArrayItem type.");
			IArrayItem temp;
			bool bFound = false;
			// This is a linear scan. KeyEquals returning 0 means a match, and only the first match
			// is replaced, so insertion order is kept.
			for (int i = 0; i < m_StoreItemList.Count; i++)
			{
				temp = (IArrayItem)m_StoreItemList[i];
				if (temp.KeyEquals(key) == 0)
				{
					bFound = true;
					m_StoreItemList[i] = obj;
					break;
				}
			}
			if (!bFound)
				m_StoreItemList.Add(obj);
		}

		/// <summary>
		/// Gets the item stored under the given key.
		/// </summary>
		/// <param name="key">The key of the item.</param>
		/// <returns>The item stored under the key.</returns>
		public object Get(object key)
		{
			IArrayItem temp;
			for (int i = 0; i < m_StoreItemList.Count; i++)
			{
				temp = (IArrayItem)m_StoreItemList[i];
				if (temp.KeyEquals(key) == 0)
					return temp;
			}
			return null;
		}

		/// <summary>
		/// Gets the item list.
		/// </summary>
		/// <returns>Array of Items.</returns>
		public object[] GetItemList()
		{
			// ToArray creates an array of StoreType, which must be a reference type that accepts
			// every item or the cast throws.
			object[] returnValue = (object[])m_StoreItemList.ToArray(this.StoreType);
			return returnValue;
		}

		/// <summary>
		/// Gets the number of items the Store contains.
		/// </summary>
		/// <returns>Count of the Items in the store.</returns>
		public int Count()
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
			// The key counts as present whenever some item's KeyEquals returns 0.
			return this.Get(key) != null;
		}

		/// <summary>
		/// Removes the given item from the list.
		/// </summary>
		/// <param name="key">The key of the item to remove.</param>
		public void Remove(object key)
		{
			IArrayItem temp;
			for (int i = 0; i < m_StoreItemList.Count; i++)
			{
				temp = (IArrayItem)m_StoreItemList[i];
				if (temp.KeyEquals(key) == 0)
				{
					// Only the first matching item is removed, and later items shift down by one.
					// A key with no match leaves the list unchanged.
					m_StoreItemList.RemoveAt(i);
					break;
				}
			}
		}
		#endregion Store Related Implementations

		#region "Overrided Members"

		/// <summary>
		/// Clears the store items.
		/// </summary>
		public void Clear()
		{
			this.m_StoreItemList.Clear();
		}
		#endregion "Overrided Members"
	}
}
