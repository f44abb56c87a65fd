using System;
using System.Collections.Specialized;
using System.Threading;

namespace Common
{
	/// <summary>
	/// This store takes HybridDictionary as a store for the items.
	/// It uses a reader/writer lock for making it thread-safe.
	/// </summary>
	[Serializable]
	internal class HybridDictSyncStore : IStoreDict
	{
		/// <summary>
		/// TheStore.
		/// </summary>
		private HybridDictionary m_StoreItemList;

		/// <summary>
		/// Specifies the type to store.
		/// </summary>
		private Type StoreType;

		/// <summary>
		/// To implement thy atomic read or atomic write.
		/// </summary>
		private CustomRWLock rwlStore;

		/// <summary>
		/// Gets the unique name of this Store.
		/// </summary>
		public string Name
		{
			// The name is built from the live count on every read, so it takes the reader lock
			// through Count() and changes as items are added or removed.
			get { return this.Count() + " items"; }
		}

		private void SetName(string name)
		{
		}

		public object[] ItemList
		{
			get { return this.GetItemList(); }
		}

		/// <summary>
		/// Gets/Sets the location the list for given location.
		/// </summary>
		public object this[object key]
		{
			// A null key returns null here instead of reaching the HybridDictionary, which rejects
			// null keys.
			get
			{
				if (key != null)
				{
					this.rwlStore.AcquireReaderLock(Timeout.Infinite);
					try
					{
						return m_StoreItemList[key];
					}
					finally
					{
						rwlStore.ReleaseReaderLock();
					}
				}
				else
					return null;
			}
			// This overwrites or inserts without a duplicate check, unlike Add. A null key still
			// reaches HybridDictionary, which throws ArgumentNullException.
			set
			{
				// The writer lock is released in the finally block, so a throwing assignment never
				// leaves the store locked.
				this.rwlStore.AcquireWriterLock(Timeout.Infinite);
				try
				{
					m_StoreItemList[key] = value;
				}
				finally
				{
					rwlStore.ReleaseWriterLock();
				}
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
		/// Initializes the new instance of the <see cref="HybridDictSyncStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store</param>
		public HybridDictSyncStore(string name)
		{
			this.SetName(name);
			m_StoreItemList = new HybridDictionary();
			StoreType = typeof(object);
			rwlStore = new CustomRWLock();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HybridDictSyncStore" /> with the specified unique name and initial capacity.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="HybridDictSyncStore" /> can initially store.</param>
		public HybridDictSyncStore(string name, int capacity)
		{
			this.SetName(name);
			m_StoreItemList = new HybridDictionary(capacity);
			StoreType = typeof(object);
			rwlStore = new CustomRWLock();
		}

		/// <summary>
		/// Initializes the new instance of the <see cref="HybridDictSyncStore" /> with the given name.
		/// </summary>
		/// <param name="name">The name of the store.</param>
		public HybridDictSyncStore(string name, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			SetName(name);
			m_StoreItemList = new HybridDictionary();
			rwlStore = new CustomRWLock();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HybridDictSyncStore" /> with the specified unique name and initial capacity with the specific type.
		/// </summary>
		/// <param name="name">The unique name of the store.</param>
		/// <param name="capacity">The approximate number of elements that the <see cref="HybridDictSyncStore" /> can initially store.</param>
		public HybridDictSyncStore(string name, int capacity, Type type)
		{
			if (type == null)
				StoreType = typeof(object);
			else
				StoreType = type;
			this.SetName(name);
			m_StoreItemList = new HybridDictionary(capacity);
			rwlStore = new CustomRWLock();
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
			// Unlike the indexer, a null key is passed straight to the dictionary here and throws.
			rwlStore.AcquireReaderLock(Timeout.Infinite);
			try
			{
				return m_StoreItemList[key];
			}
			finally
			{
				rwlStore.ReleaseReaderLock();
			}
		}

		/// <summary>
		/// Adds a message to the store.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <param name="storeItem">The message/message to store.</param>
		public virtual void Add(object key, object storeItem)
		{
			// HybridDictionary.Add throws ArgumentException on a duplicate key. The lock is still
			// released because of the finally block.
			rwlStore.AcquireWriterLock(Timeout.Infinite);
			try
			{
				m_StoreItemList.Add(key, storeItem);
			}
			finally
			{
				rwlStore.ReleaseWriterLock();
			}			
		}

		/// <summary>
		/// Gets the item list.
		/// </summary>
		/// <returns>Array of Items.</returns>
		public virtual object[] GetItemList()
		{
			// The count and the copy are taken under one reader lock, so the array size always
			// matches the values copied.
			rwlStore.AcquireReaderLock(Timeout.Infinite);
			object[] returnValue;
			try
			{
				// StoreType must be a reference type for the cast to object[] to succeed, and
				// every stored value must be assignable to it or CopyTo throws.
				returnValue = (object[])Array.CreateInstance(StoreType, m_StoreItemList.Count);
				m_StoreItemList.Values.CopyTo(returnValue, 0);
			}
			finally
			{
				rwlStore.ReleaseReaderLock();
			}
			return returnValue;
		}

		/// <summary>
		/// Gets the number of items the Store contains.
		/// </summary>
		/// <returns>Count of the Items in the store.</returns>
		public virtual int Count()
		{
			this.rwlStore.AcquireReaderLock(Timeout.Infinite);
			try
			{
				return m_StoreItemList.Count;
			}
			finally
			{
				this.rwlStore.ReleaseReaderLock();
			}
		}

		/// <summary>
		/// Checks if the given item is present in the store.
		/// </summary>
		/// <param name="key">Name of the Item to check .</param>
		/// <returns>True if the Item is present; otherwise false.</returns>
		public virtual bool Contains(object key)
		{
			rwlStore.AcquireReaderLock(Timeout.Infinite);
			try
			{
				return m_StoreItemList.Contains(key);
			}
			finally
			{
				rwlStore.ReleaseReaderLock();
			}
		}

		/// <summary>
		/// Removes the given item from the list.
		/// </summary>
		/// <param name="key">The key of the item to remove.</param>
		public virtual void Remove(object key)
		{
			// Removing a key that is not present leaves the store unchanged and does not throw.
			this.rwlStore.AcquireWriterLock(Timeout.Infinite);
			try
			{
				m_StoreItemList.Remove(key);
			}
			finally
			{
				this.rwlStore.ReleaseWriterLock();
			}
		}
		#endregion Store Related Implementations

		#region "Overrided Members"

		/// <summary>
		/// Clears the store items.
		/// </summary>
		public void Clear()
		{
			this.rwlStore.AcquireWriterLock(Timeout.Infinite);
			try
			{
				m_StoreItemList.Clear();
			}
			finally
			{
				this.rwlStore.ReleaseWriterLock();
			}
		}

		public override string ToString()
		{
			return this.Name;
		}
		#endregion "Overrided Members"
	}
}
