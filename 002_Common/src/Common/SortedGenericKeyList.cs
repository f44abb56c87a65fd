using System;
using System.Collections;
using System.Collections.Generic;

namespace Common;

[Serializable]
public class SortedGenericKeyList<T>
{
	public IComparer<T>? Comparer { get; set; }

	public string Name => Count().ToString();

	private List<T> myList;

	public SortedGenericKeyList(IComparer<T>? comparer)
	{
		myList = new List<T>();
		Comparer = comparer;
	}

	public object? this[int index]
	{
		get
		{
			object result;
			lock (myList)
			{
				// An index out of range yields null instead of throwing.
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

	public int AddByIndexedKey(T key)
	{
		int result;
		lock (myList)
		{
			int num = 0;
			// Count() takes the same lock again, which is allowed because Monitor locks are
			// reentrant.
			if (Count() == 0)
			{
				myList.Add(key);
			}
			else
			{
				int num2 = BinarySearch(key);
				// A match at index 0 inserts the key before the matched element instead.
				if (num2 == 0)
				{
					num = num2;
					myList.Insert(num, key);
				}
				else if (num2 > 0)
				{
					// On an exact match the key goes just after the matched element, and it is
					// appended when that position is past the end.
					num = num2 + 1;
					if (num >= Count())
					{
						myList.Add(key);
					}
					else
					{
						myList.Insert(num, key);
					}
				}
				else if (num2 < 0)
				{
					// The complement of a negative search result is the insertion point, so -3
					// becomes index 2.
					int num3 = ~num2;
					num = num3;
					myList.Insert(num, key);
				}
			}
			result = num;
		}
		return result;
	}

	public virtual T[] GetItemListBasedOnKey(T Key)
	{
		lock (myList)
		{
			int num = BinarySearch(Key);
			int num2 = 0;
			if (num >= 0)
			{
				num2 = num;
				IComparer<T> comparer = Comparer ?? Comparer<T>.Default;
				while (num2 > 0 && comparer.Compare(myList[num2 - 1], Key) == 0)
				{
					num2--;
				}
			}
			else if (num < 0)
			{
				// When the key is absent, the range starts at the first element greater than it.
				// The result is empty when that position is past the end.
				num2 = ~num;
			}
			int num3 = Count();
			if (num2 < num3)
			{
				int count = num3 - num2;
				return myList.GetRange(num2, count).ToArray();
			}
			return new T[0];
		}
	}

	public T[] GetTopRange(int rangeCount)
	{
		lock (myList)
		{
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
			// With Count 10 and rangeCount 3, the last three items start at index 7.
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

	/// <summary>
	/// The result is meaningful only while the list stays ordered by Comparer. Add appends without
	/// keeping that order.
	/// </summary>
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

	/// <summary>
	/// This exposes the inner list, and access through it is not locked.
	/// </summary>
	public List<T> List => myList;
}
