/*
 * Flattens an object graph into a list of name/value pairs, with one entry for each leaf value
 * reached through public instance fields, non-indexed properties and the elements of enumerables.
 * FetchMembers resets the shared path and then starts the recursive walk.
 */
using System;
using System.Collections;
using System.Reflection;

namespace Common
{
    public class ObjectMembersInfoProvider
    {
        public static ObjectMembersInfoProvider ObjectMembersInfoProviderObj = new ObjectMembersInfoProvider();

        // Objects currently being walked, from the root down to the current one.
        private ArrayList path = new ArrayList();

        public ArrayList FetchMembers(Object o, String name)
        {
            // The path list is per-instance state shared through the static instance, so
            // concurrent calls must run one at a time.
            lock (this)
            {
                ArrayList list = new ArrayList();
                path.Clear();
                fetchMembers(list, o, null);
                return list;
            }
        }

        private void fetchMembers(ArrayList list, Object o, String s)
        {
            if (o == null)
            {
                return;
            }
            if (o.GetType() == typeof(DBNull))
            {
                return;
            }
            Type t = o.GetType();
            // Strings, byte arrays and all value types, structs included, become a single entry
            // through ToString and are not walked. This test runs before the IEnumerable check, so
            // a string or byte[] is never enumerated element by element.
            if (t == typeof(string) || t.IsPrimitive || t.IsValueType || t == typeof(byte[]))
            {
                // A leaf with no member name, such as a root value or a collection element, takes
                // its type name instead. For example, an element "x" of a List<string> gives
                // ("String", "x").
                if (s == null)
                {
                    s = t.Name;
                }
                list.Add(new NameValuePair(s, o.ToString()));
                return;
            }

            // An object already on the current path is not walked again.
            for (int k = 0; k < path.Count; k++)
            {
                if (Object.ReferenceEquals(path[k], o))
                {
                    return;
                }
            }
            // The object is popped again on both return paths below, so only ancestors stay on the
            // path. A cycle back to an ancestor stops, but an object reached through two sibling
            // members is walked twice.
            path.Add(o);

            bool iterator = o is IEnumerable;
            if (iterator)
            {
                IEnumerable iterable = (IEnumerable)o;
                IEnumerator enumerator = iterable.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        Object current1 = enumerator.Current;
                        fetchMembers(list, current1, null);
                    }
                }
                finally
                {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }
                path.RemoveAt(path.Count - 1);
                return;
            }
           
            MemberInfo[] members = t.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
            for (int i = 0; i < members.Length; i++)
            {
                MemberInfo m = members[i];
                if (m.MemberType == MemberTypes.Field)
                {
                    FieldInfo f = (FieldInfo)m;
                    fetchMembers(list, f.GetValue(o), f.Name);
                    continue;
                }
                if (m.MemberType != MemberTypes.Property)
                {
                    continue;
                }
                PropertyInfo p = (PropertyInfo)m;

                // Indexed properties need arguments to read, so they are skipped.
                if (p.GetIndexParameters().Length != 0)
                {
                    continue;
                }
                fetchMembers(list, p.GetValue(o, null), p.Name);
            }
            path.RemoveAt(path.Count - 1);
        }

        public void DeepCopy(Object from, Object to)
        {
        }

    }
}
