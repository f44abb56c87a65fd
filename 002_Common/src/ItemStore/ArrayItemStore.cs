/*
 * Keeps IArrayItem entries in an ArrayList and finds them by scanning in order, asking each entry
 * whether it matches a key through KeyEquals, where 0 means a match. Add, the indexer, Get,
 * Contains and Remove all rely on this linear scan, so each costs time in proportion to the number
 * of entries. Adding under a key that already matches replaces that entry in place instead of
 * appending, so a key maps to at most one entry as long as every insert goes through Add.
 * GetItemList copies the entries into a typed array of the type chosen at construction.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Common;

namespace ItemStore
{
    /// <summary>
    /// 字典数组，适用的数据量较少的情况
    /// </summary>
    internal class ArrayItemStore : IStoreDict
    {
        /// <summary>
        /// Declared as object, so every use casts it back to ArrayList.
        /// </summary>
        private object _itemlist;
        private Type _type;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayItemStore(string name, int capacity)
        {
            _itemlist = new ArrayList(capacity);
            this.SetName(name);

            // With this constructor the typed copy in GetItemList uses IArrayItem; the other
            // constructor takes the element type from its caller.
            _type = typeof(IArrayItem);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArrayItemStore(string name, int capacity, Type type)
        {
            _itemlist = new ArrayList(capacity);
            // Every stored entry must be castable to this type, or ToArray in GetItemList throws.
            this._type = type;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The name is built from the current count, so three entries give "3Array", and it
                // changes as entries come and go.
                return this.Count().ToString() + "Array";
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetName(String name)
        {
        }

        public object[] ItemList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return this.GetItemList(); }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ArrayList GetItemArray()
        {
            return (ArrayList)_itemlist;
        }

        public object this[object key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null key returns null without scanning.
                if (key != null)
                {
                    return this.Get(key);
                }
                return null;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value == null)
                {
                    throw new NullReferenceException("注册的值不能为null");
                }
                if (value is IArrayItem)
                {
                    this.Add(key, (IArrayItem)value);
                    return;
                }
                else
                {
                    throw new InvalidCastException("转换类型无效,必须是IArrayItem的实现");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(object key, object value)
        {
            if (value == null)
            {
                throw new NullReferenceException("注册的值不能为null");
            }
            if (!(value is IArrayItem))
            {
                throw new InvalidCastException("转换类型无效,必须是IArrayItem的实现");
            }

            IArrayItem item; // 单个类型 变量
            bool flag = false;
            int i;

            // 遍历 已经注册的 信息序列表
            for (i = 0; i < this.Count(); i++)
            {
                // 按顺序，取 其中的一个 信息
                item = (IArrayItem)((ArrayList)_itemlist)[i];
                // 如果相等，表示，已经注册过的 信息类型，不再注册
                if (item.KeyEquals(key) == 0)
                {
                    // After the break, i still holds the matching position, and the code below
                    // reuses it to overwrite that slot.
                    flag = true;
                    break;
                }
            }
            // 如果是 true ，表示，以前没有 注册过，可以 注册
            if (!flag)
            {
                // 添加到 数组列表
                this.GetItemArray().Add(value);
            }
            else
            {
                // 否则，就覆盖以前的值 -- 即是 更新，哈哈哈
                ((ArrayList)_itemlist)[i] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Get(object key)
        {
            // 遍历 数组 成员
            for (int i = 0; i < this.Count(); i++)
            {
                // 取 成员
                IArrayItem item = (IArrayItem)((ArrayList)_itemlist)[i];
                // The first match in list order wins.
                if (item.KeyEquals(key) == 0)  // 如果 想等
                {
                    // 返回 查询到的 信息
                    return (IArrayItem)((ArrayList)_itemlist)[i];
                }
            }
            // 没有查询到
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object[] GetItemList()
        {
            // The returned array is a copy, so changing it does not change the store.
            return (object[])((ArrayList)_itemlist).ToArray(this._type); // 返回 信息列表
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int Count()
        {
            return ((ArrayList)_itemlist).Count; // 返回 数量
        }

        /// <summary>
        /// Virtual so a subclass can change the test; a found entry is not null because Add rejects
        /// null values.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Contains(object key)
        {
            // 通过 是否获取到，判断 是否包含
            return this.Get(key) != null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object key)
        {
            bool flag = false;
            IArrayItem item;
            int i = 0;
            while (true)
            {
                if (i >= this.Count())
                {
                    break;
                }

                item = (IArrayItem)((ArrayList)_itemlist)[i];
                if (item.KeyEquals(key) == 0)
                {
                    flag = true;
                    break;
                }

                ++i;
            }


            // Only the first matching entry is removed; a key with no match leaves the list
            // unchanged.
            if (flag)
            {
                ((ArrayList)_itemlist).RemoveAt(i);
            }

            return;
        }

        // 移除 所有的 注册信息。所谓的 清空
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            ((ArrayList)_itemlist).Clear();
        }
    }
}
