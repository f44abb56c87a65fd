/*
 * ObjectEventArgs carries any single object to the handlers of an event.
 */
using System;
using System.Windows.Forms;

namespace RENBEMEX.Controls
{
	public class ObjectEventArgs : EventArgs
	{

		public object Args;

		public ObjectEventArgs(object obj)
		{
			Args = obj;
		}

	}

}
