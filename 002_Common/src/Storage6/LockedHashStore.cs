/*
 * Wraps a Hashtable so that each read, write, count and snapshot runs under a Monitor lock on that
 * table, letting threads share one store through the Common.IStoreDict members. Each access method
 * enters the lock, works on the table and exits in a finally block, so the lock is released even
 * when the Hashtable throws. The element type given at construction sets the array type of
 * GetItemList snapshots, and Name and ToString build a label from the current Count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Storage6
{ 
    [Serializable()]
    class LockedHashStore : Common.IStoreDict
    { 
        /// <summary>
        /// Typed as object but always holds a Hashtable, and it is also the lock object for every
        /// member, so code reaching it through GetTable should lock on it too.
        /// </summary>
        private object table;
        /// <summary>
        /// Element type of arrays built by GetItemList; the constructors fall back to System.Object
        /// when no type or a null type is given.
        /// </summary>
        private System.Type itemType;
        /// <summary>
        /// Count takes and releases the lock on its own, so the label reflects the count at that
        /// moment only.
        /// </summary>
        public string Name { get { return Count().ToString() + HiddenStrings.StringTable.GetString(5220); } }
        private void ApplyName(string n) { }
        public object[] ItemList { get { return this.GetItemList(); } }
        public object this[object key]
        {
            get
            {
                // A null key yields null here, unlike Get, which hands the key straight to the
                // Hashtable.
                if (key == null) return null;
                object value;
                bool flag = false;
                try
                {
                    // The ref flag overload records whether the lock was taken, so the finally
                    // block only exits a lock this thread holds.
                    Monitor.Enter(this.table, ref flag);
                    value = ((Hashtable)this.table)[key];
                }
                finally
                {
                    if (flag) Monitor.Exit(this.table);
                }
                return value;
            }
            // Assigning through the indexer overwrites an existing key, whereas Add rejects a
            // duplicate key with the Hashtable's ArgumentException.
            set
            {
                try
                {
                    Monitor.Enter(this.table);
                    ((Hashtable)this.table)[key] = value;
                }
                finally
                {
                    Monitor.Exit(this.table);
                }
            }
        }
        protected Hashtable GetTable()
        {
            return (Hashtable)table;
        }
        public LockedHashStore(string n)
        { 
            table = new Hashtable();
            itemType = typeof(System.Object);
            ApplyName(n);
        }
        /// <summary>
        /// size is only the Hashtable's initial capacity, not a limit on entries.
        /// </summary>
        public LockedHashStore(string n, int size)
        { 
            table = new Hashtable(size);
            itemType = typeof(System.Object);
            ApplyName(n);
        }
        public LockedHashStore(string n, System.Type t)
        { 
            table = new Hashtable();
            if (t != null) itemType = t;
            else itemType = typeof(System.Object);
            ApplyName(n);
        }
        public LockedHashStore(string n, int size, System.Type t)
        { 
            table = new Hashtable(size);
            if (t != null) itemType = t;
            else itemType = typeof(System.Object);
            ApplyName(n);
        }
        public virtual object Get(object key)
        {
            object value;
            try
            {
                Monitor.Enter(this.table);
                value = ((Hashtable)table)[key];
            }
            finally
            {
                Monitor.Exit(this.table);
            }
            return value;
        }
        public virtual void Add(object key, object value)
        {
            try
            {
                Monitor.Enter(this.table);
                ((Hashtable)this.table).Add(key, value);
            }
            finally
            {
                Monitor.Exit(this.table);
            }
        }
        public virtual object[] GetItemList()
        {
            object[] values;
            try
            {
                Monitor.Enter(this.table);
                // Every stored value must be assignable to itemType or CopyTo throws; sizing and
                // copying under one lock keeps the array length equal to the number of values.
                values = (object[])Array.CreateInstance(itemType, ((Hashtable)table).Count);
                ((Hashtable)table).Values.CopyTo(values, 0);
            }
            finally
            {
                Monitor.Exit(this.table);
            }
            return values;
        }
        public virtual int Count()
        {
            int count; 
            try
            {
                Monitor.Enter(this.table);
                count = ((Hashtable)table).Count;
            }
            finally
            {
                Monitor.Exit(this.table);
            }
            return count;
        }
        public virtual bool Contains(object key)
        {
            bool ret; 
            try
            {
                Monitor.Enter(this.table);
                ret = ((Hashtable)table).Contains(key);
            }
            finally
            {
                Monitor.Exit(this.table);
            }
            return ret;
        }
        /// <summary>
        /// Per Hashtable.Remove, removing an absent key does nothing.
        /// </summary>
        public virtual void Remove(object key)
        {
            try
            {
                Monitor.Enter(this.table);
                ((Hashtable)table).Remove(key);
            }
            finally
            {
                Monitor.Exit(this.table);
            }
        }
        public void Clear()
        {
            try
            {
                Monitor.Enter(this.table);
                ((Hashtable)table).Clear();
            }
            finally
            {
                Monitor.Exit(this.table);
            }
        }
        public override string ToString()
        {
            return Name;
        }
    }
}
