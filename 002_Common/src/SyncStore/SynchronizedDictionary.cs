/*
 * Wraps a HybridDictionary so that its members go through a CustomRWLock. Lookups, counts and
 * snapshots take the reader lock, while adds, sets, removals and clears take the writer lock, and
 * each lock is released in a finally block. A type chosen at construction sets the element type of
 * the array that GetItemList returns. Name and ToString report the current count through Count, so
 * they also take the reader lock.
 */
namespace SyncStore {
    using System;
    using System.Collections.Specialized;
    using Common;
    
    [Serializable()]
    internal class SynchronizedDictionary : Common.IStoreDict {
        /// <summary>
        /// After construction, every member except GetStore reaches this store only while holding
        /// rwLock.
        /// </summary>
        private HybridDictionary dictionary;
        private CustomRWLock rwLock;
        
        /// <summary>
        /// Element type of the array that GetItemList builds, which falls back to Object when no
        /// type or a null type is given.
        /// </summary>
        private System.Type itemType;
        
        /// <summary>
        /// The text is the entry count followed by a fixed suffix character, so three entries give
        /// "3" plus the suffix.
        /// </summary>
        public string Name {
            get {
                return Count().ToString() + "Ę";
            }
        }
        
        private void Initializing(string strName) {
        }
        
        public object[] ItemList {
            get {
                return this.GetItemList();
            }
        }
        
        public object this[object key] {
            get {
                // A null key returns null without locking, since HybridDictionary would throw
                // ArgumentNullException for it.
                if ((null != key)) {
                    this.rwLock.AcquireReaderLock(-1);
                    try {
                        return this.dictionary[key];
                    }
                    finally {
                        this.rwLock.ReleaseReaderLock();
                    }
                }
                else {
                    return null;
                }
            }
            // Assigning through the indexer adds a new key or overwrites an existing one, unlike
            // Add, which throws on a duplicate key.
            set {
                this.rwLock.AcquireWriterLock(-1);
                try {
                    this.dictionary[key] = value;
                }
                finally {
                    this.rwLock.ReleaseWriterLock();
                }
            }
        }
        
        /// <summary>
        /// Returns the dictionary itself, so reads or writes made through it are not guarded by
        /// rwLock.
        /// </summary>
        protected System.Collections.Specialized.HybridDictionary GetStore() {
            return this.dictionary;
        }
        
        public SynchronizedDictionary(string strName) {
            this.dictionary = new System.Collections.Specialized.HybridDictionary();
            this.itemType = typeof(System.Object);
            this.Initializing(strName);
            this.rwLock = new CustomRWLock();
        }
        
        public SynchronizedDictionary(string strName, int nSize) {
            this.itemType = typeof(System.Object);
            this.Initializing(strName);
            this.dictionary = new System.Collections.Specialized.HybridDictionary(nSize);
            this.rwLock = new CustomRWLock();
        }
        
        public SynchronizedDictionary(string strName, System.Type tpBase) {
            this.Initializing(strName);
            this.dictionary = new System.Collections.Specialized.HybridDictionary();
            if ((null != tpBase)) {
                this.itemType = tpBase;
            }
            else {
                this.itemType = typeof(System.Object);
            }
            this.rwLock = new CustomRWLock();
        }
        
        public SynchronizedDictionary(string strName, int nSize, System.Type tpBase) {
            this.Initializing(strName);
            if ((null != tpBase)) {
                this.itemType = tpBase;
            }
            else {
                this.itemType = typeof(System.Object);
            }
            this.dictionary = new System.Collections.Specialized.HybridDictionary(nSize);
            this.rwLock = new CustomRWLock();
        }
        
        public virtual object Get(object key) {
            this.rwLock.AcquireReaderLock(-1);
            try {
                return this.dictionary[key];
            }
            finally {
                this.rwLock.ReleaseReaderLock();
            }
        }
        
        /// <summary>
        /// HybridDictionary.Add throws ArgumentException when the key is already present, and the
        /// finally block still releases the writer lock.
        /// </summary>
        public virtual void Add(object key, object item) {
            this.rwLock.AcquireWriterLock(-1);
            try {
                this.dictionary.Add(key, item);
            }
            finally {
                this.rwLock.ReleaseWriterLock();
            }
        }
        
        public virtual object[] GetItemList() {
            this.rwLock.AcquireReaderLock(-1);
            try {
                // Builds an array of itemType, so an itemType of string with 3 entries gives
                // string[3]. The cast to object[] relies on array covariance, so itemType must be
                // a reference type, and every value must be assignable to it or CopyTo throws.
                Array items = Array.CreateInstance(this.itemType, this.dictionary.Count);
                this.dictionary.Values.CopyTo(items, 0);
                return ((object[])(items));
            }
            finally {
                this.rwLock.ReleaseReaderLock();
            }
        }
        
        public virtual int Count() {
            this.rwLock.AcquireReaderLock(-1);
            try {
                return this.dictionary.Count;
            }
            finally {
                this.rwLock.ReleaseReaderLock();
            }
        }
        
        public virtual bool Contains(object key) {
            this.rwLock.AcquireReaderLock(-1);
            try {
                return this.dictionary.Contains(key);
            }
            finally {
                this.rwLock.ReleaseReaderLock();
            }
        }
        
        /// <summary>
        /// The argument is treated as a key, and removing a key that is absent leaves the
        /// dictionary unchanged without throwing.
        /// </summary>
        public virtual void Remove(object item) {
            this.rwLock.AcquireWriterLock(-1);
            try {
                this.dictionary.Remove(item);
            }
            finally {
                this.rwLock.ReleaseWriterLock();
            }
        }
        
        public void Clear() {
            this.rwLock.AcquireWriterLock(-1);
            try {
                this.dictionary.Clear();
            }
            finally {
                this.rwLock.ReleaseWriterLock();
            }
        }
        
        /// <summary>
        /// Goes through Name, so it takes the reader lock inside Count.
        /// </summary>
        public override string ToString() {
            return this.Name;
        }
    }
}
