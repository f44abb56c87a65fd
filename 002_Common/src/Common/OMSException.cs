/*
 * Defines the application's exception type and a static helper that turns any exception into a
 * multi-line text report. Format pairs labels from the string table with the current time, the
 * calling method's type, name and source file, and the exception message and stack trace. When an
 * inner exception exists, its message and stack trace are appended as well. Deeper inner
 * exceptions are not included.
 */
using System;


namespace Common
{
	
	public class OMSException : System.Exception
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OMSException()
			: base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OMSException(string message)
			: base(message)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public OMSException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static string Format(System.Exception e)
		{
			// For null input nothing is formatted: a notice is written to the console and the
			// empty string is returned.
			if (e == null)
			{
				Console.WriteLine(HiddenStrings.StringTable.GetString(1712));
				return string.Empty;
			}

			// Frame 1 is the method that called Format, not Format itself, so the report names
			// that caller rather than where the exception was thrown.
			System.Diagnostics.StackFrame stackFrame = new System.Diagnostics.StackFrame(1);
			string[] array = new string[20];
			array[0] = HiddenStrings.StringTable.GetString(1766);
			array[1] = Environment.NewLine;
			array[2] = HiddenStrings.StringTable.GetString(1782);
			array[3] = DateTime.Now.ToString();
			array[4] = Environment.NewLine;
			array[5] = HiddenStrings.StringTable.GetString(1798);
			array[6] = stackFrame.GetMethod().DeclaringType.Name;
			array[7] = Environment.NewLine;
			array[8] = HiddenStrings.StringTable.GetString(1816);
			array[9] = stackFrame.GetMethod().Name;
			array[10] = Environment.NewLine;
			array[11] = HiddenStrings.StringTable.GetString(1836);
			// GetFileName returns null when debug symbols are missing; string.Concat treats null
			// as empty, so that line then holds only its label.
			array[12] = stackFrame.GetFileName();
			array[13] = Environment.NewLine;
			array[14] = HiddenStrings.StringTable.GetString(1856);
			array[15] = e.Message;
			array[16] = Environment.NewLine;
			array[17] = HiddenStrings.StringTable.GetString(1878);
			array[18] = e.StackTrace;
			array[19] = Environment.NewLine;
			// Slots 0 and 1 put a lone label on the first line; the other eighteen form six label,
			// value and newline triples.
			string text = string.Concat(array);

			if (e.InnerException == null)
			{
				return text;
			}

			text = text + HiddenStrings.StringTable.GetString(1896) + Environment.NewLine;
			text = text + HiddenStrings.StringTable.GetString(1922) + e.InnerException.Message;
			// There is no newline between the inner message and this label, so both share one
			// line.
			text = text + HiddenStrings.StringTable.GetString(1944) + e.InnerException.StackTrace;
			return text;
		}
	}
}
