/*
 * Creates a store through StoreFactory under the CSV59854X key and exposes it through a shared
 * static Instance and a replaceable property.
 */
using System;
using Common;


namespace Navigator.Common
{
	/// <summary>
	/// Summary description for CSV59854xHash.
	/// </summary>
	public class CSV59854xHash
	{
		public static CSV59854xHash Instance;

		private IStoreDict m_CSV59854XHash;
		public IStoreDict CSV59854XHash { get { return m_CSV59854XHash; } set { m_CSV59854XHash = value; } }

		static CSV59854xHash()
		{
			// Runs once, before first use of the type; a construction failure surfaces as
			// TypeInitializationException.
			Instance = new CSV59854xHash();
		}

		public CSV59854xHash()
		{
			try
			{
				m_CSV59854XHash = (IStoreDict)StoreFactory.CreateHashLockStore(StoreFactory.CSV59854X);
			}
			catch(Exception ex)
			{ 
				throw ex; 
			}

		}
	}
}
