/*
 * A small key-value map guarded by a reader/writer lock, backed by a ListDictionary. Each public
 * read (indexer get, Get, Contains, Count, GetItemList) takes the reader lock, and each mutation
 * (indexer set, Add, Remove, Clear) takes the writer lock. Both kinds release the lock in a
 * finally block, so a throwing dictionary call cannot leave it held. The static internal helpers
 * at the bottom only cast their object arguments to ListDictionary, CustomRWLock or ICollection
 * and forward one call, and the instance members route through them.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Common;

namespace SyncDictionary
{
  [Serializable]
  internal partial class LockedListStore : IStoreDict
  {
    /// <summary>
    /// Holds a ListDictionary, created in both constructors; ListDictionary searches linearly, so
    /// lookups grow with the number of entries.
    /// </summary>
    private object store;
    /// <summary>
    /// Element type of the array that GetItemList builds; it is typeof(object) unless a non-null
    /// type reaches the second constructor.
    /// </summary>
    private System.Type itemType;
    /// <summary>
    /// A CustomRWLock shared by every accessor; reads may overlap, while writes take the writer
    /// lock.
    /// </summary>
    private object rwLock;

    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Built from the current entry count followed by a table string, so reading Name (and
        // ToString) takes the reader lock through Count and changes as entries are added or
        // removed.
        return (string) ConcatStrings(GetCount(this).ToString(), HiddenStrings.StringTable.GetString(3316));
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetName(string name)
    {
    }

    public object[] ItemList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return (object[]) GetItems(this);
      }
    }

    public object this[object key]
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // A null key yields null without locking or touching the dictionary.
        if (key == null)
          return null;
        AcquireReadLock(rwLock, -1);
        try
        {
          return GetValue(store, key);
        }
        finally
        {
          ReleaseReadLock(rwLock);
        }
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        // Assigning through the indexer replaces an existing key's value, unlike Add.
        AcquireWriteLock(rwLock, -1);
        try
        {
          SetValue(store, key, value);
        }
        finally
        {
          ReleaseWriteLock(rwLock);
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected ListDictionary GetStore()
    {
      // Returns the underlying dictionary itself, so callers using it directly bypass rwLock.
      return (ListDictionary) store;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LockedListStore(string name)
    {
      SetName(name);
      store = new ListDictionary();
      // Untyped stores copy their values into an object[].
      itemType = GetTypeFromHandle(typeof(object).TypeHandle);
      rwLock = new CustomRWLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public LockedListStore(string name, System.Type type)
    {
      // A null type falls back to object, so itemType is never null.
      if (TypesEqual(type, null))
        itemType = GetTypeFromHandle(typeof(object).TypeHandle);
      else
        itemType = type;
      SetName(name);
      store = new ListDictionary();
      rwLock = new CustomRWLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual object Get(object key)
    {
      AcquireReadLock(rwLock, -1);
      try
      {
        return GetValue(store, key);
      }
      finally
      {
        ReleaseReadLock(rwLock);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Add(object key, object value)
    {
      AcquireWriteLock(rwLock, -1);
      try
      {
        // ListDictionary.Add throws ArgumentException when the key already exists; the finally
        // still releases the writer lock.
        AddEntry(store, key, value);
      }
      finally
      {
        ReleaseWriteLock(rwLock);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual object[] GetItemList()
    {
      AcquireReadLock(rwLock, -1);
      object[] items;
      try
      {
        // Sizing and copying happen under one reader lock, so no writer can change the count
        // between them and the array length matches the number of values copied. For example,
        // three entries give an array of length 3 filled from index 0.
        items = (object[]) CreateArray(itemType, GetEntryCount(store));
        CopyToArray(GetValues(store), items, 0);
      }
      finally
      {
        ReleaseReadLock(rwLock);
      }
      return items;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual int Count()
    {
      AcquireReadLock(rwLock, -1);
      try
      {
        return GetEntryCount(store);
      }
      finally
      {
        ReleaseReadLock(rwLock);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Contains(object key)
    {
      AcquireReadLock(rwLock, -1);
      try
      {
        // Checks keys only; a key stored with a null value still counts as present.
        return ContainsKey(store, key);
      }
      finally
      {
        ReleaseReadLock(rwLock);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Remove(object key)
    {
      AcquireWriteLock(rwLock, -1);
      try
      {
        // Removing a key that is absent leaves the dictionary unchanged.
        RemoveEntry(store, key);
      }
      finally
      {
        ReleaseWriteLock(rwLock);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear()
    {
      AcquireWriteLock(rwLock, -1);
      try
      {
        // Takes the writer lock so no reader sees a partly cleared list.
        ClearEntries(store);
      }
      finally
      {
        ReleaseWriteLock(rwLock);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      // Reading Name takes the reader lock through Count.
      return Name;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetCount(object instance)
    {
      // Dispatches to the virtual Count, so an override in a derived class is the one used here.
      return ((LockedListStore) instance).Count();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object ConcatStrings(object first, object second)
    {
      return (object) string.Concat((string) first, (string) second);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetItems(object instance)
    {
      return ((LockedListStore) instance).GetItemList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AcquireReadLock(object lockObject, int millisecondsTimeout)
    {
      ((CustomRWLock) lockObject).AcquireReaderLock(millisecondsTimeout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetValue(object dictionary, object key)
    {
      return (object) ((ListDictionary) dictionary)[key];
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ReleaseReadLock(object lockObject)
    {
      ((CustomRWLock) lockObject).ReleaseReaderLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AcquireWriteLock(object lockObject, int millisecondsTimeout)
    {
      ((CustomRWLock) lockObject).AcquireWriterLock(millisecondsTimeout);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetValue(object dictionary, object key, object value)
    {
      ((ListDictionary) dictionary)[key] = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ReleaseWriteLock(object lockObject)
    {
      ((CustomRWLock) lockObject).ReleaseWriterLock();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static System.Type GetTypeFromHandle(RuntimeTypeHandle handle)
    {
      return System.Type.GetTypeFromHandle(handle);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool TypesEqual(System.Type first, System.Type second)
    {
      // Uses the Type equality operator, so TypesEqual(null, null) is true, which is the check the
      // second constructor relies on.
      return first == second;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void AddEntry(object dictionary, object key, object value)
    {
      ((ListDictionary) dictionary).Add(key, value);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static int GetEntryCount(object dictionary)
    {
      return ((ListDictionary) dictionary).Count;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object CreateArray(System.Type elementType, int length)
    {
      // Array.CreateInstance builds an array whose runtime element type is elementType, so the
      // copy into it needs values storable in that type.
      return (object) System.Array.CreateInstance(elementType, length);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static object GetValues(object dictionary)
    {
      return (object) ((ListDictionary) dictionary).Values;
    }

    /// <summary>
    /// Copies every value in dictionary order starting at the given index, so the target array must
    /// have room for all of them after that index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void CopyToArray(object collection, object array, int index)
    {
      ((ICollection) collection).CopyTo((System.Array) array, index);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static bool ContainsKey(object dictionary, object key)
    {
      return ((ListDictionary) dictionary).Contains(key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void RemoveEntry(object dictionary, object key)
    {
      ((ListDictionary) dictionary).Remove(key);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void ClearEntries(object dictionary)
    {
      ((ListDictionary) dictionary).Clear();
    }
  }
}
