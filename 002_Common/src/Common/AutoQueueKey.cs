using System;
using System.Collections.Generic;

namespace Common
{
	/// <summary>
	/// Queue key built from a name.
	/// </summary>
	[Serializable]
	internal class AutoQueueKey : TheKey
	{
		#region "Member Variables"		
		private string m_QueueKey;
		int m_UniqueKey = 0;
		#endregion		

		#region "Constructor/Destructor"
		private AutoQueueKey(string name)
		{
			this.m_QueueKey = name;
		}
		#endregion

		#region "Properties Implementation"
		public string QueueKey
		{
			get
			{
				return m_QueueKey;
			}
		}

		public int UniqueKey
		{
			get
			{
				// 0 marks the hash as not yet computed. A name whose hash really is 0 is simply
				// recomputed on each call. A null name throws here.
				if (m_UniqueKey == 0)
					m_UniqueKey = m_QueueKey.GetHashCode();
				return m_UniqueKey;
			}
		}

		public override object GetUniqueID()
		{
			return this.UniqueKey;
		}
		#endregion

		#region "Overriden Methods"

		/// <summary>
		/// Gets HAshcode for this Key Object.
		/// </summary>
		/// <returns>Hashcode for this Key Object.</returns>
		public override int GetHashCode()
		{
			// The hash comes from the name string, and Equals compares the same name, so keys with
			// equal names hash alike, as Hashtable lookups require.
			return this.UniqueKey;
		}

		/// <summary>
		/// Compares this object to the given one and returns true if they are same.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			AutoQueueKey aKey = obj as AutoQueueKey;
			return aKey != null && (this.m_QueueKey == aKey.m_QueueKey);
		}

		/// <summary>
		/// Gets a string representation of the TheKey.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return string.Format("{0}", m_QueueKey);
		}
		#endregion

		#region "StaticMethods"

		/// <summary>
		/// Gets a new TheKey object.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public static AutoQueueKey NewKey(string name)
		{
			return new AutoQueueKey(name);
		}
		#endregion
	}
}
