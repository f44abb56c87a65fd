using Common;
using Xunit;

namespace Tests
{
    public class StoreTests
    {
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
            Assert.Equal(new[] { "two" }, (string[])store.GetItemList());
        }
    }
}
