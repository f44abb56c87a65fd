using System;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using SyncDictionary;
using Storage3;
using Storage2;
using Storage6;
using SyncStore;
using Storage;
using ItemStore;
using ArrayStorage;
using ThreadSafeCollections;
using ListStorage;
using SynchronizedLists;

// Suppress warning -  declaration is already obsolete ?????
#pragma warning disable 612, 618
#pragma warning disable 162, 0114

namespace Common {
#region Store Factory Class

/// <summary>
/// Factory class to create different underlying stores
/// </summary>
public partial class StoreFactory {

    // Create a new Dictionary Store
    /// <summary>
    /// Create a new Dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <returns>A Dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateDictStore(string name, bool synchronized) {
        // With synchronized set, the caller gets a LockedListStore instead of a
        // ListDictionaryStore. Both are returned as IStoreDict, so callers see the same interface
        // either way.
        if (synchronized) {
            return new LockedListStore(name);
        }
        // The unsynchronized store is returned as is. Callers that share it across threads must
        // guard access themselves.
        return new ListDictionaryStore(name);
    }

    // Create a new Dictionary Store
    /// <summary>
    /// Create a new Dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateDictStore(string name, bool synchronized, Type type) {
        // The item type is passed to both branches, so the choice between store classes depends
        // only on synchronized.
        if (synchronized) {
            return new LockedListStore(name, type);
        }
        // This is the same unsynchronized store as the two-argument overload, with the item type
        // passed to its constructor.
        return new ListDictionaryStore(name, type);
    }

    // Create a new Hash Store
    /// <summary>
    /// Create a new Hash store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <returns>A Hash store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashStore(string name, bool synchronized) {
        // The name is written in full because LockedStore exists in both the Storage5 and Storage4
        // namespaces, and neither namespace is imported here. Changing the qualifier changes which
        // store class is built.
        if (synchronized) {
            return new Storage5.LockedStore(name);
        }
        // HashStore is built here without a capacity, so it starts at whatever its own default is.
        return new HashStore(name);
    }

    // Create a new Hash Store
    /// <summary>
    /// Create a new Hash store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <returns>A Hash store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashStore(string name, bool synchronized, int capacity) {
        // The capacity is passed through unchanged to whichever store is built. The factory does
        // not check it, so any range rule for capacity belongs to the store constructors.
        if (synchronized) {
            return new Storage5.LockedStore(name, capacity);
        }
        // This branch mirrors the synchronized branch above, minus the lock wrapper.
        return new HashStore(name, capacity);
    }

    // Create a new Hash Store
    /// <summary>
    /// Create a new Hash store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Hash store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashStore(string name, bool synchronized, Type type) {
        // This is the Storage5 locked store, not the Storage4 one used by
        // CreateQuickHashSyncStore.
        if (synchronized) {
            return new Storage5.LockedStore(name, type);
        }
        // The item type goes straight to HashStore.
        return new HashStore(name, type);
    }

    // Create a new Hash Store
    /// <summary>
    /// Create a new Hash store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Hash store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashStore(string name, bool synchronized, int capacity, Type type) {
        // Name, capacity and type are passed to the constructor in that order. The same order is
        // kept across the overloads so the store types stay interchangeable.
        if (synchronized) {
            return new Storage5.LockedStore(name, capacity, type);
        }
        // This is the unsynchronized counterpart, with the same argument order as the line above.
        return new HashStore(name, capacity, type);
    }

    // Create a new Hash Lock Store
    /// <summary>
    /// Create a new Hash lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <returns>A Hash lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashLockStore(string name) {
        // This always returns a LockedHashStore. There is no unsynchronized choice in this family.
        return new LockedHashStore(name);
    }

    // Create a new Hash Lock Store
    /// <summary>
    /// Create a new Hash lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <returns>A Hash lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashLockStore(string name, int capacity) {
        // The capacity is forwarded without any check.
        return new LockedHashStore(name, capacity);
    }

    // Create a new Hash Lock Store
    /// <summary>
    /// Create a new Hash lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Hash lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashLockStore(string name, Type type) {
        // The item type is forwarded without any check.
        return new LockedHashStore(name, type);
    }

    // Create a new Hash Lock Store
    /// <summary>
    /// Create a new Hash lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Hash lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHashLockStore(string name, bool synchronized, int capacity, Type type) {
        // Only name, capacity and type reach the constructor.
        return new LockedHashStore(name, capacity, type);
    }

    // Create a new Hybrid Dictionary Store
    /// <summary>
    /// Create a new Hybrid dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <returns>A Hybrid dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHybridDictStore(string name, bool synchronized) {
        // The hybrid family uses SynchronizedDictionary when locked and NamedDictionary when not.
        if (synchronized) {
            return new SynchronizedDictionary(name);
        }
        // NamedDictionary is returned here with its own default capacity.
        return new NamedDictionary(name);
    }

    // Create a new Hybrid Dictionary Store
    /// <summary>
    /// Create a new Hybrid dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <returns>A Hybrid dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHybridDictStore(string name, bool synchronized, int capacity) {
        // The same capacity value reaches either class, so switching synchronized on or off keeps
        // the initial sizing.
        if (synchronized) {
            return new SynchronizedDictionary(name, capacity);
        }
        // This is the unsynchronized counterpart to the branch above, with the same capacity.
        return new NamedDictionary(name, capacity);
    }

    // Create a new Hybrid Dictionary Store
    /// <summary>
    /// Create a new Hybrid dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Hybrid dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHybridDictStore(string name, bool synchronized, Type type) {
        // The item type reaches either class unchanged.
        if (synchronized) {
            return new SynchronizedDictionary(name, type);
        }
        return new NamedDictionary(name, type);
    }

    // Create a new Hybrid Dictionary Store
    /// <summary>
    /// Create a new Hybrid dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A Hybrid dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateHybridDictStore(string name, bool synchronized, int capacity, Type type) {
        // This overload carries all three settings: name, capacity and item type.
        if (synchronized) {
            return new SynchronizedDictionary(name, capacity, type);
        }
        return new NamedDictionary(name, capacity, type);
    }

    // Create a new Array Dictionary Store
    /// <summary>
    /// Create a new Array dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of store</param>
    /// <returns>An Array dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateArrayDictStore(string name, bool synchronized, int capacity) {
        if (synchronized) {
            throw new NotSupportedException("No synchronized array store");
        }
        // This builds an ArrayItemStore with the given capacity. The capacity is required by every
        // overload in this family.
        return new ArrayItemStore(name, capacity);
    }

    // Create a new Array Dictionary Store
    /// <summary>
    /// Create a new Array dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>An Array dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateArrayDictStore(string name, bool synchronized, int capacity, Type type) {
        if (synchronized) {
            throw new NotSupportedException("No synchronized array store");
        }
        return new ArrayItemStore(name, capacity, type);
    }

    // Create a new Array Dictionary Store
    /// <summary>
    /// Create a new Fixed Array dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of store</param>
    /// <returns>An Array dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateFixedArrayDictStore(string name, bool synchronized, int capacity) {
        if (synchronized) {
            throw new NotSupportedException("No synchronized array store");
        }
        // The fixed array family builds ObjectArrayStore, a different class from the
        // ArrayItemStore used by the plain array family.
        return new ObjectArrayStore(name, capacity);
    }

    // Create a new Array Dictionary Store
    /// <summary>
    /// Create a new fixed Array dictionary store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>An Array dictionary store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateFixedArrayDictStore(string name, bool synchronized, int capacity, Type type) {
        if (synchronized) {
            throw new NotSupportedException("No synchronized array store");
        }
        return new ObjectArrayStore(name, capacity, type);
    }

    // Create a new List Store
    /// <summary>
    /// Create a new List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <returns>A List store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListStore(string name, bool synchronized) {
        // The list stores return IStoreList, not IStoreDict, so they cannot stand in for the
        // dictionary stores above.
        if (synchronized) {
            return new SynchronizedArrayList(name);
        }
        // ArrayListWrapper is the unlocked list. Concurrent callers need their own locking.
        return new ArrayListWrapper(name);
    }

    // Create a new List Store
    /// <summary>
    /// Create a new List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <returns>A List store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListStore(string name, bool synchronized, int capacity) {
        // The capacity is forwarded to either list class.
        if (synchronized) {
            return new SynchronizedArrayList(name, capacity);
        }
        return new ArrayListWrapper(name, capacity);
    }

    // Create a new List Store
    /// <summary>
    /// Create a new List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A List store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListStore(string name, bool synchronized, Type type) {
        // The item type is forwarded to either list class.
        if (synchronized) {
            return new SynchronizedArrayList(name, type);
        }
        return new ArrayListWrapper(name, type);
    }

    // Create a new List Store
    /// <summary>
    /// Create a new List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A List store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListStore(string name, bool synchronized, int capacity, Type type) {
        // This overload forwards name, capacity and type together.
        if (synchronized) {
            return new SynchronizedArrayList(name, capacity, type);
        }
        return new ArrayListWrapper(name, capacity, type);
    }

    // Create a new List Lock Store
    /// <summary>
    /// Create a new List lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <returns>A List lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListLockStore(string name) {
        // CreateListLockStore always returns a SynchronizedList. That is a different class from
        // the SynchronizedArrayList that CreateListStore returns when synchronized is set.
        return new SynchronizedList(name);
    }

    // Create a new List Lock Store
    /// <summary>
    /// Create a new List lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <returns>A List lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListLockStore(string name, int capacity) {
        // The capacity is forwarded without any check.
        return new SynchronizedList(name, capacity);
    }

    // Create a new List Lock Store
    /// <summary>
    /// Create a new List lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A List lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListLockStore(string name, Type type) {
        // The item type is forwarded without any check.
        return new SynchronizedList(name, type);
    }

    // Create a new List Lock Store
    /// <summary>
    /// Create a new List lock store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A List lock store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreList CreateListLockStore(string name, int capacity, Type type) {
        // This overload forwards name, capacity and type together.
        return new SynchronizedList(name, capacity, type);
    }

    // Create a new Binary Sorted List Store
    /// <summary>
    /// Create a new Binary Sorted List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <returns>A sorted list store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static ISortedList CreateBinarySortedList(string name, bool synchronized) {
        // The sorted lists return ISortedList. The locked and unlocked variants differ only in
        // synchronization.
        if (synchronized) {
            return new BinarySortedSyncList(name);
        }
        // BinarySortedList is the unlocked sorted list.
        return new BinarySortedList(name);
    }

    // Create a new Binary Sorted List Store
    /// <summary>
    /// Create a new Binary Sorted List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <returns>A sorted list store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static ISortedList CreateBinarySortedList(string name, bool synchronized, int capacity) {
        // The capacity is forwarded to either sorted list class.
        if (synchronized) {
            return new BinarySortedSyncList(name, capacity);
        }
        return new BinarySortedList(name, capacity);
    }

    // Create a new Binary Sorted List Store
    /// <summary>
    /// Create a new Binary Sorted List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A sorted list store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static ISortedList CreateBinarySortedList(string name, bool synchronized, Type type) {
        // The item type is forwarded to either sorted list class.
        if (synchronized) {
            return new BinarySortedSyncList(name, type);
        }
        return new BinarySortedList(name, type);
    }

    // Create a new Binary Sorted List Store
    /// <summary>
    /// Create a new Binary Sorted List store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="synchronized">Synchronize the store</param>
    /// <param name="capacity">initial capacity of the store</param>
    /// <param name="type">type of Store items</param>
    /// <returns>A sorted list store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static ISortedList CreateBinarySortedList(string name, bool synchronized, int capacity, Type type) {
        // This overload forwards name, capacity and type together.
        if (synchronized) {
            return new BinarySortedSyncList(name, capacity, type);
        }
        return new BinarySortedList(name, capacity, type);
    }

    // Create a new Quick Hash Store
    /// <summary>
    /// Create a new Quick Hash store
    /// </summary>
    /// <param name="name">Store name</param>
    /// <param name="type">type of Store items</param>
    /// <param name="quickListSize">Quick list size</param>
    /// <returns>A Quick Hash store</returns>
    [MethodImpl(MethodImplOptions.NoInlining)]public static IStoreDict CreateQuickHashSyncStore(string name, Type type, int quickListSize) {
        // The argument order here is name, type, quickListSize, with the type before the size.
        // This is unlike the other factories, which pass capacity before type.
        return new Storage4.LockedStore(name, type, quickListSize);
    }
}

#endregion
}
