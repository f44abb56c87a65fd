/*
 * A Hashtable whose Items property returns the stored values as a new object array, so callers can
 * walk or keep them without touching the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Common
{
    public class CustomHashTable : Hashtable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CustomHashTable()
        {
        }

        public object[] Items
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // 开辟新的 一位数组 来保存所有的 HashTable 的值
                object[] items = new object[this.Count];
                // 将值 copy 到 该一位数组
                this.Values.CopyTo(items, 0);
                // The order follows the table's Values enumeration, not insertion order.
                return items;
            }
        }
    }
}
