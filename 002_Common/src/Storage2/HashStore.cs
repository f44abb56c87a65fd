/*
 * Keyed storage built on one non-generic Hashtable, which is kept in a field typed object and
 * reached only through the static helpers at the bottom, each casting it back to Hashtable. Every
 * constructor creates the table and fixes the element type used for the arrays that GetItemList
 * and ItemList return, falling back to object when no type or null is given. Reads, writes, counts
 * and removals pass straight to the table, so its key rules apply: keys match by Equals and
 * GetHashCode, and a null key throws everywhere except the indexer getter. Name and ToString are
 * rebuilt on each call from the current entry count, so they change as entries come and go.
 */
using System;
using System.Collections;
using Common;

namespace Storage2
{
    /// <summary>
    /// Being serializable, the instance carries table and itemType with it, so stored keys and
    /// values must also be serializable for serialization to succeed.
    /// </summary>
    [Serializable]
    internal class HashStore : IStoreDict
    {
        /// <summary>
        /// Only the constructors assign this, so it stays the same table for the object's life;
        /// Clear empties it in place rather than replacing it.
        /// </summary>
        private object table;
        /// <summary>
        /// Element type of the arrays built by GetItemList; every constructor substitutes
        /// typeof(object) for a missing or null type, so it is never null.
        /// </summary>
        private Type itemType;
        public string Name
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The count is formatted and a string from the table is appended; with 3 entries
                // the result starts with "3".
                return (string)HashStore.Concat((object)HashStore.CountOf((object)this).ToString(), (object)HiddenStrings.StringTable.GetString(15872));
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnCreated(string name)
        {
        }
        public object[] ItemList
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return (object[])HashStore.GetItems((object)this);
            }
        }
        public object this[object key]
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The guard is needed because the Hashtable indexer throws ArgumentNullException
                // on a null key; a missing key also yields null, so callers cannot tell it from a
                // stored null.
                if (key != null)
                    return HashStore.GetValue(this.table, key);
                else
                    return (object) null;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Unlike Add, this overwrites an existing entry; a null key is not guarded here
                // and throws ArgumentNullException.
                HashStore.SetValue(this.table, key, value);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Runtime.CompilerServices.SpecialName]
        protected Hashtable GetTable()
        {
            // The table already is a Hashtable, so ChangeType returns that same instance, and
            // changes made through it show up in the store.
            return (Hashtable)Convert.ChangeType(this.table, typeof (Hashtable));
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HashStore(string name)
        {
            this.OnCreated(name);
            this.itemType = Type.GetTypeFromHandle(typeof(object).TypeHandle);
            this.table = (object)new Hashtable();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HashStore(string name, int capacity)
        {
            this.OnCreated(name);
            this.itemType = Type.GetTypeFromHandle(typeof(object).TypeHandle);
            // A negative capacity makes the Hashtable constructor throw
            // ArgumentOutOfRangeException.
            this.table = (object)new Hashtable(capacity);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HashStore(string name, Type itemType)
        {
            if ((object)itemType != null)
                this.itemType = itemType;
            else
                this.itemType = Type.GetTypeFromHandle(typeof(object).TypeHandle);
            this.OnCreated(name);
            this.table = (object)new Hashtable();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public HashStore(string name, int capacity, Type itemType)
        {
            this.itemType = (object)itemType == null ? Type.GetTypeFromHandle(typeof(object).TypeHandle) : itemType;
            this.OnCreated(name);
            this.table = (object)new Hashtable(capacity);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual object Get(object key)
        {
            // Unlike the indexer, a null key throws here; a missing key returns null.
            return HashStore.GetValue(this.table, key);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Add(object key, object value)
        {
            // Throws ArgumentException if the key is already present; use the indexer to replace a
            // value.
            HashStore.AddEntry(this.table, key, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual object[] GetItemList()
        {
            // The array is sized to the current count and filled from index 0, in the table's
            // bucket order rather than insertion order. The cast to object[] needs itemType to be
            // a reference type: with itemType string and values "a" and "b", a string[] of length
            // 2 is returned. A value not assignable to itemType makes the copy throw.
            object[] items = (object[])HashStore.CreateArray(this.itemType, HashStore.CountEntries(this.table));
            HashStore.CopyValues(HashStore.ValuesOf(this.table), (object)items, 0);
            return items;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual int Count()
        {
            return HashStore.CountEntries(this.table);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual bool Contains(object key)
        {
            // Only keys are searched, never values.
            return HashStore.ContainsKey(this.table, key);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Remove(object key)
        {
            // Removing a key that is absent does nothing.
            HashStore.RemoveKey(this.table, key);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clear()
        {
            HashStore.ClearAll(this.table);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// These helpers take the store or table as object and cast it back, so passing any other
        /// type throws InvalidCastException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CountOf(object store)
        {
            return ((HashStore) store).Count();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object Concat(object first, object second)
        {
            // String concatenation treats a null operand as empty, so a null second part leaves
            // just the first.
            return (object) ((string) first + (string) second);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetItems(object store)
        {
            return (object) ((HashStore) store).GetItemList();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object GetValue(object data, object key)
        {
            return ((Hashtable) data)[key];
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void SetValue(object data, object key, object value)
        {
            ((Hashtable) data)[key] = value;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void AddEntry(object data, object key, object value)
        {
            ((Hashtable) data).Add(key, value);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int CountEntries(object data)
        {
            return ((Hashtable) data).Count;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object CreateArray(Type elementType, int length)
        {
            return (object) Array.CreateInstance(elementType, length);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static object ValuesOf(object data)
        {
            return ((Hashtable) data).Values;
        }
        /// <summary>
        /// The target array must have room for every value from index onward, otherwise CopyTo
        /// throws ArgumentException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void CopyValues(object data, object target, int index)
        {
            ((ICollection) data).CopyTo((Array) target, index);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static bool ContainsKey(object data, object key)
        {
            return ((Hashtable) data).Contains(key);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void RemoveKey(object data, object key)
        {
            ((Hashtable) data).Remove(key);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void ClearAll(object data)
        {
            ((Hashtable) data).Clear();
        }
    }
}
