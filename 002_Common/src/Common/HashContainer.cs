using System;
using System.Runtime.CompilerServices;

namespace Common
{
    /// <summary>
    /// Класс реализует контейнер данных.
    /// Доступ к элементам контейнера осуществляется по ключу structure-типа (К),
    /// значения - типа (V).
    /// Класс не потокобезопасен
    /// </summary>
    public class HashContainer<K, V> : IContainer<K, V>
        where K : struct
    {
        IStoreDict hash = new DictStore(string.Empty, typeof(V));

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static HashContainer<K, V> CreateHashContainer()
        {
            HashContainer<K, V> container = new HashContainer<K, V>();
            return container;
        }

        public IStoreDict Hash => hash;
        
        public object[] ItemList => hash.ItemList;

        public virtual V Get(K key)
        {
            return Get(new UniqueDescriptor<K>(key));
        }

        public virtual V Get(UniqueDescriptor<K> uDesc)
        {
            return (V)hash[uDesc];
        }

        public virtual V[] Get()
        {
            // The store is typed to V, so its list comes back as V[].
            return (object)hash.GetItemList() as V[];
        }

        public virtual bool Contains(UniqueDescriptor<K> uDesc)
        {
            return hash.Contains(uDesc);
        }

        public virtual bool Add(UniqueDescriptor<K> key, V value)
        {
            bool bResult = false;
            // Null values are never stored, so a null read in AddUpdate can mean "absent".
            if (value != null)
            {
                // Adding an existing key returns false and leaves the stored value untouched.
                if (hash.Contains(key) == false)
                {
                    hash.Add(key, value);
                    bResult = true;
                }
            }
            return bResult;
        }

        public virtual bool Update(UniqueDescriptor<K> key, V value)
        {
            bool bResult = false;
            if (value != null)
            {
                // Update never adds; a missing key returns false.
                if (hash.Contains(key) == true)
                {
                    hash[key] = value;
                    bResult = true;
                }
            }
            return bResult;
        }

        public virtual bool Remove(UniqueDescriptor<K> key)
        {
            bool bResult = false;
            if (hash.Contains(key) == true)
            {
                hash.Remove(key);
                bResult = true;
            }
            return bResult;
        }

        public virtual void AddUpdate(K key, V value)
        {
            AddUpdate(new UniqueDescriptor<K>(key), value);
        }

        public virtual void AddUpdate(UniqueDescriptor<K> key, V value)
        {
            if (value != null)
            {
                // The indexer read must yield null for a missing key; the null check below relies
                // on that to choose between Add and replace. The value is read as object so that
                // a value-type V is handled too.
                object v = hash[key];

                if (v == null)
                {
                    hash.Add(key, value);
                }
                else
                {
                    hash[key] = value;
                }
            }
        }
    }
}
