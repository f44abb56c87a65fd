/*
 * Wraps an ArrayList as an IStoreList and keeps an element type, which is used only when items are
 * copied out into a typed array. Most members pass straight to the ArrayList. The indexer's getter
 * returns null outside the range, while its setter and Get let the ArrayList throw. GetItemList
 * builds an array of the stored type so callers can cast it to that element type's array. ToString
 * returns Name, which is the item count followed by a string from the string table.
 */
using System;
using System.Collections;
using Common;

namespace ListStorage
{
    [Serializable]
    internal class ArrayListWrapper : IStoreList
    {
        private ArrayList list;
        /// <summary>
        /// Element type of the arrays made by GetItemList; a constructor given null falls back to
        /// object.
        /// </summary>
        private Type type;

        public string Name => Count().ToString() + HiddenStrings.StringTable.GetString(15976);

        private void Initialize(string name)
        {
        }

        protected ArrayList GetItems()
        {
            return list;
        }

        public object this[int index]
        {
            get
            {
                // For example, index 5 on a list of 3 items returns null instead of throwing.
                if (index >= 0 && index < Count())
                {
                    return list[index];
                }
                else
                {
                    return null;
                }
            }
            // The setter has no range check, so the ArrayList throws for any index outside 0 to
            // Count-1.
            set => list[index] = value;
        }

        public ArrayListWrapper(string name) 
            : base()
        {
            Initialize(name);
            list = new ArrayList();
            type = typeof(object);
        }

        public ArrayListWrapper(string name, int capacity)
            : base()
        {
            Initialize(name);
            list = new ArrayList(capacity);
            type = typeof(object);
        }


        public ArrayListWrapper(string name, Type type)
            : base()
        {
            Initialize(name);
            list = new ArrayList();
            this.type = type ?? typeof(object);
        }

        public ArrayListWrapper(string name, int capacity, Type type)
            : base()
        {
            Initialize(name);
            list = new ArrayList(capacity);
            this.type = type ?? typeof(object);
        }

        public virtual object Get(int index)
        {
            return list[index];
        }

        public virtual int Add(object value)
        {
            return list.Add(value);
        }

        public virtual object[] GetItemList()
        {
            // If type is string, this creates a string[]; the cast to object[] works for reference
            // element types through array covariance.
            object[] array = 
                (object[])Array.CreateInstance(type, list.Count);
            
            // CopyTo throws if a stored item cannot be assigned to the element type.
            list.CopyTo(array, 0);
            return array;
        }

        public object[] GetItemList(int index)
        {
            object[] arr = null;
            int count;

            // Number of items from index to the end. For example, with 5 items, index 2 gives 3
            // items (positions 2 to 4), index 5 gives an empty array, and index 6 gives -1 and
            // throws.
            count = list.Count - index;

            if (count < 0)
            {
                throw new IndexOutOfRangeException(HiddenStrings.StringTable.GetString(15992));
            }
            else
            {
                arr = (object[])Array.CreateInstance(type, count);
            }
            
            // The copy is skipped for an empty result, so index equal to Count just returns the
            // zero-length array.
            if (count > 0)
            {
                list.CopyTo(index, arr, 0, arr.Length);
            }
            
            return arr;
        }

        public virtual int Count()
        {
            return list.Count;
        }

        public virtual bool Contains(object value)
        {
            return list.Contains(value);
        }

        /// <summary>
        /// Removes only the first equal item, and does nothing if there is none.
        /// </summary>
        public virtual void Remove(object value)
        {
            list.Remove(value);
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// The list must already be sorted. When the value is absent, ArrayList returns the bitwise
        /// complement of the insertion point.
        /// </summary>
        public int BinarySearch(object value)
        {
            return list.BinarySearch(value);
        }
        
        public int BinarySearch(object value, IComparer comparer)
        {
            return list.BinarySearch(value, comparer);
        }

        public int BinarySearch(int index, int count, object value, IComparer comparer)
        {
            return list.BinarySearch(index, count, value, comparer);
        }

        public int IndexOf(object value)
        {
            return list.IndexOf(value);
        }

        public int IndexOf(object value, int startIndex)
        {
            return list.IndexOf(value, startIndex);
        }

        public int IndexOf(object value, int startIndex, int count)
        {
            return list.IndexOf(value, startIndex, count);
        }

        public void Insert(int index, object value)
        {
            list.Insert(index, value);
        }
        
        public void RemoveAt(int index)
        {
            list.RemoveAt(index);
        }

        public void TrimToSize()
        {
            list.TrimToSize();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
