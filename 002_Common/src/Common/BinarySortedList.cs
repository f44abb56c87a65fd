/*
 * Keeps objects in an ArrayList ordered by a SortedListComparer, so that BinarySearch stays valid.
 * Add uses a binary search to find where each new item goes. Indexing, removal and IndexOf pass
 * straight through to the ArrayList. GetItemList copies the contents into an array of the element
 * type chosen at construction. Name is the item count followed by a string from HiddenStrings.
 */
namespace Common
{
	using System;
	using System.Text;
	using System.Collections;
	
	public class BinarySortedList : ISortedList
	{
		ArrayList					storeItemList;
		Type						itemType;
		SortedListComparer			dataComparer;
		
		private void SetupTheSortedList(string name)
		{
		}
		
		
		public string				Name
		{
			get
			{
				return(this.Count().ToString() + HiddenStrings.StringTable.GetString(3332));
			}
		}
		
		protected ArrayList			StoreItemList
		{
			get
			{
				return(storeItemList);
			}
		}
		
		/// <summary>
		/// Out-of-range indexes return null here, while Get lets the ArrayList throw.
		/// </summary>
		public object this [int index] 
		{
			get
			{ 
				if (index < 0 || index >= this.Count())
				{
					return null;
				}
			
				return(this.storeItemList[index]);
			}
		}
		
		public BinarySortedList (string name)
		{
			this.dataComparer = new SortedListComparer();
		
			SetupTheSortedList(name);
		
			this.storeItemList = new ArrayList();
			this.itemType = Type.GetType("System.Object");
		}
		
		/// <summary>
		/// Creates only the comparer and leaves the store and item type unassigned.
		/// </summary>
		internal BinarySortedList()
		{
			this.dataComparer = new SortedListComparer();
		}
		
		internal BinarySortedList (string name, int capacity)
		{
			this.dataComparer = new SortedListComparer();
			
			this.SetupTheSortedList(name);
			
			this.storeItemList = new ArrayList(capacity);
			this.itemType = Type.GetType("System.Object");
		}
		
		internal BinarySortedList (string name, Type type)
		{
			this.dataComparer = new SortedListComparer();
		
			if (type == null)
				this.itemType = Type.GetType("System.Object");
			else
				this.itemType = type;
		
			this.SetupTheSortedList(name);
		
			this.storeItemList = new ArrayList();
		}
		
		internal BinarySortedList (string name, int capacity, Type type)
		{
			this.dataComparer = new SortedListComparer();
		
			if (type == null)
				itemType = Type.GetType("System.Object");
			else
				itemType = type;
		
			this.SetupTheSortedList(name);
		
			this.storeItemList = new ArrayList(capacity);
		}
		
		public virtual object Get(int pos)
		{
			return(this.storeItemList[pos]);
		}
		
		public virtual int Add(object storeItem)
		{
			int			position;
			int			NewPos;
			IComparable	item;
			int			CompRval;
			
			if(this.storeItemList.Count == 0)
			{
				NewPos = this.storeItemList.Add(storeItem);
			}
			else
			{
				// A hit inserts the new item in front of the equal item already at that index.
				position = this.BinarySearch(storeItem);
				if (position >= 0)
				{
					NewPos = position;
					this.storeItemList.Insert (NewPos, storeItem);
				}
				else
				{
					// A miss returns the bitwise complement of the insertion point. Example: for
					// [1,3,5], adding 4 gives ~2, so NewPos is 2; 5.CompareTo(4) is positive, so 4
					// goes in at 2, giving [1,3,4,5].
					NewPos = ~position;
					if (NewPos < StoreItemList.Count)
					{
						// The stored item must implement IComparable, or this cast throws.
						item = (IComparable)this.StoreItemList[NewPos];
						CompRval = item.CompareTo(storeItem);
						if (CompRval < 0)
							NewPos = NewPos + 1;
						this.storeItemList.Insert (NewPos, storeItem);
					}
					else
					{
						NewPos = this.storeItemList.Add(storeItem);
					}
				}
			}
		
			return NewPos;
		}
		
		public virtual object [] GetItemList()
		{		
			// The array's element type is itemType, so CopyTo throws if any stored item cannot be
			// cast to it.
			object [] localList = (object[]) System.Array.CreateInstance(this.itemType, this.storeItemList.Count);
			
			this.storeItemList.CopyTo(localList, 0);
			
			return localList;
		}

		/// <summary>
		/// Appends the source range to the end without re-sorting it, so BinarySearch stays correct
		/// only if those items sort after the current ones.
		/// </summary>
		public virtual void OverwriteIndexedRange(ArrayList srcList, int srcStart, int srcCount)
		{
			this.StoreItemList.AddRange(srcList.GetRange(srcStart, srcCount));
		}
		
		public virtual int Count()
		{
			return(this.storeItemList.Count);
		}
		
		/// <summary>
		/// Checks with Equals in a linear scan, not with the comparer.
		/// </summary>
		public virtual bool Contains(object storeItem)
		{
			return(this.storeItemList.Contains(storeItem));
		}
		
		public virtual void Remove(object storeItem)
		{
			this.storeItemList.Remove(storeItem);
		}
		
		public virtual void RemoveRange(int start, int count)
		{
			this.StoreItemList.RemoveRange(start, count);
		}
		
		public void Clear()
		{
			this.storeItemList.Clear();
		}
		
		public int BinarySearch(object value)
		{
			return(this.storeItemList.BinarySearch(value, this.dataComparer));
		}
		
		public int IndexOf(object value)
		{
			return(this.storeItemList.IndexOf(value));
		}
		
		public int IndexOf(object value,int startIndex)
		{
			return(this.storeItemList.IndexOf(value, startIndex));
		}
		
		public int IndexOf(object value,int startIndex, int count)
		{
			return(this.storeItemList.IndexOf(value, startIndex, count));
		}
		
		public void RemoveAt(int index)
		{
			this.storeItemList.RemoveAt(index);
		}

		public void TrimToSize()
		{
			this.storeItemList.TrimToSize();
		}
		
		public override string ToString()
		{
			return(this.Name);
		}
	}
}
