/*
 * Keeps key/value pairs in a Hashtable guarded by a reader/writer lock, with a small fixed-size
 * array of ObjectPair entries acting as a lookup cache in front of it. Get checks the cache first
 * and, on a miss, reads the table and records any non-null hit in the next cache slot in
 * round-robin order. The indexer setter, Remove and Clear empty the cache after changing the
 * table, so cached values never outlive an overwrite or removal made through them. Every table
 * access runs inside the matching reader or writer lock.
 */
using System;
using System.Collections;
using Common;
using ObjectPairs;

namespace Storage4
{
    [Serializable]
    internal partial class LockedStore : IStoreDict
    {
        private Object table;
        private Type itemType;
        private Object rwLock;
        /// <summary>
        /// Array of ObjectPair slots, created in the constructor with cacheSize entries; filled
        /// slots always form a prefix because ResetCache empties the whole array and restarts the
        /// rotation at index 0.
        /// </summary>
        private Object cache;
        private int cacheSize;
        /// <summary>
        /// Index of the slot most recently written; -1 means none yet, so the next NextSlot call
        /// returns 0.
        /// </summary>
        private int cacheIndex;

        public LockedStore(string name, Type type, int size)
        {
            cacheIndex = -1;
            if(type != null)
            {
                itemType = type;
            }
            else
            {
                // A null type falls back to object, so GetItemList builds an Object[] that can
                // hold any value.
                itemType = Type.GetTypeFromHandle(typeof(object).TypeHandle);
            }
            ApplyName(name);
            table = new Hashtable();
            cacheSize = size;
            cache = Array.CreateInstance(typeof(ObjectPair), cacheSize) as Object[];
            rwLock = new CustomRWLock();
        }

        /// <summary>
        /// Advances the round-robin position and wraps to 0 past the end; with cacheSize 3 it
        /// returns 0, 1, 2, 0, 1, and so on from a fresh cache.
        /// </summary>
        private int NextSlot()
        {
            cacheIndex++;
            if(cacheIndex < 0 || cacheIndex >= cacheSize)
            {
                cacheIndex = 0;
            }
            return cacheIndex;
        }

        private void AddToCache(Object key, Object value)
        {
            if(HiddenStrings.StringTable.Check(0, 0))
            {
                try
                {
                    // Scans up to the first empty slot; if the key is already cached nothing is
                    // written, otherwise the pair goes into the slot NextSlot picks, overwriting
                    // the oldest entry once the array is full.
                    for(int i = 0; i < ((Array)cache).Length; i++)
                    {
                        ObjectPair entry = ((Object[])cache)[i] as ObjectPair;
                        if(entry == null)
                        {
                            int slot = NextSlot();
                            entry = (ObjectPair)ObjectPair.Create(key, value);
                            ((Object[])cache)[slot] = entry;
                            return;
                        }
                        if(entry.Equals(key))
                        {
                            return;
                        }
                    }
                    int index = NextSlot();
                    ObjectPair pair = (ObjectPair)ObjectPair.Create(key, value);
                    ((Object[])cache)[index] = pair;
                }
                catch(Exception ex)
                {
                    // A failure while caching is only printed, so the caller still gets the value
                    // read from the table.
                    Console.WriteLine(ex.Message);
                }
            }
        }

        private Object FindInCache(Object key)
        {
            for (int i = 0; i < ((Array)cache).Length; i++)
            {
                ObjectPair entry = ((Object[])cache)[i] as ObjectPair;
                if (entry == null)
                {
                    // Because filled slots form a prefix, the first empty slot means no later slot
                    // can hold the key.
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


        public String Name
        {
            get
            {
                // Reports the current entry count followed by the string at index 0 of the string
                // table.
                return Count().ToString() + HiddenStrings.StringTable.GetString(0);
            }
        }

        private void ApplyName(String name)
        {
        }


        public Object[] ItemList
        {
            get
            {
                return GetItemList();
            }
        }


        public object this[object key]
        {
            get 
            {
                // A null key yields null here instead of reaching the Hashtable lookup.
                if(key == null)
                {
                    return null;
                }
                ((CustomRWLock)rwLock).AcquireReaderLock(-1);
                try
                {
                    // Reads the table directly, without consulting or filling the cache.
                    return ((Hashtable)table)[key];
                }
                finally
                {
                    ((CustomRWLock)rwLock).ReleaseReaderLock();
                }
            }

            set
            {
                ((CustomRWLock)rwLock).AcquireWriterLock(-1);
                try
                {
                    ((Hashtable)table)[key] = value;
                    // Clears the cache because it may still hold the value this key had before.
                    ResetCache();
                }
                finally
                {
                    ((CustomRWLock)rwLock).ReleaseWriterLock();
                }
            }

        }

        protected Hashtable GetTable()
        {
            return (Hashtable)table;
        }

        public virtual Object Get(Object key)
        {
            CustomRWLock readLock = (CustomRWLock)rwLock;
            readLock.AcquireReaderLock(-1);
            try
            {
                // A null result counts as a miss, so keys mapped to null, or absent, always fall
                // through to the table and are never cached.
                object result = FindInCache(key);
                if(result == null)
                {
                    result = ((Hashtable)table)[key];
                    if(result != null)
                    {
                        AddToCache(key, result);
                    }
                }
                return result;
            }
            finally
            {
                readLock.ReleaseReaderLock();
            }
        }

        public virtual void Add(Object key, Object value)
        {
            ((CustomRWLock)rwLock).AcquireWriterLock(-1);
            try
            {
                ((Hashtable)table).Add(key, value);
            }
            finally
            {
                ((CustomRWLock)rwLock).ReleaseWriterLock();
            }
        }

        public virtual Object[] GetItemList()
        {
            ((CustomRWLock)rwLock).AcquireReaderLock(-1);
            try
            {
                // Builds an array of the element type given to the constructor, sized to the
                // current count, and copies the values into it in the Hashtable's enumeration
                // order.
                Object[] items = (Object[])Array.CreateInstance(itemType, ((Hashtable)table).Count);
                ((Hashtable)table).Values.CopyTo(items, 0);
                return items;
            }
            finally
            {
                ((CustomRWLock)rwLock).ReleaseReaderLock();
            }
        }

        public virtual int Count()
        {
            ((CustomRWLock)rwLock).AcquireReaderLock(-1);
            try
            {
                return ((Hashtable)table).Count;
            }
            finally
            {
                ((CustomRWLock)rwLock).ReleaseReaderLock();
            }
        }

        public virtual bool Contains(Object key)
        {
            ((CustomRWLock)rwLock).AcquireReaderLock(-1);
            try
            {
                // Checks the table only; the cache is not consulted.
                return ((Hashtable)table).Contains(key);
            }
            finally
            {
                ((CustomRWLock)rwLock).ReleaseReaderLock();
            }
        }

        public virtual void Remove(Object key)
        {
            ((CustomRWLock)rwLock).AcquireWriterLock(-1);
            try
            {
                ((Hashtable)table).Remove(key);
                // Emptying the cache keeps Get from returning the removed value.
                ResetCache();
            }
            finally
            {
                ((CustomRWLock)rwLock).ReleaseWriterLock();
            }
        }

        public void Clear()
        {
            ((CustomRWLock)rwLock).AcquireWriterLock(-1);
            try
            {
                ((Hashtable)table).Clear();
                ResetCache();
            }
            finally
            {
                ((CustomRWLock)rwLock).ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Empties every cache slot and restarts the rotation, so slots fill from index 0 again.
        /// </summary>
        private void ResetCache()
        {
            Array.Clear((Array)cache, 0, ((Array)cache).Length);
            cacheIndex = -1;
        }

        public override String ToString()
        {
            // Same text as Name: the entry count plus the table string.
            return Name;
        }
    }
}
