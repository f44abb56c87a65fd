/*
 * Keeps key/value pairs in a ListDictionary behind the IStoreDict surface, adding a typed snapshot
 * of the values and a display name built from the entry count. The element type for that snapshot
 * is fixed at construction and falls back to object when none or null is given. Reads through the
 * indexer tolerate a null key, while Get, Add, Contains, Remove and the indexer setter pass keys
 * straight to the ListDictionary. The static helpers repeat these operations on untyped arguments
 * and cast them back, so each must get the kind of object it casts to.
 */
namespace Storage3
{
    using System;
    using System.Collections;
	using System.Collections.Specialized;
	
	using System.Runtime.CompilerServices;

	using Common;

    internal partial class ListDictionaryStore : IStoreDict
    {
		/// <summary>
		/// ListDictionary is a linked list searched linearly, so every lookup, add and remove costs
		/// time in proportion to the entry count.
		/// </summary>
		ListDictionary dictionary;
		
		/// <summary>
		/// Element type of the array GetItemList builds; set by both constructors and never null
		/// afterwards.
		/// </summary>
		Type dataType;
		
        public string Name
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get { 
				// The name follows the current count and changes as entries come and go; with
				// three entries it is 3 followed by the table suffix.
				return Count().ToString() + HiddenStrings.StringTable.GetString(32); 
			}
        }

		/// <summary>
		/// The name given to the constructors ends here and is not stored, which is why Name comes
		/// from the count.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyName(string name)
        {
        }

        public object[] ItemList
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Builds a fresh array on each read, so later adds or removes don't show in an
                // array already returned.
                return GetItemList();
            }
        }

        public object this[object key]
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null key gives null here rather than reaching ListDictionary, which rejects
                // null keys; a missing key also gives null, so callers can't tell the two apart.
                if (key != null)
                {
                    return dictionary[key];
                }
                else
                {
                    return null;
                }
            }

			[MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Adds the key or replaces its value, unlike Add, which throws on a key already
                // present; a null key is not screened here and ListDictionary rejects it.
                dictionary[key] = value;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
        protected ListDictionary InnerDictionary()
        {
            // Hands out the live backing list, not a copy, so changes made through it show up in
            // the store.
            return dictionary;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public ListDictionaryStore(string name)
        {
            PrepareRuntime();
            ApplyName(name);
            dictionary = new ListDictionary();
            // Without a type argument the snapshot array is object[].
            dataType = TypeFromHandle(typeof(object).TypeHandle);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public ListDictionaryStore(string name, Type dataType)
        {
            PrepareRuntime();
            // A null type falls back to object, the same default as the one-argument constructor.
            if (SameType(dataType, null))
            {
                this.dataType = TypeFromHandle(typeof(object).TypeHandle);
            }
            else
            {
                this.dataType = dataType;
            }
            ApplyName(name);
            dictionary = new ListDictionary();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object Get(object key)
        {
            // No null check here, unlike the indexer getter: ListDictionary throws for a null key
            // and returns null for a missing one.
            return dictionary[key];
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Add(object key, object value)
        {
            // Throws if the key is already present or null; the indexer setter overwrites instead.
            dictionary.Add(key, value);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual object[] GetItemList()
        {
            // The cast to object[] works only for reference element types, since array covariance
            // doesn't cover value types. Every stored value must also fit dataType for the copy to
            // succeed. With dataType string and values "a" and "b", the result is a string[] of
            // length 2.
            object[] array = (object[])Array.CreateInstance(dataType, dictionary.Count);

            // Copies start at index 0 and fill the array exactly, since its length equals the
            // entry count.
            dictionary.Values.CopyTo(array, 0);

            return array;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public virtual int Count()
        {
            return dictionary.Count;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(object key)
        {
            // Keys match through their own Equals, as the list is created without a comparer; a
            // null key throws.
            return dictionary.Contains(key);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove(object key)
        {
            // A key that isn't present is ignored.
            dictionary.Remove(key);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            dictionary.Clear();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Same count-based text as Name.
            return Name;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetCount(object store)
		{
			
			// store must be a ListDictionaryStore, otherwise the cast throws InvalidCastException.
			return ((ListDictionaryStore)store).Count();
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			
			return (string)first + (string)second;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysTrue()
		{
			
			return true;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool AlwaysFalse()
		{
			
			return false;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetItemsOf(object store)
		{
			
			return ((ListDictionaryStore)store).GetItemList();
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetEntry(object dictionary, object key)
		{
			
			// dictionary must be the backing ListDictionary itself, not the store that wraps it.
			return ((ListDictionary)dictionary)[key];
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetEntry(object dictionary, object key, object value)
		{
			
			((ListDictionary)dictionary)[key] = value;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void PrepareRuntime()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type TypeFromHandle(RuntimeTypeHandle runtimeTypeHandle)
		{
			
			// With typeof(object).TypeHandle this gives typeof(object), the default element type.
			return Type.GetTypeFromHandle(runtimeTypeHandle);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool SameType(Type first, Type second)
		{
			
			// Uses the Type equality operator; compared with null it is true only for a null type.
			return first == second;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddEntry(object dictionary, object key, object value)
		{
			
			((ListDictionary)dictionary).Add(key, value);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int GetEntryCount(object dictionary)
		{
			
			return ((ListDictionary)dictionary).Count;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateArray(Type type, int length)
		{
			
			// Returns the array untyped, so callers cast it; for value-type elements it can't
			// become object[].
			return Array.CreateInstance(type, length);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetValues(object dictionary)
		{
			
			return ((ListDictionary)dictionary).Values;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyValuesTo(object values, object array, int index)
		{
			
			((ICollection)values).CopyTo((Array)array, index);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool HasKey(object dictionary, object key)
		{
			
			return ((ListDictionary)dictionary).Contains(key);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void RemoveEntry(object dictionary, object key)
		{
			
			((ListDictionary)dictionary).Remove(key);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearEntries(object dictionary)
		{
			
			((ListDictionary)dictionary).Clear();
			
		}
    }
}
