/*
 * Holds a name, value and attribute triple laid out as three fixed 25-character marshaled strings,
 * so each instance marshals to a fixed-size block of bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RENBEMEX.OMS.PSC.RemoteAppFramework
{
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class PerformanceUnit
	{
		/// <summary>
		/// Each ByValTStr field keeps at most 24 characters plus a terminator when marshaled, and
		/// longer strings are truncated.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
		private string _Name;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
		private string _Value;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst=25)]
		private string _Attribute;

		public string Attribute
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Attribute;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Attribute = value;
			}
		}

		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Name;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Names are stored upper-cased; a null name throws, including when it is passed
				// through the three-argument constructor.
				this._Name = value.ToUpper();
			}
		}

		public string Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this._Value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this._Value = value;
			}
		}

		/// <summary>
		/// Leaves all three fields null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerformanceUnit()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PerformanceUnit(string name, string value, string attribute)
		{
			this.Name = name;
			this.Value = value;
			this._Attribute = string.Empty;
			this.Attribute = attribute;
		}
	}
}
