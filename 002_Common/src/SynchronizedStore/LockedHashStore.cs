/*
 * Keeps key-value pairs in a Hashtable guarded by a reader-writer lock, with a fixed-size array
 * that caches pairs read before. Get looks in that cache first, falls back to the table, and
 * caches any non-null value it finds there. The indexer setter, Remove and Clear change the table
 * under the writer lock and then empty the cache. GetNext fills cache slots in rotation, so once
 * the cache is full the slot after the last one written is overwritten. Count, the item list and
 * the Name text read the table under the reader lock.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Common;
using ObjectPairs;


namespace SynchronizedStore
{
	// Summary:
	//     Provides methods and properties used to manipulate an instance of the System.Collections.Hashtable class.
	//     Reads are taken under a reader lock, changes under a writer lock.
	[Serializable]
	internal class LockedHashStore : IStoreDict
	{
		private Hashtable _hash;
		private Type _valueType;

		private CustomRWLock _lock;


		/// <summary>
		/// Cache slots holding ObjectPair entries; its length is fixed by the count given to the
		/// constructor.
		/// </summary>
		private object[] keyarray;


		private int count;
		/// <summary>
		/// Last cache slot written; -1 means none, so the next slot handed out is 0.
		/// </summary>
		private int index;

		public LockedHashStore(string name, Type _type, int _count)
		{
			index = -1;
			if (_type == null)
			{
				_valueType = typeof(object);
			}
			else
			{
				_valueType = _type;
			}
			this.Init(name);
			_hash = new Hashtable();
			count = _count;
			keyarray = new object[count];
			_lock = new CustomRWLock();
		}

		/// <summary>
		/// Empties the key cache and restarts its rotation, so a changed or removed key is read
		/// from the table again.
		/// </summary>
		private void ResetCache()
		{
			keyarray = new object[count];
			index = -1;
		}

		private int GetNext()
		{
			// Wraps to 0 past the end; with a count of 3 the slots go 0, 1, 2, 0, and so on.
			index++;
			if (index >= count || index < 0)
			{
				index = 0;
			}
			return index;
		}

		private void ReleaseStoreRef()
		{

		}

		private void Add_To_KeyListList(object key, object val)
		{

			try
			{
				ObjectPair entry = null;
				int i;
				// Stops at the first empty slot, because slots fill from 0 upward after a reset
				// and leave no gaps.
				for (i = 0; i < keyarray.Length; i++)
				{
					entry = keyarray[i] as ObjectPair;
					if (entry is null)
					{
						int ind = GetNext();
						keyarray[ind] = (ObjectPair)ObjectPair.Create(key, val);
						return;
					}
					else
					{
						if (entry.Equals(key))
						{
							return;
						}
					}
				}

				// No empty slot and no match means the cache is full, so the next slot in rotation
				// is overwritten.
				int newIndex = GetNext();
				keyarray[newIndex] = (ObjectPair)ObjectPair.Create(key, val);
			}
			catch (Exception exp)
			{
				Console.WriteLine(exp.Message);
			}
		}
		private object Get_From_KeyList(object key)
		{
			for (int i = 0; i < keyarray.Length; i++)
			{
				ObjectPair entry = keyarray[i] as ObjectPair;
				if (entry is null)
				{
					// Slots fill in order, so an empty slot means no later slot holds an entry.
					return null;
				}
				else
				{
					if (entry.Equals(key))
					{
						return entry.Second;
					}
				}
			}

			return null;
		}


		public  string Name
		{
			get
			{
				// Five stored items give the text "5related".
				return this.Count().ToString() + "related";
			}
		}
		private void Init(string name)
		{
		}
		public object[] ItemList
		{
			get
			{
				return this.GetItemList();
			}
		}
		public object this[object _key] 
		{
			set
			{
				_lock.AcquireWriterLock(-1);

				try
				{
					_hash[_key] = value;
					// Drops any cached copy of the old value, so Get reads the new one from the
					// table.
					ResetCache();
				}
				finally
				{
					_lock.ReleaseWriterLock();
				}
			}
			get
			{
				// Returns null for a null key without taking the lock, since Hashtable does not
				// accept a null key.
				if (_key == null)
				{
					return null;
				}
				{
					_lock.AcquireReaderLock(-1);
					object obj;
					try
					{

						obj = _hash[_key];
					}
					finally
					{
						_lock.ReleaseReaderLock();
					}
					return obj;
				}
			}
		}

		protected Hashtable GetEntryTable()
		{
			return _hash;
		}

		public virtual object Get(object _key)
		{

			object val;
			{
				_lock.AcquireReaderLock(-1);

				try
				{
					val = Get_From_KeyList(_key);
					// A null from the cache is a miss, so the table is read instead; null values
					// are never cached.
					if (val is null)
					{
						val = _hash[_key];
						if (val is null == false)
						{
							Add_To_KeyListList(_key, val);
						}
					}
				}
				finally
				{
					_lock.ReleaseReaderLock();
				}
			}
			return val;

		}


		/// <summary>
		///     add
		/// </summary>
		public virtual   void Add(object _key, object _value)
		{
			{
				_lock.AcquireWriterLock(-1);

				try
				{
					// Hashtable.Add throws on a duplicate key, and the finally block still
					// releases the lock.
					this._hash.Add(_key, _value);
				}
				finally
				{
					_lock.ReleaseWriterLock();
				}
			}
		}


		/// <summary>
		///     get 
		/// </summary>
		public virtual   object[] GetItemList()
		{
			{
				_lock.AcquireReaderLock(-1);

				object[] array;
				try
				{
					// Sized to the current item count and typed by the value type, so every stored
					// value must be assignable to that type for CopyTo to succeed.
					array = (object[])Array.CreateInstance(_valueType, this._hash.Count);
					this._hash.Values.CopyTo(array, 0);
				}
				finally
				{
					_lock.ReleaseReaderLock();
				}
				return array;
			}
		}


		/// <summary>
		///     get count
		/// </summary>
		public virtual   int Count()
		{
			{
				_lock.AcquireReaderLock(-1);

				int itemCount;
				try
				{
					itemCount = Hashtable.Synchronized(_hash).Count;
				}
				finally
				{
					_lock.ReleaseReaderLock();
				}
				return itemCount;
			}
		}


		/// <summary>
		///     judge this key is contained in hash
		///     bool
		/// </summary>
		public virtual   bool Contains(object _key)
		{
			{
				_lock.AcquireReaderLock(-1);

				bool flag;
				try
				{
					flag = this._hash.Contains(_key);
				}
				finally
				{
					_lock.ReleaseReaderLock();
				}
				return flag;
			}
		}


		/// <summary>
		///     remove the key
		/// </summary>
		public virtual   void Remove(object _key)
		{
			{
				_lock.AcquireWriterLock(-1);

				try
				{
					this._hash.Remove(_key);
					ResetCache();
				}
				finally
				{
					_lock.ReleaseWriterLock();
				}
			}
		}


		/// <summary>
		///     clear key and value in hash
		/// </summary>
		public void Clear()
		{
			{
				_lock.AcquireWriterLock(-1);

				try
				{
					this._hash.Clear();
					ResetCache();
				}
				finally
				{
					_lock.ReleaseWriterLock();
				}
			}
		}


		/// <returns>string</returns>
		public override string ToString()
		{
			return this.Name;
		}



	}
}
