/*
 * Drives each store the factory can build through one shared set of operations. Theory data pairs
 * every store with the concrete type it must be and the name it must report. Keyed stores, array
 * stores, list stores and sorted lists are checked for add, lookup, remove, listing order and
 * clearing. The synchronized array variants must be refused. Two small supporting types, a hash
 * table and a reader/writer lock, are checked last.
 */
using System;
using System.Collections.Generic;
using Common;
using Xunit;

namespace Tests
{
    public class StoreTests
    {
        /// <summary>
        /// Array stores find items by calling KeyEquals, which returns 0 when the record's key
        /// string equals the given key.
        /// </summary>
        class Rec : IArrayItem
        {
            public string K;
            public Rec(string k) { K = k; }
            public int KeyEquals(object key) { return string.Compare(K, (string)key); }
        }

        [Fact]
        public void HashStoreFromFactoryKeepsItemsByKey()
        {
            IStoreDict store = StoreFactory.CreateHashStore("orders", false, typeof(string));
            store.Add("A", "one");
            store.Add("B", "two");
            Assert.Equal(2, store.Count());
            Assert.Equal("two", store["B"]);
            Assert.True(store.Contains("A"));
            store.Remove("A");
            Assert.False(store.Contains("A"));
            // GetItemList returns a typed string array holding only the items that remain.
            Assert.Equal(new[] { "two" }, (string[])store.GetItemList());
        }

        /// <summary>
        /// Each row is the store, the full type name the factory must return and the exact Name the
        /// store must report.
        /// </summary>
        public static IEnumerable<object[]> KeyedStores()
        {
            Type t = typeof(string);
            yield return new object[] { StoreFactory.CreateDictStore("d", false, t), "Storage3.ListDictionaryStore", "2S32" };
            yield return new object[] { StoreFactory.CreateDictStore("d", true, t), "SyncDictionary.LockedListStore", "2S3316" };
            yield return new object[] { StoreFactory.CreateHashStore("h", true, t), "Storage5.LockedStore", "2S16" };
            yield return new object[] { StoreFactory.CreateHashLockStore("l", t), "Storage6.LockedHashStore", "2S5220" };
            yield return new object[] { StoreFactory.CreateHybridDictStore("y", false, t), "Storage.NamedDictionary", "2.tbl" };
            yield return new object[] { StoreFactory.CreateHybridDictStore("y", true, t), "SyncStore.SynchronizedDictionary", "2\u0118" };
            yield return new object[] { StoreFactory.CreateQuickHashSyncStore("q", t, 2), "Storage4.LockedStore", "2S0" };
        }

        [Theory]
        [MemberData(nameof(KeyedStores))]
        public void KeyedStoresAddGetIndexRemoveAndList(IStoreDict store, string copy, string name)
        {
            Assert.Equal(copy, store.GetType().FullName);
            store.Add("a", "one");
            // The indexer setter must add a new key just as Add does.
            store["b"] = "two";
            store.Add("c", "three");
            Assert.Equal("one", store["a"]);
            Assert.Equal("two", store.Get("b"));
            Assert.Equal("one", store.Get("a"));
            store.Remove("a");
            Assert.False(store.Contains("a"));
            // Get returns null for a missing key instead of throwing.
            Assert.Null(store.Get("a"));
            // The remaining items must be listed in insertion order, so even the hashed stores
            // keep that order here.
            Assert.Equal(new[] { "two", "three" }, Array.ConvertAll((string[])store.GetItemList(), s => s));
            Assert.Equal(name, store.Name);
            store.Clear();
            Assert.Equal(0, store.Count());
        }

        [Fact]
        public void ArrayStoresMatchByKeyEqualsAndFixedStoreKeepsItsSlots()
        {
            IStoreDict array = StoreFactory.CreateArrayDictStore("a", false, 4, typeof(Rec));
            array.Add("x", new Rec("x"));
            array["y"] = new Rec("y");
            // Adding an existing key again doesn't add a second entry, so the count stays at 2.
            array.Add("x", new Rec("x"));
            Assert.Equal(2, array.Count());
            Assert.Equal("y", ((Rec)array["y"]).K);
            array.Remove("x");
            Assert.Equal("1Array", array.Name);
            Assert.IsType<Rec[]>(array.GetItemList());
            // Items must implement IArrayItem; a plain string fails the cast.
            Assert.Throws<InvalidCastException>(() => array.Add("z", "not an item"));

            // The fixed store holds two slots: a third Add throws, and Remove empties a slot
            // without shrinking Count.
            IStoreDict fixedStore = StoreFactory.CreateFixedArrayDictStore("f", false, 2, typeof(Rec));
            fixedStore.Add("x", new Rec("x"));
            fixedStore.Add("y", new Rec("y"));
            Assert.Throws<IndexOutOfRangeException>(() => fixedStore.Add("z", new Rec("z")));
            fixedStore.Remove("y");
            Assert.Equal(2, fixedStore.Count());
            Assert.True(fixedStore.Contains("x") && !fixedStore.Contains("y"));
        }

        [Fact]
        public void SynchronizedArrayStoresAreRefused()
        {
            Assert.Throws<NotSupportedException>(() => StoreFactory.CreateArrayDictStore("a", true, 4));
            Assert.Throws<NotSupportedException>(() => StoreFactory.CreateFixedArrayDictStore("f", true, 4, typeof(Rec)));
        }

        /// <summary>
        /// Each row is the list store, its expected full type name and its expected Name.
        /// </summary>
        public static IEnumerable<object[]> ListStores()
        {
            Type t = typeof(string);
            yield return new object[] { StoreFactory.CreateListStore("l", false, t), "ListStorage.ArrayListWrapper", "2S15976" };
            yield return new object[] { StoreFactory.CreateListStore("l", true, t), "ThreadSafeCollections.SynchronizedArrayList", "2 List Item(s)" };
            yield return new object[] { StoreFactory.CreateListLockStore("k", t), "SynchronizedLists.SynchronizedList", "2S3198" };
        }

        [Theory]
        [MemberData(nameof(ListStores))]
        public void ListStoresKeepOrderAndPositions(IStoreList list, string copy, string name)
        {
            Assert.Equal(copy, list.GetType().FullName);
            list.Add("b");
            list.Add("a");
            list.Add("c");
            Assert.Equal("a", list[1]);
            Assert.Equal(2, list.IndexOf("c"));
            list.Remove("a");
            Assert.Equal(new[] { "b", "c" }, (string[])list.GetItemList());
            // The overload with a start index returns the items from that position on, here only
            // "c".
            Assert.Equal(new object[] { "c" }, list.GetItemList(1));
            Assert.Equal(name, list.Name);
        }

        [Theory]
        [InlineData(false, "Common.BinarySortedList", "2S3332")]
        [InlineData(true, "Common.BinarySortedSyncList", "2 objects contained by ")]
        public void BinarySortedListsKeepItemsSorted(bool synchronized, string copy, string name)
        {
            // Items are kept sorted on insert, so "a" lands at index 0 even though it was added
            // last.
            ISortedList list = StoreFactory.CreateBinarySortedList("s", synchronized, typeof(string));
            Assert.Equal(copy, list.GetType().FullName);
            list.Add("b");
            list.Add("c");
            list.Add("a");
            Assert.Equal("a", list[0]);
            // After sorting the order is a, b, c, so "c" is found at 2.
            Assert.Equal(2, list.BinarySearch("c"));
            list.Remove("a");
            Assert.Equal(new[] { "b", "c" }, (string[])list.GetItemList());
            Assert.Equal(name, list.Name);
        }

        [Fact]
        public void CustomHashTableAndLockServeTheStores()
        {
            CustomHashTable table = new CustomHashTable();
            table["a"] = 1;
            // Items returns the stored values, not the keys.
            Assert.Equal(new object[] { 1 }, table.Items);
            CustomRWLock rw = new CustomRWLock();
            rw.AcquireWriterLock();
            Assert.True(rw.IsWriterLockHeld);
            rw.ReleaseWriterLock();
            Assert.False(rw.IsWriterLockHeld);
        }
    }
}
