/*
 * Keeps a sorted list of objects paired with comparable keys for each registered item type, and
 * copies those objects back out, either all of them or from a given key onward. Add looks up the
 * store by the object's exact runtime type and inserts a key pair. The read methods binary-search
 * that list with a key pair whose object is null, then copy objects into a fresh list store. Until
 * AddMessageStore registers a type, Add returns false and reads return empty results.
 */
using System;

namespace Common
{
    public class DataService
    {
        /// <summary>
        /// Maps each registered Type to its TypedStore; every method here treats a null lookup as
        /// an unregistered type.
        /// </summary>
        IStoreDict _messageStores;

        public IStoreDict MessageStores
        {
            get { return _messageStores; }
        }

        public DataService()
        {
            _messageStores = (IStoreDict)StoreFactory.CreateDictStore(
                Resource.DICTIONARY_STORE_BACKUP_NAME,
                true, typeof(TypedStore));
        }

        public void AddMessageStore(Type itemType)
        {
            TypedStore item = new TypedStore(itemType);
            // The type is the key, so Add finds this store only for objects of exactly this
            // runtime type.
            _messageStores.Add(itemType, item);
        }

        public bool Add(object obj, IComparable comparerObject)
        {
            TypedStore msi = (TypedStore)_messageStores[obj.GetType()];
            if (msi == null)
                return false;
            // Pairing the object with its key lets the sorted list order entries by the key, which
            // the readers later search on.
            Sorting.SortKeyPair oc = new Sorting.SortKeyPair(obj, comparerObject);

            ((ISortedList)msi.GetStoreList()).Add(oc);

            return true;
        }

        public object[] Get(Type itemType)
        {
            TypedStore msi;
            Sorting.SortKeyPair oc;
            IStoreList aList;
            ISortedList list;

            msi = (TypedStore)_messageStores[itemType];

            if (msi == null)
                return (object[])Array.CreateInstance(itemType, 0);

            // Objects are copied in the list's sorted key order.
            aList = (IStoreList)StoreFactory.CreateListStore(itemType.ToString(), false, itemType);
            list = (ISortedList)msi.GetStoreList();
            for (int i = 0; i < list.Count(); i++)
            {
                oc = (Sorting.SortKeyPair)list[i];
                aList.Add(oc.GetFirst());
            }
            return (object[])aList.GetItemList();
        }

        public object[] Get(Type itemType, IComparable comparerObject)
        {
            TypedStore msi;
            Sorting.SortKeyPair oc;
            IStoreList aList;
            ISortedList list;
            int index, found;

            msi = (TypedStore)_messageStores[itemType];

            if (msi == null)
                return (object[])Array.CreateInstance(itemType, 0);

            // A probe pair with a null object; only its key takes part in the search.
            oc = new Sorting.SortKeyPair(null, comparerObject);
            aList = (IStoreList)StoreFactory.CreateListStore(string.Empty, false, itemType);
            list = (ISortedList)msi.GetStoreList();

            found = list.BinarySearch(oc);
            if (found < 0)
            {
                // A negative result is the complement of the insertion point: with keys 1, 3, 5, 7
                // and a search for 4, ~found is 2, so the objects keyed 5 and 7 are returned.
                for (index = ~found; index < list.Count(); index++)
                {
                    oc = (Sorting.SortKeyPair)list[index];
                    aList.Add(oc.GetFirst());
                }
            }
            else
            {
                // On a match, entries after it are copied, skipping any whose key is the very same
                // object as comparerObject; this is a reference comparison, not equality.
                for (index = found + 1; index < list.Count(); index++)
                {
                    oc = (Sorting.SortKeyPair)list[index];
                    if (oc.GetSecond() != (object)comparerObject)
                        aList.Add(oc.GetFirst());
                }
            }
            return (object[])aList.GetItemList();
        }

        public IStoreList GetListFrom(Type itemType, IComparable comparerObject)
        {
            TypedStore msi;
            IStoreList aList;

            msi = (TypedStore)_messageStores[itemType];

            if (msi == null)
                return aList = (IStoreList)StoreFactory.CreateListStore(string.Empty, false, itemType);

            return GetListFromComparerObject(itemType, comparerObject, msi);
        }

        public object[] GetFrom(Type itemType, IComparable comparerObject)
        {
            TypedStore msi = (TypedStore)_messageStores[itemType];

            if (msi == null)
                return (object[])Array.CreateInstance(itemType, 0);

            else
                return (object[])GetListFromComparerObject(itemType, comparerObject, msi).GetItemList();
        }

        private IStoreList GetListFromComparerObject(Type itemType, IComparable comparerObject, TypedStore msi)
        {
            int index, found;
            Sorting.SortKeyPair oc;
            IStoreList aList;
            ISortedList list;

            aList = (IStoreList)StoreFactory.CreateListStore(string.Empty, false, itemType);
            oc = new Sorting.SortKeyPair(null, comparerObject);
            list = (ISortedList)msi.GetStoreList();

            found = list.BinarySearch(oc);
            if (found < 0)
            {
                index = ~found;
            }
            else
            {
                // Walks back over neighbours whose key is the same reference as comparerObject, so
                // the copy starts at the first of them and, unlike Get, includes the matched
                // entries.
                while (found >= 0)
                {
                    oc = (Sorting.SortKeyPair)list[found];
                    if (oc.GetSecond() != (object)comparerObject)
                        break;
                    found--;
                }
                index = found + 1;
            }

            // Everything from the start index to the end is copied; a start index equal to Count
            // yields an empty list.
            while (index < list.Count())
            {
                oc = (Sorting.SortKeyPair)list[index];
                aList.Add(oc.GetFirst());
                index++;
            }

            return aList;
        }
    }
}
