using System;

namespace Common
{
    /// <summary>
    /// The message store DataService keeps for one item type: its items as key pairs in a sorted list.
    /// </summary>
    public class TypedStore
    {
        private Type _itemType;
        private ISortedList _storeList;

        public TypedStore(Type itemType)
        {
            _itemType = itemType;
            _storeList = StoreFactory.CreateBinarySortedList(itemType.ToString(), true, typeof(Sorting.SortKeyPair));
        }

        public ISortedList GetStoreList()
        {
            return _storeList;
        }
    }

    public class Resource
    {
        public const string DICTIONARY_STORE_BACKUP_NAME = "DictionaryStoreBackup";
    }
}
