/*
 * Keeps keyed entries in one array whose length is fixed at construction and never grows. Entries
 * must implement Common.IArrayItem. Each lookup walks the slots in order and asks the stored item
 * whether it matches the key, treating a result of zero as a match. Add, Get and Remove share this
 * linear scan. The indexer forwards to Get and Add, and Remove keeps entries packed by shifting
 * later slots left. Small static helpers wrap the framework calls on arrays, types and strings.
 */
namespace ArrayStorage
{
	using System;
	using System.Runtime.CompilerServices;

	[Obsolete]
	internal partial class ObjectArrayStore : Common.IStoreDict
	{
		/// <summary>
		/// Holds the slot array typed as object, and each method casts it back to object[] or
		/// Array. Empty slots are null.
		/// </summary>
		private object items;

		/// <summary>
		/// Element type the slot array was created with, reused so GetItemList builds a copy of the
		/// same array type.
		/// </summary>
		private System.Type elementType;

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Starts with Count, which is the slot capacity rather than the number of filled
				// slots, followed by a table string.
				return (string)ObjectArrayStore.Concat(
					this.Count().ToString(),
					HiddenStrings.StringTable.GetString(1214));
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
				return this.GetItemList();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		protected object[] GetStorage()
		{
			return (object[])this.items;
		}

		public object this[object key]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A null key returns null without scanning or calling KeyEquals.
				if (null != key)
				{
					return this.Get(key);
				}

				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// These checks are the same ones Add makes, so a bad value fails here before Add
				// is reached.
				if (null == value)
				{
					throw new NullReferenceException(HiddenStrings.StringTable.GetString(1230));
				}

				if (value is Common.IArrayItem)
				{
					this.Add(key, value);
				}
				else
				{
					throw new InvalidCastException(HiddenStrings.StringTable.GetString(1310));
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectArrayStore(
			string name,
			int size)
		{
			this.elementType = ObjectArrayStore.ToType(
				typeof(object).TypeHandle);
			this.items =
				(object[])
				ObjectArrayStore.CreateArray(
					this.elementType,
					size);
			this.SetName(name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ObjectArrayStore(
			string name,
			int size,
			System.Type type)
		{
			this.elementType = type;
			// The cast to object[] succeeds only for reference element types, through array
			// covariance. A value type such as int yields an int[], and the cast throws
			// InvalidCastException.
			this.items =
				(object[])
				ObjectArrayStore.CreateArray(
					this.elementType,
					size);
			this.SetName(name);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Add(object key, object item)
		{
			if (null == item)
			{
				throw new NullReferenceException(HiddenStrings.StringTable.GetString(1364));
			}

			if (!(item is Common.IArrayItem))
			{
				throw new InvalidCastException(HiddenStrings.StringTable.GetString(1440));
			}

			object[] slots = (object[])this.items;
			// Ends as the highest-index null slot seen, because the scan keeps going past empty
			// slots to look for an existing key first.
			int freeIndex = -1;
			for (int index = 0; index < slots.Length; ++index)
			{
				if (slots[index] == null)
				{
					freeIndex = index;
					continue;
				}

				Common.IArrayItem existing = (Common.IArrayItem)slots[index];
				// A matching key replaces the stored item in place, so a duplicate key never
				// occupies two slots.
				if (ObjectArrayStore.CompareKeys(existing, key) == 0)
				{
					slots[index] = item;
					return;
				}
			}

			// Every slot holds an item with another key. The array never grows, so the insert
			// fails.
			if (freeIndex < 0)
			{
				throw new IndexOutOfRangeException(HiddenStrings.StringTable.GetString(1530));
			}

			slots[freeIndex] = item;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object Get(object key)
		{
			object[] slots = (object[])this.items;
			// Returns the first matching item in slot order, or null when none matches.
			for (int index = 0; index < slots.Length; ++index)
			{
				if (slots[index] == null)
				{
					continue;
				}

				Common.IArrayItem item = (Common.IArrayItem)slots[index];
				if (ObjectArrayStore.CompareKeys(item, key) == 0)
				{
					return item;
				}
			}

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object[] GetItemList()
		{
			// Returns a shallow copy of the same length, null slots included, so changing the
			// returned array leaves the store untouched.
			object[] result = (object[])
				ObjectArrayStore.CreateArray(
					this.elementType,
					((Array)this.items).Length);

			ObjectArrayStore.CopyToArray(
				this.items,
				result,
				0);

			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int Count()
		{
			// This is the array length, so empty slots are counted too.
			return ((Array)this.items).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual bool Contains(object key)
		{
			return null != this.Get(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Remove(object key)
		{
			object[] slots = (object[])this.items;
			int index = 0;
			for (; index < slots.Length; ++index)
			{
				if (slots[index] == null)
				{
					continue;
				}

				Common.IArrayItem item = (Common.IArrayItem)slots[index];
				if (ObjectArrayStore.CompareKeys(item, key) == 0)
				{
					break;
				}
			}

			// The key was not found, so nothing changes.
			if (index == slots.Length)
			{
				return;
			}

			// With a single slot the match is at index 0, so that slot is simply cleared.
			if (slots.Length == 1)
			{
				slots[0] = null;
				return;
			}

			// Shifts every later slot one place left, then clears the last slot. For example,
			// removing B from [A,B,C,null] finds index 1 and copies 2 slots from index 2 to index
			// 1, giving [A,C,null,null]. Array.Copy handles the overlapping ranges correctly.
			int source = index + 1;
			int length = slots.Length - index - 1;
			ObjectArrayStore.CopyRange(
				this.items,
				source,
				this.items,
				index,
				length);
			slots[slots.Length - 1] = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			// Sets every slot to null and keeps the capacity unchanged.
			ObjectArrayStore.ClearRange(
				this.items,
				0,
				((Array)this.items).Length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Concat(object first, object second)
		{
			return string.Concat((string)first, (string)second);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type ToType(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CreateArray(Type type, int length)
		{
			return Array.CreateInstance(type, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int CompareKeys(object item, object key)
		{
			// KeyEquals returns an int, and every caller treats zero as a match.
			return ((Common.IArrayItem)item).KeyEquals(key);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyToArray(object source, object target, int index)
		{
			((Array)source).CopyTo((Array)target, index);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CopyRange(object source, int sourceIndex, object target, int targetIndex, int length)
		{
			Array.Copy((Array)source, sourceIndex, (Array)target, targetIndex, length);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ClearRange(object array, int index, int length)
		{
			Array.Clear((Array)array, index, length);
		}
	}
}
