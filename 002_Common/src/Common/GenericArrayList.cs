/*
 * Wraps a List<T> of reference types so items can be added, removed, read by position and found or
 * replaced by an identifier, using each item's own Equals to match that identifier.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    public class GenericArrayList<T> where T : class
    {
        /// <summary>
        /// Items hands out this same list, so callers who change it also change the wrapper.
        /// </summary>
        List<T> m_ActualCollection = new List<T>();

        public int Capacity
        {
            get { return m_ActualCollection.Capacity; }
            set { m_ActualCollection.Capacity = value; }
        }

        public int Count
        {
            get { return m_ActualCollection.Count; }
        }

        public List<T> Items
        {
            get { return m_ActualCollection; }
        }

        public void Add(T item)
        {
            m_ActualCollection.Add(item);
        }


        public T GetItem<V>(V id)
        {
            foreach (T item in m_ActualCollection)
            {
                // The match depends on T's Equals accepting a value of type V; the first match in
                // insertion order wins, else null.
                if (item.Equals(id))
                    return item;
            }

            return null;
        }

        public T this[int index]
        {
            get
            {
                // An out-of-range index, such as -1 or Count, yields null instead of throwing.
                if (index < 0 || index >= m_ActualCollection.Count)
                    return null;

                return m_ActualCollection[index];
            }
        }

        public void SetItem<V>(T item, V id)
        {
            T param = GetItem(id);

            // With no match the list stays unchanged; otherwise the first match is overwritten in
            // place.
            if (param != null)
                m_ActualCollection[m_ActualCollection.IndexOf(param)] = item;
        }

        public void RemoveItem(T item)
        {
            m_ActualCollection.Remove(item);
        }

        public bool Exists<U>(U name)
        {
            foreach (T item in m_ActualCollection)
            {
                if (item.Equals(name))
                    return true;
            }

            return false;
        }
    }
}
