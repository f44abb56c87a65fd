using System;
using System.Collections.Generic;
using Common;
using Xunit;

namespace Tests
{
    public class KeyedHelperTests
    {
        [Fact]
        public void HashContainerFindsValuesByStructKey()
        {
            HashContainer<int, string> c = HashContainer<int, string>.CreateHashContainer();
            Assert.True(c.Add(7, "seven"));
            Assert.False(c.Add(7, "again"));
            c.AddUpdate(8, "eight");
            c.AddUpdate(8, "EIGHT");
            Assert.True(c.Update(7, "SEVEN"));
            Assert.Equal("SEVEN", c.Get(7));
            Assert.Equal("EIGHT", c.Get(new UniqueDescriptor<int>(8)));
            Assert.True(c.Contains(8));
            Assert.True(c.Remove(8));
            Assert.False(c.Update(8, "x"));
            Assert.Equal(new[] { "SEVEN" }, c.Get());
        }

        [Fact]
        public void UniqueDescriptorsWithEqualKeysAreEqualAndOrdered()
        {
            Assert.Equal(new UniqueDescriptor<int>(3), new UniqueDescriptor<int>(3));
            Assert.NotEqual(new UniqueDescriptor<int>(3), new UniqueDescriptor<int>(4));
            Assert.True(new UniqueDescriptor<int>(3).CompareTo(new UniqueDescriptor<int>(7)) < 0);
            Assert.Throws<Exception>(() => new UniqueDescriptor<int>(3).CompareTo(null));
            Assert.Throws<Exception>(() => new UniqueDescriptor<string>(null));
        }

        [Fact]
        public void SortedGenericKeyListInsertsByKeyAndCutsRanges()
        {
            SortedGenericKeyList<int> list = new SortedGenericKeyList<int>(Comparer<int>.Default);
            foreach (int k in new[] { 30, 10, 20, 10 })
                list.AddByIndexedKey(k);
            Assert.Equal(new[] { 10, 10, 20, 30 }, list.List.ToArray());
            Assert.Equal(new[] { 20, 30 }, list.GetItemListBasedOnKey(15));
            Assert.Equal(new[] { 10, 10 }, list.GetTopRange(2));
            Assert.Equal(new[] { 30 }, list.GetBottomRange(1));
            Assert.Null(list[9]);
            Assert.Equal("4", list.Name);
        }

        class Named
        {
            public string Id;
            public override bool Equals(object o) { return o is string s ? s == Id : base.Equals(o); }
            public override int GetHashCode() { return 0; }
        }

        [Fact]
        public void GenericArrayListFindsAndReplacesById()
        {
            GenericArrayList<Named> list = new GenericArrayList<Named>();
            list.Add(new Named { Id = "a" });
            list.Add(new Named { Id = "b" });
            Named c = new Named { Id = "c" };
            list.SetItem(c, "b");
            Assert.Same(c, list.GetItem("c"));
            Assert.True(list.Exists("a"));
            Assert.Null(list[5]);
            list.RemoveItem(c);
            Assert.Equal(1, list.Count);
        }

        [Fact]
        public void ArrayComparerReportsRemovalsThenAdditions()
        {
            ArrayDiffItem[] diff = new ArrayComparer().CompareArray(new[] { 1, 2, 3 }, new[] { 2, 3, 4 });
            Assert.Equal(2, diff.Length);
            Assert.Equal(DiffType.Remove, diff[0].Type);
            Assert.Equal(1, diff[0].Item);
            Assert.Equal(DiffType.Add, diff[1].Type);
            Assert.Equal(4, diff[1].Item);
        }

        class Msg { public string Text; public override string ToString() { return Text; } }

        [Fact]
        public void DataServiceKeepsMessagesSortedPerType()
        {
            DataService service = new DataService();
            service.AddMessageStore(typeof(Msg));
            Msg a = new Msg { Text = "a" }, b = new Msg { Text = "b" }, c = new Msg { Text = "c" };
            Assert.True(service.Add(c, 30));
            Assert.True(service.Add(a, 10));
            Assert.True(service.Add(b, 20));
            Assert.False(service.Add("unregistered", 1));
            Assert.Equal(new object[] { a, b, c }, service.Get(typeof(Msg)));
            Assert.Equal(new object[] { c }, service.Get(typeof(Msg), 25));
            Assert.Equal(new object[] { b, c }, service.GetFrom(typeof(Msg), 15));
            Assert.Equal(2, service.GetListFrom(typeof(Msg), 15).Count());
            Assert.Empty(service.Get(typeof(string)));
        }
    }
}
