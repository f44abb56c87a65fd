/*
 * Wraps a non-generic Hashtable in a reader/writer lock so that threads can share one key/value
 * store. Each public operation takes rwLock in read mode for lookups, counts and snapshots, or in
 * write mode for changes. It then calls one of the small static helpers at the bottom, which cast
 * the object-typed fields back to Hashtable or CustomRWLock, and releases the lock in a finally
 * block. The constructors set table, itemType and rwLock, and the members below share them.
 * itemType decides the element type of arrays built by GetItemList.
 */
namespace Storage5
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Common;

    [Serializable]
    internal partial class LockedStore : IStoreDict
    {
        /// <summary>
        /// Held as object and cast to Hashtable at each use. Entries follow Hashtable rules: a null
        /// key throws ArgumentNullException, and Add throws on a duplicate key.
        /// </summary>
        private object table;
        /// <summary>
        /// Element type of arrays returned by GetItemList. The constructors fall back to object
        /// when no type or a null type is given, so it is never null after construction.
        /// </summary>
        private Type itemType;
        /// <summary>
        /// Guards the accesses to table made through the public members. Each acquire is paired
        /// with a release in a finally block, so an exception from the Hashtable does not leave the
        /// lock held.
        /// </summary>
        private object rwLock;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Built from the current entry count followed by a string from HiddenStrings; for
                // a store with 3 entries the result starts with "3". Count takes the read lock, so
                // reading Name locks briefly.
                return (string)Concat(CountOf(this).ToString(), HiddenStrings.StringTable.GetString(16));
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitName(string name)
        {

        }
        public object[] ItemList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Delegates to GetItemList, so each read returns a fresh array snapshot rather
                // than a live view of the table.
                return (object[])GetItemListOf(this);
            }
        }
        /// <summary>
        /// Array access
        /// </summary>
        public object this[object key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null key returns null before any locking, which keeps Hashtable from throwing
                // ArgumentNullException. A missing key also yields null, because the Hashtable
                // indexer returns null for it.
                if (key == null)
                {
                    return null;
                }
                EnterReadLock(this.rwLock, Timeout.Infinite);
                object o;
                try
                {
                    o = GetValue(this.table, key);
                }
                finally
                {
                    ExitReadLock(this.rwLock);
                }
                return o;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Unlike the getter, there is no null check here, so a null key reaches Hashtable
                // and throws. Setting an existing key overwrites its value, whereas Add rejects
                // duplicates.
                EnterWriteLock(this.rwLock, Timeout.Infinite);
                try
                {
                    SetValue(this.table, key, value);
                }
                finally
                {
                    ExitWriteLock(this.rwLock);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SpecialName]
        protected Hashtable InnerTable()
        {
            // Hands out the underlying Hashtable itself; operations made through this reference
            // are not guarded by rwLock.
            return (Hashtable)this.table;
        }
        /// <summary>
        /// Constructs an empty dictionary.
        /// </summary>
        /// <param name="name"> The dictionary name.  </param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LockedStore(string name)
        {
            this.InitName(name);
            this.table = new Hashtable();
            this.itemType = ToType(typeof(object).TypeHandle);
            this.rwLock = new CustomRWLock();
        }
        /// <summary>
        /// Constructs a dictionary with a specific initial capacity.
        /// </summary>
        /// <param name="name">The dictionary name</param>
        /// <param name="capacity"> The initial number of elements that the dictionary can contain.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LockedStore(string name, int capacity)
        {
            this.InitName(name);
            this.table = new Hashtable(capacity);
            this.itemType = ToType(typeof(object).TypeHandle);
            this.rwLock = new CustomRWLock();
        }
        /// <summary>
        /// Constructs an empty dictionary specifying the item type.
        /// </summary>
        /// <param name="name">The dictionary name.</param>
        /// <param name="keyType">The element type of the item list.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LockedStore(string name, Type keyType)
        {
            // A null type falls back to object, matching the constructors without a type. The
            // parameter sets the array element type used by GetItemList, not a type for keys.
            if (!TypesEqual(keyType, null))
            {
                this.itemType = keyType;
            }
            else
            {
                this.itemType = ToType(typeof(object).TypeHandle);
            }
            this.InitName(name);
            this.table = new Hashtable();
            this.rwLock = new CustomRWLock();
        }
        /// <summary>
        /// Constructs a dictionary specifying the initial capacity and the item type.
        /// </summary>
        /// <param name="name">The dictionary name.</param>
        /// <param name="capacity"> The initial capacity of dictionary.</param>
        /// <param name="keyType">The element type of the item list.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LockedStore(string name, int capacity, Type keyType)
        {
            // Same null fallback as the constructor above. capacity goes straight to Hashtable,
            // which throws ArgumentOutOfRangeException when it is negative.
            if (!TypesEqual(keyType, null))
            {
                this.itemType = keyType;
            }
            else
            {
                this.itemType = ToType(typeof(object).TypeHandle);
            }
            this.InitName(name);
            this.table = new Hashtable(capacity);
            this.rwLock = new CustomRWLock();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object Get(object e)
        {
            EnterReadLock(this.rwLock, Timeout.Infinite);
            try
            {
                // A null key throws here, unlike in the indexer getter, and the finally block
                // still releases the read lock.
                return GetValue(this.table, e);
            }
            finally
            {
                ExitReadLock(this.rwLock);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Add(object e, object o)
        {
            EnterWriteLock(this.rwLock, Timeout.Infinite);
            try
            {
                // Hashtable.Add throws ArgumentException when the key already exists and leaves
                // the old value in place; the write lock is released either way.
                AddEntry(this.table, e, o);
            }
            finally
            {
                ExitWriteLock(this.rwLock);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object[] GetItemList()
        {
            EnterReadLock(this.rwLock, Timeout.Infinite);
            object[] result;
            try
            {
                // The array is sized and filled under one read lock, so no writer can change the
                // count in between. Example: three values with itemType string give a string[3],
                // returned as object[] through array covariance. itemType must therefore be a
                // reference type for the cast to succeed, and every stored value must be
                // assignable to it or CopyTo throws.
                result = (object[])CreateArray(this.itemType, CountEntries(this.table));
                CopyValues(ValuesOf(this.table), result, 0);
            }
            finally
            {
                ExitReadLock(this.rwLock);
            }
            return result;
        }
        /// <summary>
        /// Gets the size of the dictionary object.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int Count()
        {
            EnterReadLock(this.rwLock, Timeout.Infinite);
            try
            {
                return CountEntries(this.table);
            }
            finally
            {
                ExitReadLock(this.rwLock);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Contains(object e)
        {
            EnterReadLock(this.rwLock, Timeout.Infinite);
            try
            {
                // Tests keys only, not values; a null key throws ArgumentNullException from
                // Hashtable.
                return ContainsKey(this.table, e);
            }
            finally
            {
                ExitReadLock(this.rwLock);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Remove(object e)
        {
            EnterWriteLock(this.rwLock, Timeout.Infinite);
            try
            {
                // Removing a key that is not present does nothing in Hashtable.
                RemoveKey(this.table, e);
            }
            finally
            {
                ExitWriteLock(this.rwLock);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            EnterWriteLock(this.rwLock, Timeout.Infinite);
            try
            {
                ClearAll(this.table);
            }
            finally
            {
                ExitWriteLock(this.rwLock);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Delegates to Name, so the text reflects the entry count at the moment of the call
            // and takes the read lock.
            return this.Name;
        }
        /// <summary>
        /// Each static helper from here on casts its object arguments to the concrete type it
        /// expects (LockedStore, Hashtable or CustomRWLock). Any other type throws
        /// InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountOf(object e)
        {
            return ((LockedStore)e).Count();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object Concat(object e, object o)
        {
            // Both arguments are cast to string; string.Concat treats a null as empty.
            return string.Concat((string)e, (string)o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetItemListOf(object e)
        {
            return ((LockedStore)e).GetItemList();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterReadLock(object e, int millisecondsTimeout)
        {
            ((CustomRWLock)e).AcquireReaderLock(millisecondsTimeout);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetValue(object e, object o)
        {
            return ((Hashtable)e)[o];
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitReadLock(object e)
        {
            ((CustomRWLock)e).ReleaseReaderLock();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void EnterWriteLock(object e, int millisecondsTimeout)
        {
            ((CustomRWLock)e).AcquireWriterLock(millisecondsTimeout);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetValue(object e, object o, object s)
        {
            ((Hashtable)e)[o] = s;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ExitWriteLock(object e)
        {
            ((CustomRWLock)e).ReleaseWriterLock();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Type ToType(RuntimeTypeHandle e)
        {
            return Type.GetTypeFromHandle(e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TypesEqual(Type e, Type o)
        {
            // Reference equality on Type; the constructors use it to test for a null argument.
            return e == o;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void AddEntry(object e, object o, object s)
        {
            ((Hashtable)e).Add(o, s);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountEntries(object e)
        {
            return ((Hashtable)e).Count;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object CreateArray(Type e, int o)
        {
            return Array.CreateInstance(e, o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object ValuesOf(object e)
        {
            // Hashtable.Values is a live view of the table rather than a copy. That is why
            // GetItemList copies from it under the same read lock as the array creation.
            return ((Hashtable)e).Values;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyValues(object e, object o, int s)
        {
            ((ICollection)e).CopyTo((Array)o, s);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ContainsKey(object e, object o)
        {
            // Hashtable.Contains checks keys, the same as ContainsKey; a null argument throws.
            return ((Hashtable)e).Contains(o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RemoveKey(object e, object o)
        {
            ((Hashtable)e).Remove(o);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ClearAll(object e)
        {
            ((Hashtable)e).Clear();
        }
    }


}
