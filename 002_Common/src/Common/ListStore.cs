using System;
using System.Collections;

namespace Common
{
	/// <summary>
	/// This store takes ArrayList as a store for the items.
	/// </summary> 
	[Serializable]
	internal class ListStore : IStoreList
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

		/// <summary>
		/// Gets the underlying item list.
		/// </summary>
		protected ArrayList StoreItemList
		{
			get { return m_StoreItemList; }
		}

		/// <summary>
		/// Gets/Sets the location the list for given location.
		/// </summary>
		public object this[int index]
		{
			get
			{
				// Out-of-range reads return null. Writes through the setter still throw
				// ArgumentOutOfRangeException.
				if (index >= 0 && index < this.Count())
					return m_StoreItemList[index];
				else
					return null;
			}
			set
			{
				m_StoreItemList[index] = value;
			}
		}

		//Maintain an ArrayList ,borrow constructors from ArrayList
		#region"Constructors"
		/// <summary>
		/// Initializes the new instance of the <see cref="ListStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store</param>
		public ListStore(string name)
		{
			this.SetName(name);
			m_StoreItemList = new ArrayList();
			StoreType = typeof(object);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ListStore" /> with the specified unique name and initial capacity.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="ListStore" /> can initially store.</param>
		public ListStore(string name, int capacity)
		{
			this.SetName(name);
			m_StoreItemList = new ArrayList(capacity);
			StoreType = typeof(object);
		}

		/// <summary>
		/// Initializes the new instance of the <see cref="ListStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store.</param>
		public ListStore(string name, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new ArrayList();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ListStore" /> with the specified unique name and initial capacity with the specific type.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="ListStore" /> can initially store.</param>
		public ListStore(string name, int capacity, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new ArrayList(capacity);
		}
		#endregion

		#region "Store Related Implementations"

		/// <summary>
		/// Gets the item at the given position.
		/// </summary>
		/// <param name="pos">The position of the item.</param>
		/// <returns>The item at the position.</returns>
		public virtual object Get(int pos)
		{
			return m_StoreItemList[pos];
		}

		/// <summary>
		/// Adds the the given item to the store.
		/// </summary>
		/// <param name="storeItem">The item to add.</param>
		public virtual int Add(object storeItem)
		{
			// Returns the index at which the item was placed, which is always the old count.
			return m_StoreItemList.Add(storeItem);
		}

		/// <summary>
		/// Gets the item list.
		/// </summary>
		/// <returns>Array of Items.</returns>
		public virtual object[] GetItemList()
		{
			// StoreType must be a reference type that accepts every stored item, or the cast or
			// the CopyTo throws.
			object[] returnValue = (object[])Array.CreateInstance(StoreType, m_StoreItemList.Count);
			m_StoreItemList.CopyTo(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Gets the item list skipping first n items.
		/// </summary>
		/// <returns>Array of Items.</returns>
		public object[] GetItemList(int startPosition)
		{
			object[] retValue;
			int size = 0;
			// For example, with 5 items and startPosition 2, size is 3, so items 2..4 are
			// returned. A startPosition equal to the count gives an empty array.
			size = m_StoreItemList.Count - startPosition;
			// Only positions past the end are caught here. A negative startPosition makes size
			// larger than the count, and CopyTo then throws ArgumentOutOfRangeException.
			if (size < 0) throw new IndexOutOfRangeException("startPosition higher or equal to the item counts.");
			retValue = (object[])Array.CreateInstance(StoreType, size);
			// The copy is skipped when size is 0, so an empty result needs no valid source index.
			if (size > 0)
			{
				m_StoreItemList.CopyTo(startPosition, retValue, 0, retValue.Length);
			}
			return retValue;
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
		/// <param name="storeItem">The Item to check .</param>
		/// <returns>True if the Item is present; otherwise false.</returns>
		public virtual bool Contains(object storeItem)
		{
			// Contains matches by Equals over the whole list, which is linear in the item count.
			return m_StoreItemList.Contains(storeItem);
		}

		/// <summary>
		/// Removes the given item from the list.
		/// </summary>
		/// <param name="storeItem">The item to remove.</param>
		public virtual void Remove(object storeItem)
		{
			// Only the first equal item is removed. An absent item is ignored.
			m_StoreItemList.Remove(storeItem);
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

		/// <summary>
		/// Look for the specific item in the list based on the IComparer
		/// object.
		/// </summary>
		/// <param name="value">The item to search for.</param>
		/// <returns>The index of the item.</returns>
		public int BinarySearch(object value)
		{
			// The list must already be sorted by the same ordering. Otherwise the result is
			// undefined. A miss returns the bitwise complement of the insertion point, which is
			// negative.
			return m_StoreItemList.BinarySearch(value);
		}

		/// <summary>
		/// Look for the specific item in the list based on the IComparer
		/// object.
		/// </summary>
		/// <param name="value">The item to search for.</param>
		/// <param name="comparer">An IComparer implementation that provide
		/// information about understanding the topology of the list and how
		/// to properly compare two values.</param>
		/// <returns>The index of the item.</returns>
		public int BinarySearch(object value, IComparer comparer)
		{
			// The list must be sorted by this same comparer for the result to mean anything.
			return m_StoreItemList.BinarySearch(value, comparer);
		}

		/// <summary>
		/// Look for the specific item in the specific range based on the IComparer
		/// object.
		/// </summary>
		/// <param name="index">The start index for searching.</param>
		/// <param name="count">The number of items to be included in the search.</param>
		/// <param name="value">The item to search for.</param>
		/// <param name="comparer">An IComparer implementation that provide 
		/// information about understanding the topology of the list and how
		/// to properly compare two values.</param>
		/// <returns>The index of the item.</returns>
		public int BinarySearch(int index, int count, object value, IComparer comparer)
		{
			// The range index..index+count-1 must lie inside the list and be sorted by the
			// comparer.
			return m_StoreItemList.BinarySearch(index, count, value, comparer);
		}

		/// <summary>
		/// Look for the specific item in the list based on the value
		/// object.
		/// </summary>
		/// <param name="value">The item to search for.</param>
		/// <returns>The index of the item.</returns>
		public int IndexOf(object value)
		{
			return m_StoreItemList.IndexOf(value);
		}

		/// <summary>
		/// Look for the specific item in the specific range based on the value
		/// object.
		/// </summary>
		/// <param name="value">The item to search for.</param>
		/// <param name="startIndex">The start index for searching.</param>
		/// <returns>The index of the item.</returns>
		public int IndexOf(object value, int startIndex)
		{
			return m_StoreItemList.IndexOf(value, startIndex);
		}

		/// <summary>
		/// Look for the specific item in the specific range based on the value
		/// object.
		/// </summary>
		/// <param name="value">The item to search for.</param>
		/// <param name="startIndex">The start index for searching.</param>
		/// <param name="count">The number of items to be included in the search.</param>
		/// <returns>The index of the item.</returns>
		public int IndexOf(object value, int startIndex, int count)
		{
			return m_StoreItemList.IndexOf(value, startIndex, count);
		}

		/// <summary>
		/// Inserts the given item in the given position.
		/// </summary>
		/// <param name="index">The index to insert the item in.</param>
		/// <param name="value">The item to insert.</param>
		public void Insert(int index, object value)
		{
			// Inserting shifts later items up by one. An index equal to the count appends.
			m_StoreItemList.Insert(index, value);
		}

		/// <summary>
		/// Removes the item from the given index.
		/// </summary>
		/// <param name="index">The index to remove the item from.</param>
		public void RemoveAt(int index)
		{
			m_StoreItemList.RemoveAt(index);
		}

		/// <summary>
		/// Trims and resizes the store appropirately.
		/// </summary>
		public void TrimToSize()
		{
			m_StoreItemList.TrimToSize();
		}

		public override string ToString()
		{
			return this.Name;
		}
		#endregion "Overrided Members"
	}
}
