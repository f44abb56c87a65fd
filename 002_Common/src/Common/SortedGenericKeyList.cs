/*
 * Holds items of T in a list that every member except List locks on. The list stays sorted only
 * while callers insert through AddByIndexedKey, because Add simply appends. BinarySearch, the
 * keyed insert and the keyed lookup all order items by Comparer, or by the default comparer when
 * it is null. The range getters return copied arrays, while List hands out the inner list itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Common;

[Serializable]
public class SortedGenericKeyList<T>
{
	public IComparer<T>? Comparer { get; set; }

	/// <summary>
	/// The display name is just the current item count, for example "3".
	/// </summary>
	public string Name => Count().ToString();

	private List<T> myList;

	public SortedGenericKeyList(IComparer<T>? comparer)
	{
		myList = new List<T>();
		Comparer = comparer;
	}

	/// <summary>
	/// An index outside 0 to Count()-1 yields null instead of throwing.
	/// </summary>
	public object? this[int index]
	{
		get
		{
			object result;
			lock (myList)
			{
				result = ((0 > index || index >= Count()) ? null : myList[index]);
			}
			return result;
		}
	}

	public virtual object? Get(int pos)
	{
		return this[pos];
	}

	public void Add(T key)
	{
		lock (myList)
		{
			myList.Add(key);
		}
	}

	/// <summary>
	/// Inserts key at its sorted position and returns that position. For [1,3,5], key 4 gets search
	/// result ~2, so it goes in at 2. Key 3 is found at 1 and placed after it at 2. A match at 0
	/// places the key before it.
	/// </summary>
	public int AddByIndexedKey(T key)
	{
		int result;
		lock (myList)
		{
			int index = 0;
			// Count() locks myList again, which works because Monitor locks are reentrant.
			if (Count() == 0)
			{
				myList.Add(key);
			}
			else
			{
				int foundIndex = BinarySearch(key);
				if (foundIndex == 0)
				{
					index = foundIndex;
					myList.Insert(index, key);
				}
				else if (foundIndex > 0)
				{
					index = foundIndex + 1;
					if (index >= Count())
					{
						myList.Add(key);
					}
					else
					{
						myList.Insert(index, key);
					}
				}
				else if (foundIndex < 0)
				{
					int insertionPoint = ~foundIndex;
					index = insertionPoint;
					myList.Insert(index, key);
				}
			}
			result = index;
		}
		return result;
	}

	/// <summary>
	/// Returns every item from the first one equal to Key through the end. For [1,3,3,5] and key 3,
	/// the search may land on 1 or 2 and walks back to 1, giving [3,3,5]. Key 4 starts at ~(-4)=3,
	/// giving [5].
	/// </summary>
	public virtual T[] GetItemListBasedOnKey(T Key)
	{
		lock (myList)
		{
			int foundIndex = BinarySearch(Key);
			int start = 0;
			if (foundIndex >= 0)
			{
				start = foundIndex;
				IComparer<T> comparer = Comparer ?? Comparer<T>.Default;
				while (start > 0 && comparer.Compare(myList[start - 1], Key) == 0)
				{
					start--;
				}
			}
			else if (foundIndex < 0)
			{
				start = ~foundIndex;
			}
			int total = Count();
			if (start < total)
			{
				int count = total - start;
				return myList.GetRange(start, count).ToArray();
			}
			return new T[0];
		}
	}

	public T[] GetTopRange(int rangeCount)
	{
		lock (myList)
		{
			// Asking for more items than exist returns the whole list.
			if (rangeCount > Count())
			{
				rangeCount = Count();
			}
			return myList.GetRange(0, rangeCount).ToArray();
		}
	}

	public T[] GetBottomRange(int rangeCount)
	{
		lock (myList)
		{
			if (rangeCount > Count())
			{
				rangeCount = Count();
			}
			// For 5 items and rangeCount 2, the copy starts at index 3.
			int index = Count() - rangeCount;
			return myList.GetRange(index, rangeCount).ToArray();
		}
	}

	public virtual int Count()
	{
		lock (myList)
		{
			return myList.Count;
		}
	}

	public virtual bool Contains(T key)
	{
		bool result;
		lock (myList)
		{
			result = myList.Contains(key);
		}
		return result;
	}

	public virtual bool Remove(T key)
	{
		bool result;
		lock (myList)
		{
			result = myList.Remove(key);
		}
		return result;
	}

	public virtual void RemoveRange(int start, int count)
	{
		lock (myList)
		{
			myList.RemoveRange(start, count);
		}
	}

	public void Clear()
	{
		lock (myList)
		{
			myList.Clear();
		}
	}

	public int BinarySearch(T key)
	{
		int result;
		lock (myList)
		{
			result = myList.BinarySearch(key, Comparer);
		}
		return result;
	}

	public int IndexOf(T value)
	{
		int result;
		lock (myList)
		{
			result = myList.IndexOf(value);
		}
		return result;
	}

	public int IndexOf(T value, int startIndex)
	{
		int result;
		lock (myList)
		{
			result = myList.IndexOf(value, startIndex);
		}
		return result;
	}

	public int IndexOf(T value, int startIndex, int count)
	{
		int result;
		lock (myList)
		{
			result = myList.IndexOf(value, startIndex, count);
		}
		return result;
	}

	public void RemoveAt(int index)
	{
		lock (myList)
		{
			myList.RemoveAt(index);
		}
	}

	public void TrimToSize()
	{
		lock (myList)
		{
			myList.TrimExcess();
		}
	}

	public override string ToString()
	{
		return Name;
	}

	public List<T> List => myList;
}
