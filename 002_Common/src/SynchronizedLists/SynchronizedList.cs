/*
 * Wraps an ArrayList so that several threads can share it, with add, remove, search, insert and
 * copy operations. Each member that reads or changes the list, except GetInnerList, locks the
 * items instance. Most use Monitor.Enter with Exit in a finally block, so an exception thrown by
 * ArrayList still releases the lock. The element type chosen at construction, object by default,
 * sets the runtime type of the arrays that GetItemList returns. Name and ToString report the
 * current count followed by a string from the table.
 */
using System;
using System.Collections;
using System.Threading;

using Common;

namespace SynchronizedLists {

	[Serializable]
	partial class SynchronizedList: IStoreList {

		private ArrayList items;
		/// <summary>
		/// Runtime element type of the arrays built by GetItemList; it is never null, because every
		/// constructor falls back to object.
		/// </summary>
		private Type elementType;

		public string Name {
			get {
				return Count () . ToString () + HiddenStrings.StringTable.GetString(3198);
			}
		}

		private void Initialize (string name) {
		}

		/// <summary>
		/// Hands out the list itself, so callers that use it directly must lock it themselves to
		/// stay in step with the other members.
		/// </summary>
		protected ArrayList GetInnerList () {
			return this . items;
		}

		/// <summary>
		/// An out-of-range index returns null from the getter rather than throwing. The setter has
		/// no such check, so ArrayList throws for a bad index there.
		/// </summary>
		public object this[int index] {
			get {
				if (index >= 0 && index < this.Count () ) {
					lock( this.items )
					{
						return this . items[index];
					}
				}
				return null;
			}
			set {
				lock( this.items )
				{
					this.items[index] = value;
				}//lock
			}
		}

		public SynchronizedList (string name) {
			this . Initialize ( name );
			items = new ArrayList ();
			this . elementType = Type . GetTypeFromHandle (typeof(object).TypeHandle);
		}

		public SynchronizedList(string name, int Capacity) {
			this . Initialize ( name );
			items = new ArrayList(Capacity);
			this . elementType = Type . GetTypeFromHandle (typeof(object).TypeHandle);
		}

		/// <summary>
		/// Passing a null elementType is the same as passing object.
		/// </summary>
		public SynchronizedList(string name, Type elementType) {
			if (elementType == null) {
				this . elementType = Type . GetTypeFromHandle (typeof(object).TypeHandle);
			} else {
				this . elementType = elementType;
			}//if//else
			this . Initialize ( name );
			items = new ArrayList();
		}

		public SynchronizedList(string name, int Capacity, Type elementType) {
			if (elementType == null) {
				this . elementType = Type . GetTypeFromHandle (typeof(object).TypeHandle);
			} else {
				this . elementType = elementType;
			}//if//else
			this.Initialize( name );
			items = new ArrayList(Capacity);
		}

		/// <summary>
		/// Unlike the indexer, a bad index here lets ArrayList throw ArgumentOutOfRangeException.
		/// </summary>
		public virtual  object Get(int index) {
			Monitor.Enter( items );
			try {
				return items[index];
			}finally{
				Monitor.Exit( items );
			}
		}

		public virtual  int Add(object Object) {
			Monitor.Enter( items );
			try{
				return items.Add(Object);
			}finally{
				Monitor.Exit( items );
			}
		}

		/// <summary>
		/// CopyTo throws if any item cannot be stored in an array of elementType. The snapshot is
		/// taken under the lock, so later changes to the list do not alter the returned array.
		/// </summary>
		public virtual  object[] GetItemList() {
			object[] Obj;
			Monitor.Enter( items );
			try{
				Obj = (object[])Array.CreateInstance(this.elementType, items.Count);
				this.items.CopyTo(Obj, 0);
			}finally{
				Monitor.Exit( items );
			}
			return Obj;
		}

		/// <summary>
		/// Returns the items from index StringToPacketLength to the end. For example, with 5 items
		/// and an argument of 2, Len is 3 and items 2 to 4 are copied; with 5 items and an argument
		/// of 5, the result is an empty array.
		/// </summary>
		public object[] GetItemList(int StringToPacketLength) {
			object[] OutArry;
			var Len = 0;
			Monitor.Enter( items );
			try{
				Len = this.items.Count - StringToPacketLength;
				if (Len < 0) {
					throw new IndexOutOfRangeException( HiddenStrings.StringTable.GetString(3214) );
				}//if
				OutArry = (object[])Array.CreateInstance(elementType, Len);
				if (Len > 0) {
					this.items.CopyTo(StringToPacketLength, OutArry, 0, Len);
				}//if
			}finally{
				Monitor.Exit( items );
			}
			return OutArry;
		}

		/// <summary>
		/// Monitor locks are reentrant, so members that already hold the lock can call this without
		/// deadlocking.
		/// </summary>
		public virtual  int Count() {
			Monitor.Enter( items );
			try{
				return items.Count;
			}finally{
				Monitor.Exit( items );
			}
		}

		public virtual  bool Contains(object Object) {
			Monitor.Enter( items );
			try{
				return items.Contains(Object);
			}finally{
				Monitor.Exit( items );
			}
		}

		public virtual  void Remove(object Object) {
			Monitor.Enter( items );
			try{
				items.Remove(Object);
			}finally{
				Monitor.Exit( items );
			}
		}

		public void Clear() {
			Monitor.Enter( items );
			try{
				this.items.Clear();
			}finally{
				Monitor.Exit( items );
			}
		}

		/// <summary>
		/// The list must already be sorted by the same ordering. A missing value gives the bitwise
		/// complement of its insertion point, which is negative.
		/// </summary>
		public int BinarySearch(object Object) {
			Monitor.Enter( items );
			try{
				return items.BinarySearch(Object);
			}finally{
				Monitor.Exit( items );
			}
		}

		public int BinarySearch(object Object, IComparer Comparer) {
			Monitor.Enter( items );
			try{
				return items.BinarySearch(Object, Comparer);
			}finally{
				Monitor.Exit( items );
			}
		}

		public int BinarySearch(int StartIndex, int Length, object Value, IComparer Comparer) {
			Monitor.Enter( items );
			try{
				return items.BinarySearch(StartIndex, Length, Value, Comparer);
			}finally{
				Monitor.Exit( items );
			}
		}

		public int IndexOf(object Object) {
			Monitor.Enter( items );
			try{
				return items.IndexOf(Object);
			}finally{
				Monitor.Exit( items );
			}
		}

		public int IndexOf(object Object, int StartIndex) {
			Monitor.Enter( items );
			try{
				return items.IndexOf(Object, StartIndex);
			}finally{
				Monitor.Exit( items );
			}
		}

		public int IndexOf(object Object, int StartIndex, int Length) {
			Monitor.Enter( items );
			try{
				return items.IndexOf(Object, StartIndex, Length);
			}finally{
				Monitor.Exit( items );
			}
		}

		public void Insert(int StartIndex, object Value) {
			Monitor.Enter( items );
			try{
				this.items.Insert(StartIndex, Value);
			}finally{
				Monitor.Exit( items );
			}
		}

		public void RemoveAt(int Index) {
			Monitor.Enter( items );
			try{
				this.items.RemoveAt(Index);
			}finally{
				Monitor.Exit( items );
			}
		}

		public void TrimToSize() {
			Monitor.Enter( items );
			try{
				this.items.TrimToSize();
			}finally{
				Monitor.Exit( items );
			}
		}

		public override string ToString() {
			return this.Name;
		}
	}
}
