using System;

namespace Common
{
	internal class MessageHolder : IComparable
	{
		/// <summary>
		/// Represents the store queue member.
		/// </summary>
		private object m_MessageObject;

		/// <summary>
		/// Represents the compare member for the queue.
		/// </summary>
		private IComparable m_ComparerObject;

		public object MessageObject
		{
			get { return m_MessageObject; }
		}

		public IComparable ComparerObject
		{
			get { return m_ComparerObject; }
		}

		internal MessageHolder()
		{ }

		internal MessageHolder(object messageObject, IComparable comparerObject)
		{
			this.m_MessageObject = messageObject;
			this.m_ComparerObject = comparerObject;
		}

		/// <summary>
		/// Implementation for IComparable interface.
		/// </summary>
		/// <param name="obj">Object to compare.</param>
		/// <returns>Int to represents 1 if greater, -1 if less and 0 if equal.</returns>
		public int CompareTo(object obj)
		{
			// A holder that was not built from a MessageHolder is rejected, so lists sorted by
			// this comparison must hold only MessageHolder items.
			MessageHolder smh = obj as MessageHolder;
			if (smh == null)
			{
				throw new InvalidCastException("object is null or not a MessageHolder.");
			}
			// Ordering comes only from ComparerObject. A holder made with the parameterless
			// constructor has no comparer, so calling CompareTo on it throws
			// NullReferenceException.
			return this.ComparerObject.CompareTo(smh.ComparerObject);
		}	
	}
}
