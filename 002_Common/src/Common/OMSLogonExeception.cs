using System;

namespace Common
{
	/// <summary>
	/// Exception raised when an OMS logon fails.
	/// </summary>
	public class OMSLogonExeception : Exception
	{
		#region public methods
				
		/// <summary>
		/// Initializes a new instance of the <see cref="OMSLogonExeception"/> class.
		/// </summary>
		public OMSLogonExeception():base("OMS Logon Exception Occured.")
		{		
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="OMSLogonExeception"/> class.
		/// </summary>
		/// <param name="errorstring">The errorstring.</param>
		public OMSLogonExeception(string errorstring):base("OMS Logon Exception Occured."+errorstring)
		{		
		}

		#endregion public methods
	}
}
