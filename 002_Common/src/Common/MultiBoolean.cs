using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Common
{
    /// <summary>
    /// 可任意定义的多个Bool值数组集合对象，比如Convert.ToBoolean("true")可快速转为一个bool值，如果是多个bool组，可自身操作
    /// </summary>
    public class MultiBoolean
    {
        /// <summary>
        /// Position for Set(bool); it is separate from the names and only grows, so it throws once
        /// it passes Count.
        /// </summary>
        private int index;
        private IList<MultiBoolItem> list;
        private IDictionary<string, int> dict;
        /// <summary>
        /// Each name's slot equals its position in list because both grow together in SetItemName.
        /// </summary>
        private int sequence;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MultiBoolean(int count)
        {
            // One unnamed slot per count, so Set(bool) and indexed Set or Get work at once.
            list = new List<MultiBoolItem>(count);
            for (int i = 0; i < count; i++) list.Add(new MultiBoolItem(string.Empty, false));
            dict = new Dictionary<string, int>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(int index, bool value)
        {
            this.list[index].Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(string name, bool value)
        {
            // An unregistered name throws KeyNotFoundException.
            Int32 index = this.dict[name];
            this.list[index].Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Get(int index)
        {
            return this.list[index].Value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int SetItemName(string name)
        {
            // A slot made by the constructor is named first; past those, a new slot is appended.
            if (sequence < this.list.Count) this.list[sequence].Name = name;
            else this.list.Add(new MultiBoolItem(name, false));
            int seq = sequence;
            // A duplicate name throws here after the slot was already taken, leaving list ahead of
            // dict.
            this.dict.Add(name, seq);
            sequence++;
            return seq;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Set(bool value)
        {
            this.list[this.index].Value = value;
            ++this.index;
        }

        public bool IsAllTrue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                foreach (var vi in list)
                {
                    if (vi.Value == false)
                        return false;
                }
                // An empty set reports true.
                return true;
            }
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.list.Count; }
        }
    }
}
