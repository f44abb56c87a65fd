using System;
using System.Collections;
using System.Threading;

namespace Common
{
	internal static class Protect
	{
		internal static class D
		{
			/// <summary>Name of the keep-alive monitor thread.</summary>
			internal const string CommonKeepAliveService = "CommonKeepAliveService";
		}
	}

	public partial class KeepAliveService
	{
		private static KeepAliveService s_Service;

		/// <summary>
		/// The running service, registered when it is created.
		/// </summary>
		private static void RegisterService(KeepAliveService service)
		{
			s_Service = service;
		}

		/// <summary>
		/// Monitor thread: once a second checks every tracked item and raises Dead once for each
		/// one that missed its interval (Expired marks it Dead, so it is not reported again).
		/// </summary>
		private void ThreadProcess()
		{
			while (true)
			{
				monitored.WaitOne(1000, false);
				KeepAliveItem[] tracked;
				Monitor.Enter(items);
				try
				{
					tracked = new KeepAliveItem[items.Count];
					items.Values.CopyTo(tracked, 0);
				}
				finally
				{
					Monitor.Exit(items);
				}
				m_dtLastCheck = DateTime.Now;
				foreach (KeepAliveItem item in tracked)
				{
					if (item.State == KeepAliveState.Alive && item.Expired)
						item.OnDead();
				}
			}
		}
	}
}
