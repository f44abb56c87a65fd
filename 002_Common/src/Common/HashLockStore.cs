/*
 * A lock-guarded wrapper around a single Hashtable: every read and write takes Monitor on that
 * table, so calls from different threads do not interleave. The Type field, fixed at construction,
 * sets the element type of the array that GetItemList builds, and Name and ToString report the
 * current entry count.
 */
using System;
using System.Collections;
using System.Threading;

namespace Common
{
	/// <summary>
	/// 线程安全的Hashtable
	/// </summary>
	[Serializable()]
	public class HashLockStore : IStoreDict
	{
		public string Name
		{
			get
			{
				// Three stored entries give "3个资料".
				return this.Count().ToString() + "个资料";
			}
		}
		/// <summary>
		/// The name passed to the constructors is discarded here.
		/// </summary>
		private void SetName(string e)
		{ }
		public object[] ItemList
		{
			get
			{
				return this.GetItemList();
			}
		}
		public object this[object key]
		{
			get
			{
				// Checked before locking because Hashtable throws on a null key; here a null key
				// just reads as missing.
				if (key == null)
				{
					return null;
					}
				try
				{
					Monitor.Enter(fMu7t13bY0);
					return fMu7t13bY0[key];
					}
				finally
				{
					Monitor.Exit(fMu7t13bY0);
					}
				}
			set
			{
				try
				{
					Monitor.Enter(fMu7t13bY0);
					fMu7t13bY0[key] = value;
				}
				finally
				{
					Monitor.Exit(fMu7t13bY0);
				}
			}
		}

		/// <summary>
		/// Hands out the inner table itself, so code using it directly is only synchronised with
		/// this class if it also locks on the returned object.
		/// </summary>
		public Hashtable StoreItemList
		{
			get
			{
				return fMu7t13bY0;
			}
		}

		/// <summary>
		/// 构造hashtable对象，name为hashtable定义的名称
		/// </summary>
		public HashLockStore(string name)
		{
			SetName(name);
			fMu7t13bY0 = new Hashtable();
			i4r747qix7 = typeof(object);
		}
		/// <summary>
		/// 构造指定大小的hashtable对象，capacity为hashtable初始分配的大小，name为hashtable定义的名称
		/// </summary>
		public HashLockStore(string name, int capacity)
		{
			SetName(name);
			fMu7t13bY0 = new Hashtable(capacity);
			i4r747qix7 = typeof(object);
		}
		/// <summary>
		/// 构造hashtable对象，name为hashtable定义的名称， type为可以插入值的类型定义。
		/// </summary>
		public HashLockStore(string name, Type type)
		{
			SetName(name);
			fMu7t13bY0 = new Hashtable();
			i4r747qix7 = type;
			// A null type falls back to object, so GetItemList can always create its array.
			if (type == null)
			{
				i4r747qix7 = typeof(object);
				return;
			}
		}
		/// <summary>
		/// 构造hashtable对象，capacity为hashtable初始分配的大小，name为hashtable定义的名称， type为可以插入值的类型定义。
		/// </summary>
		public HashLockStore(string name, int capacity, Type type)
		{
			SetName(name);
			fMu7t13bY0 = new Hashtable(capacity);
			i4r747qix7 = type;
			if (type == null)
			{
				i4r747qix7 = typeof(object);
				return;
			}
		}

		/// <summary>
		/// 返回key对应的值，如果hashtables中不存在key则返回Null
		/// </summary>
		public virtual object Get(object key)
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				object fP1Q7QS24LapEh = fMu7t13bY0[key];
				return fP1Q7QS24LapEh;
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		//添加新的key/value到hashtables，key已存在时不做修改
		public virtual void Add(object key, object storeItem)
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				// An existing key keeps its old value, whereas the indexer setter overwrites it.
				if (fMu7t13bY0.Contains(key))
				{
					return;
				}
				fMu7t13bY0.Add(key, storeItem);
				return;
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		//返回所有储存的数值
		public virtual object[] GetItemList()
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				// The array's element type comes from the constructor type; with string and three
				// entries this is a string[3], and a value not of that type makes CopyTo throw.
				// The order of values is the Hashtable's own.
				object[] valueItem = (object[])Array.CreateInstance(i4r747qix7, fMu7t13bY0.Count);
				fMu7t13bY0.Values.CopyTo(valueItem, 0);
				return valueItem;
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		//返回hashtables中的key/value对的个数。同Hashtable的属性Count，但为线程安全的方法
		public virtual int Count()
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				int count = fMu7t13bY0.Count;
				return count;
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		//判断是否存在
		public virtual bool Contains(object key)
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				bool IO = fMu7t13bY0.Contains(key);
				return IO;
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		//删除指定key/value对
		public virtual void Remove(object key)
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				// A key that is not present is ignored.
				fMu7t13bY0.Remove(key);
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		//清空key/value对
		public void Clear()
		{
			try
			{
				System.Threading.Monitor.Enter(fMu7t13bY0);
				fMu7t13bY0.Clear();
			}
			finally
			{
				System.Threading.Monitor.Exit(fMu7t13bY0);
			}
		}
		public override string ToString()
		{
			return this.Name;
		}
		private Hashtable fMu7t13bY0;
		/// <summary>
		/// Element type for the GetItemList array.
		/// </summary>
		private Type i4r747qix7;
	}
}
