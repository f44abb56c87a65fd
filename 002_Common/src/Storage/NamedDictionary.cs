/*
 * Keeps key-value pairs in one HybridDictionary stored as an object field, which BackingDictionary
 * casts back for every read, write, count and removal. An item type fixed at construction,
 * defaulting to object, sets the element type of the array that GetItemList builds and ItemList
 * returns.
 */
using System;
using System.Collections.Specialized;
using Common;

namespace Storage
{
    [Serializable()]
    internal class NamedDictionary : IStoreDict
    {
        private object _dictionary;
        private Type _itemType;

        /// <summary>
        /// Built from the entry count, not the constructor's name: three entries give "3.tbl", so
        /// it changes as entries come and go; ToString returns it.
        /// </summary>
        public string Name
        {
            get
            {
                return (string)(this.Count().ToString() + ".tbl");
            }
        }

        private void SetName(string name)
        {
        }

        public object[] ItemList
        {
            get
            {
                return (object[])this.GetItemList();
            }
        }

        public object this[object key]
        {
            get
            {
                // A null key yields null without a lookup; the setter has no such check and adds
                // or overwrites.
                return (key != null) ? this.BackingDictionary()[key] : null;
            }
            set
            {
                this.BackingDictionary()[key] = value;
            }
        }

        protected HybridDictionary BackingDictionary()
        {
            return (HybridDictionary)this._dictionary;
        }

        public NamedDictionary(string name)
        {
            this.SetName(name);
            this._itemType = typeof(object);
            this._dictionary = new HybridDictionary();
        }

        public NamedDictionary(string name, int capacity)
        {
            this.SetName(name);
            this._itemType = typeof(object);
            this._dictionary = new HybridDictionary(capacity);
        }

        public NamedDictionary(string name, Type itemType)
        {
            this.SetName(name);
            if (itemType == null) { itemType = typeof(object); }
            this._itemType = itemType;
            this._dictionary = new HybridDictionary();
        }

        public NamedDictionary(string name, int capacity , Type itemType)
        {
            this.SetName(name);
            this._itemType = typeof(object);
            // A null item type falls back to object here, as in the constructor that takes only a
            // type.
            if (itemType != null) { this._itemType = itemType; }
            this._dictionary = new HybridDictionary(capacity);
        }

        public virtual object Get(object key)
        {
            return this.BackingDictionary()[key];
        }

        public virtual void Add(object key, object value)
        {
            // Unlike the indexer setter, Add throws when the key is already present.
            this.BackingDictionary().Add(key, value);
        }

        public virtual object[] GetItemList()
        {
            // The array is typed by _itemType, so that type must be a reference type for the
            // object[] cast, and every stored value must be assignable to it or CopyTo throws.
            object[] items = (object[])Array.CreateInstance(this._itemType, this.BackingDictionary().Count);
            this.BackingDictionary().Values.CopyTo(items, 0);
            return items;
        }

        public virtual int Count()
        {
            return this.BackingDictionary().Count;
        }

        public virtual bool Contains(object key)
        {
            return this.BackingDictionary().Contains(key);
        }

        public virtual void Remove(object key)
        {
            this.BackingDictionary().Remove(key);
        }

        public void Clear()
        {
            this.BackingDictionary().Clear();
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
