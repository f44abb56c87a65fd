/*
 * Wraps one mutable string that starts null unless a constructor supplies it; ToString returns
 * that same string, so a default instance yields null.
 */
using System.Runtime.CompilerServices;

namespace Common
{
	public class LogHolder
	{
		private string _Log;

		public string Log
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Log;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Log = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogHolder()
		{
			this._Log = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LogHolder(string log)
		{
			this._Log = log;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return this._Log;
		}
	}
}
