using System;
using System.Collections;

namespace Common {
    /// <summary>
    /// A fast, Synchronous CollectionType that maintains order. Adding should be done rarely
    /// (loading phase), but frequent reads (searches by index) are possible
    /// </summary>
    public class BinarySortedSyncList : ISortedList {
        /// <summary>
        /// The internal non-synchronized store
        /// </summary>
        ArrayList containedObjects;

        /// <summary>
        /// The current comparer used for keeping order in the store
        /// </summary>
        SortedListComparer comparer;

        /// <summary>
        /// type of objects
        /// </summary>
        Type objectType;

        /// <summary>
        /// A lock to support synchronization
        /// </summary>
        private CustomRWLock rwLock;

        /// <summary>
        /// Gets the internal store. Only for internal use and by derived classes. Has no inherent sych
        /// </summary>
        protected ArrayList StoreItemList {
            get {
                return containedObjects;
            }
        }

        /// <summary>
        /// Gets the <see cref="System.Object"/> at the specified index.
        /// </summary>
        /// <value>The <see cref="System.Object"/>.</value>
        public object this[int index] {
            get {
                object ret = null;
                rwLock.AcquireReaderLock();
                try {
                    // Unlike Get, an out-of-range index gives null instead of throwing. A stored
                    // null also gives null, so the two cases look the same to the caller.
                    if (index >= 0 && index < Count())
                        ret = (object)containedObjects[index];
                    else
                        ret = null;

                    return ret;
                } finally {
                    rwLock.ReleaseReaderLock();
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinarySortedSyncList"/> class.
        /// </summary>
        public BinarySortedSyncList(string name) {
            _name(name);
            containedObjects = new ArrayList();
            comparer = new SortedListComparer();
            rwLock = new CustomRWLock();
            // With no type given, GetItemList produces a plain object[].
            objectType = typeof(object);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinarySortedSyncList"/> class.
        /// </summary>
        internal BinarySortedSyncList() {
            containedObjects = new ArrayList();
            objectType = typeof(object);
            comparer = new SortedListComparer();
            rwLock = new CustomRWLock();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinarySortedSyncList"/> class.
        /// </summary>
        /// <param name="capacity">The initial capacity.</param>
        internal BinarySortedSyncList(string name, int capacity) {
            _name(name);
            // Capacity only presizes the store. A negative value makes ArrayList throw.
            containedObjects = new ArrayList(capacity);
            comparer = new SortedListComparer();
            rwLock = new CustomRWLock();
            objectType = typeof(object);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinarySortedSyncList"/> class.
        /// </summary>
        internal BinarySortedSyncList(string name, Type type) {
            _name(name);
            containedObjects = new ArrayList();
            comparer = new SortedListComparer();
            rwLock = new CustomRWLock();
            // A null type falls back to object, so GetItemList always has an element type to
            // create.
            if (type == null)
                objectType = typeof(object);
            else
                objectType = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BinarySortedSyncList"/> class.
        /// </summary>
        internal BinarySortedSyncList(string name, int capacity, Type type) {
            _name(name);
            containedObjects = new ArrayList(capacity);
            comparer = new SortedListComparer();
            rwLock = new CustomRWLock();
            if (type == null)
                objectType = typeof(object);
            else
                objectType = type;
        }

        /// <summary>
        /// Receives the name given at construction; the name is not stored
        /// </summary>
        private void _name(string name) {
        }

        /// <summary>
        /// Gets the element at the specified position
        /// </summary>
        /// <param name="pos">The position.</param>
        /// <returns>the object at position</returns>
        public virtual Object Get(int pos) {
            rwLock.AcquireReaderLock();
            try {
                // ArrayList throws ArgumentOutOfRangeException for a position outside 0..Count-1.
                return containedObjects[pos];
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Adds a new item. The Add function uses the items property <see cref="IComparable"/> for finding the insertion position. Returns the index of the inserted item.
        /// </summary>
        /// <param name="storeItem">The element to add</param>
        /// <returns>the Index of the stored item</returns>
        public virtual int Add(object storeItem) {
            int result;
            rwLock.AcquireWriterLock();
            try {
                int storagePosition;
                // An empty store is handled on its own, so no search or comparison runs against a
                // list with nothing in it.
                if (containedObjects.Count == 0) {
                    //store list was empty, store at 0
                    containedObjects.Insert(0, storeItem);
                    result = 0;
                } else {
                    //we have a list with Items that can be compared
                    //check if exists already
                    int position = this.BinarySearch(storeItem);
                    // When an equal item already exists, the new item is inserted at the found
                    // index, in front of that match. Duplicates are kept next to each other, but
                    // which equal item the search hits is not fixed.
                    if (position >= 0) {
                        //exists already, insert at the found position
                        storagePosition = position;
                        containedObjects.Insert(storagePosition, storeItem);
                        result = storagePosition;
                    } else {
                        //not already found, start at the insertion point proposed by the search
                        int startSearchd = ~position;
                        // The insertion point equals Count when every stored item sorts before the
                        // new one, so the item is appended at the end.
                        if (startSearchd >= StoreItemList.Count) {
                            //beyond the last item, append
                            storagePosition = containedObjects.Add(storeItem);
                        } else {
                            // The probe uses the item's own IComparable, while the search used the
                            // list comparer. A negative diff means the slot item sorts before the
                            // new item, so the new item goes one slot later.
                            int diff = ((IComparable)StoreItemList[startSearchd]).CompareTo(storeItem);
                            if (diff < 0) {
                                //found an item below the one being inserted, insert after it
                                storagePosition = startSearchd + 1;
                            } else {
                                //found an item above the one being inserted, insert before it
                                storagePosition = startSearchd;
                            }
                            containedObjects.Insert(storagePosition, storeItem);
                        }
                        result = storagePosition;
                    }
                }
            } finally { rwLock.ReleaseWriterLock(); }
            // The returned index is only valid until the next write. Later inserts or removals
            // shift positions.
            return result;
        }

        /// <summary>
        /// Retrieves all items from this container in a sorted manner.
        /// </summary>
        /// <returns>
        /// a copy of the stored items
        /// </returns>
        public virtual object[] GetItemList() {
            object[] ret;
            rwLock.AcquireReaderLock();
            try {
                // The array is created with objectType and then cast to object[]. This only
                // succeeds for reference types. CopyTo throws InvalidCastException if a stored
                // item is not assignable to objectType.
                object[] raw = (object[])Array.CreateInstance(objectType, containedObjects.Count);
                containedObjects.CopyTo(raw, 0);
                ret = raw;
            } finally { rwLock.ReleaseReaderLock(); }
            return ret;
        }

        /// <summary>
        /// Appends the given range of the source list to the store
        /// </summary>
        /// <param name="srcList">The source list.</param>
        /// <param name="srcStart">The source start.</param>
        /// <param name="srcCount">The source count.</param>
        public virtual void OverwriteIndexedRange(ArrayList srcList, int srcStart, int srcCount) {
            rwLock.AcquireWriterLock();
            try {
                // Items are appended as given and never re-sorted. The caller must supply a range
                // that already sorts after the current last item, or later binary searches will
                // return wrong positions. GetRange throws on an invalid range before anything is
                // added.
                StoreItemList.AddRange(srcList.GetRange(srcStart, srcCount));
            } finally { rwLock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Gets the current item count
        /// </summary>
        public virtual int Count() {
            rwLock.AcquireReaderLock();
            try {
                // Taken under the reader lock so the count is consistent with a concurrent Add or
                // Remove.
                return containedObjects.Count;
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Determines whether the specified store item is contained.
        /// </summary>
        /// <param name="storeItem">The store item.</param>
        /// <returns>
        /// 	<c>true</c> if the specified store item is contained; otherwise, <c>false</c>.
        /// </returns>
        public virtual bool Contains(object storeItem) {
            rwLock.AcquireReaderLock();
            try {
                // This is a linear scan using Equals, not the sort comparer. An item that compares
                // equal but is not Equals is reported as absent.
                return containedObjects.Contains(storeItem);
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Removes the supplied item from the store
        /// </summary>
        /// <param name="storeItem">The store item.</param>
        public virtual void Remove(object storeItem) {
            rwLock.AcquireWriterLock();
            try {
                // Only the first item found by Equals is removed. If nothing matches, nothing
                // happens and no exception is thrown.
                containedObjects.Remove(storeItem);
            } finally { rwLock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Removes the item range described by parameters from the store
        /// </summary>
        /// <param name="start">start index of range</param>
        /// <param name="count">number of items to delete</param>
        public virtual void RemoveRange(int start, int count) {
            rwLock.AcquireWriterLock();
            try {
                // The whole range is checked before removal. An invalid start or count throws, and
                // the store is left unchanged.
                StoreItemList.RemoveRange(start, count);
            } finally { rwLock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Clears this instance
        /// </summary>
        public void Clear() {
            rwLock.AcquireWriterLock();
            try {
                // Clearing keeps the capacity, so reloading afterwards does not reallocate until
                // the old size is exceeded.
                containedObjects.Clear();
            } finally { rwLock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Searches the range of elements in the sorted list for an element using the comparer.
        /// </summary>
        /// <param name="value">The object to locate. The value can be null.</param>
        public int BinarySearch(Object value) {
            rwLock.AcquireReaderLock();
            try {
                // The result is the index of an equal item, or the bitwise complement of the
                // insertion point when there is none. It is only meaningful while the store stays
                // sorted by this comparer.
                return containedObjects.BinarySearch(value, comparer);
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Gets the name of this container
        /// </summary>
        public string Name {
            get {
                // The text is built from the current count, for example "3 objects contained by ".
                return Count().ToString() + " objects contained by ";
            }
        }

        /// <summary>
        /// Searches for the specified element and returns the zero-based index of the first occurrence within the entire store.
        /// </summary>
        /// <param name="value">The value.</param>
        public int IndexOf(Object value) {
            rwLock.AcquireReaderLock();
            try {
                // This is a linear Equals search, so it costs O(n) even though the store is
                // sorted. Use BinarySearch for a comparer-based lookup.
                return containedObjects.IndexOf(value);
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Searches for the specified element and returns the zero-based index of the first occurrence within the range of elements in the store that extends from the specified index to the last element.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="startIndex">Start index.</param>
        public int IndexOf(Object value, int startIndex) {
            rwLock.AcquireReaderLock();
            try {
                // startIndex must lie within 0..Count, otherwise ArrayList throws.
                return containedObjects.IndexOf(value, startIndex);
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Searches for the specified element and returns the zero-based index of the first occurrence within the range of elements in the store that starts at the specified index and contains the specified number of elements.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="count">Count.</param>
        public int IndexOf(Object value, int startIndex, int count) {
            rwLock.AcquireReaderLock();
            try {
                // startIndex and count must describe a range inside the store, otherwise ArrayList
                // throws.
                return containedObjects.IndexOf(value, startIndex, count);
            } finally { rwLock.ReleaseReaderLock(); }
        }

        /// <summary>
        /// Removes the element at the specified index of the store.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        public void RemoveAt(int index) {
            rwLock.AcquireWriterLock();
            try {
                // Removing one item keeps the rest sorted, so no reordering is needed.
                containedObjects.RemoveAt(index);
            } finally { rwLock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Sets the capacity to the actual number of elements. 
        /// </summary>
        public void TrimToSize() {
            rwLock.AcquireWriterLock();
            try {
                // The writer lock is taken because trimming reallocates the internal array and
                // must not overlap readers.
                containedObjects.TrimToSize();
            } finally { rwLock.ReleaseWriterLock(); }
        }

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override string ToString() {
            return Name;
        }
    }
}
