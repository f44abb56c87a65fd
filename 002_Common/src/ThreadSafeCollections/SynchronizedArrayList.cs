/*
 * Wraps a non-generic ArrayList so several threads can share it, guarding every access with one
 * reader/writer lock. Read operations (indexing, Get, Count, Contains, IndexOf, BinarySearch,
 * GetItemList) take the reader lock, so many can run at once. Operations that change the list
 * (Add, Insert, Remove, RemoveAt, Clear, TrimToSize, the indexer setter) take the writer lock, so
 * they run alone. Each lock is released in a finally block, so an exception from the inner list
 * still frees it. GetItemList returns snapshot arrays whose element type is set once in the
 * constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;

namespace ThreadSafeCollections
{
    /// ===========================================================================
    /// <summary>
    /// Provides a thread safe list that can be used by multiple engines concurrently
    /// to write and read from.
    /// Heavily based on the ArrayList implementation
    /// </summary>
    /// ===========================================================================
    [Serializable]
    internal class SynchronizedArrayList : IStoreList
    {
        /// <summary>
        /// The wrapped list, touched only while m_RWlock is held.
        /// </summary>
        private ArrayList m_arrayList;
        /// <summary>
        /// Element type of the arrays GetItemList creates; a null type passed to a constructor
        /// falls back to Object.
        /// </summary>
        private Type m_arrayType;
        /// <summary>
        /// A single lock shared by all members; it is created first in each constructor, before the
        /// list exists.
        /// </summary>
        private CustomRWLock m_RWlock;

        /// <summary>
        /// Builds its text from the current item count, so the same instance gives a different Name
        /// (and ToString) as items are added or removed.
        /// </summary>
        public string Name { get { return this.Count().ToString() + Common.Properties.ConstantsEng.List_Item; } }

        private void Init(string name) { }

        //properties
        protected ArrayList InnerArrayList { get { return m_arrayList; } }

        public object this[int i]
        {
            get
            {
                // Out-of-range indexes return null instead of throwing, unlike Get. Count() takes
                // and releases its own reader lock before this getter takes the lock for the read.
                if (i < 0 || i >= this.Count())
                    return null;
                m_RWlock.AcquireReaderLock(-1);
                try
                {
                    return m_arrayList[i];
                }
                finally
                {
                    m_RWlock.ReleaseReaderLock();
                }
            }
            set
            {
                // Unlike the getter, there is no range check here, so a bad index raises
                // ArrayList's ArgumentOutOfRangeException once the writer lock is held; the
                // finally still releases it.
                m_RWlock.AcquireWriterLock(-1);
                try
                {
                    m_arrayList[i] = value;
                }
                finally
                {
                    m_RWlock.ReleaseWriterLock();
                }
            }
        }

        //ctors
        public SynchronizedArrayList(string name)
        {
            m_RWlock = new CustomRWLock();
            this.Init(name);
            m_arrayList = new ArrayList();
            m_arrayType = typeof(System.Object);
        }

        public SynchronizedArrayList(string name, int initialCapacity)
        {
            m_RWlock = new CustomRWLock();
            this.Init(name);
            m_arrayList = new ArrayList(initialCapacity);
            m_arrayType = typeof(System.Object);
        }

        public SynchronizedArrayList(string name, Type type)
        {
            m_RWlock = new CustomRWLock();
            this.Init(name);
            m_arrayList = new ArrayList();
            if (type == null)
                m_arrayType = typeof(System.Object);
            else
                m_arrayType = type;
        }

        public SynchronizedArrayList(string name, int initialCapacity, Type type)
        {
            m_RWlock = new CustomRWLock();
            this.Init(name);
            m_arrayList = new ArrayList(initialCapacity);
            if (type == null)
                m_arrayType = typeof(System.Object);
            else
                m_arrayType = type;
        }

        //methods
        public virtual object Get(int index)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                // A bad index throws from ArrayList; the finally releases the reader lock first.
                return m_arrayList[index];
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public virtual int Add(object value)
        {
            int ret = 0;
            m_RWlock.AcquireWriterLock(-1);
            try
            {
                // ArrayList.Add returns the zero-based index where the value landed, and that
                // index is what this method returns.
                ret = m_arrayList.Add(value);
            }
            finally
            {
                m_RWlock.ReleaseWriterLock();
            }
            return ret;
        }

        public virtual object[] GetItemList()
        {
            m_RWlock.AcquireReaderLock(-1);
            object[] objArray;
            try
            {
                // Creates an array of m_arrayType sized to the current count while under the
                // reader lock, so no writer can change the size between sizing and copying. CopyTo
                // fails if an element cannot be stored in an array of that type.
                objArray = (object[])Array.CreateInstance(m_arrayType, m_arrayList.Count);
                m_arrayList.CopyTo(objArray, 0);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
            return objArray;
        }

        public object[] GetItemList(int count)
        {
            object[] objArray = null;
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                // Here count is how many leading items to skip, not how many to return. With 5
                // items and count 2, len is 3 and items 2 to 4 are copied; with count 5, len is 0
                // and an empty array is returned; with count 6, the exception is thrown.
                int len = m_arrayList.Count - count;
                if (len < 0)
                {
                    throw new IndexOutOfRangeException("Count smaller than available.");
                }

                objArray = (object[])Array.CreateInstance(m_arrayType, len);
                // Skips the copy when there is nothing to copy, so asking for exactly Count items
                // yields an empty array.
                if (len > 0)
                    m_arrayList.CopyTo(count, objArray, 0, len);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
            return objArray;
        }

        public virtual int Count()
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                return m_arrayList.Count;
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public virtual bool Contains(object value)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                // ArrayList.Contains compares items by Equals and scans the whole list.
                return m_arrayList.Contains(value);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public virtual void Remove(object value)
        {
            m_RWlock.AcquireWriterLock(-1);
            try
            {
                // Removes only the first matching item; if none matches, the list is left
                // unchanged.
                m_arrayList.Remove(value);
            }
            finally
            {
                m_RWlock.ReleaseWriterLock();
            }
        }

        public void Clear()
        {
            m_RWlock.AcquireWriterLock(-1);
            try
            {
                m_arrayList.Clear();
            }
            finally
            {
                m_RWlock.ReleaseWriterLock();
            }
        }

        public int BinarySearch(object value)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                // The list must already be sorted by the same ordering for the result to mean
                // anything; a miss returns the bitwise complement of the insertion point, which is
                // a negative number.
                return m_arrayList.BinarySearch(value);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public int BinarySearch(object value, IComparer comparer)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                return m_arrayList.BinarySearch(value, comparer);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public int BinarySearch(int index, int count, object value, IComparer comparer)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                return m_arrayList.BinarySearch(index, count, value, comparer);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public int IndexOf(object value)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                // Returns -1 when the value is not found; the overloads below limit the search to
                // a starting index and an item count.
                return m_arrayList.IndexOf(value);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public int IndexOf(object value, int startIndex)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                return m_arrayList.IndexOf(value, startIndex);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public int IndexOf(object value, int startIndex, int count)
        {
            m_RWlock.AcquireReaderLock(-1);
            try
            {
                return m_arrayList.IndexOf(value, startIndex, count);
            }
            finally
            {
                m_RWlock.ReleaseReaderLock();
            }
        }

        public void Insert(int index, object value)
        {
            m_RWlock.AcquireWriterLock(-1);
            try
            {
                // An index equal to Count appends; anything beyond it makes ArrayList throw.
                m_arrayList.Insert(index, value);
            }
            finally
            {
                m_RWlock.ReleaseWriterLock();
            }
        }

        public void RemoveAt(int index)
        {
            m_RWlock.AcquireWriterLock(-1);
            try
            {
                m_arrayList.RemoveAt(index);
            }
            finally
            {
                m_RWlock.ReleaseWriterLock();
            }
        }

        public void TrimToSize()
        {
            m_RWlock.AcquireWriterLock(-1);
            try
            {
                // Reallocates the inner array to fit the count, which is why it takes the writer
                // lock even though the items do not change.
                m_arrayList.TrimToSize();
            }
            finally
            {
                m_RWlock.ReleaseWriterLock();
            }
        }

        public override string ToString()
        {
            // Gives the item count text from Name, not the list's contents.
            return this.Name;
        }
    }
}
