using System;
using Common;

namespace Common
{
	/// <summary>
	/// The central place that manages all exception and errors.
	/// </summary>
	public class ExceptionMgr
	{
		/// <summary>
		/// Handlers receive the exception object itself, so they see the original stack trace and
		/// any inner exception.
		/// </summary>
		public delegate void ErrorOccuredHandler(Exception error);

		/// <summary>
		/// Static, so every registered handler lives for the whole application domain and is shared
		/// by all callers of the Publish overloads.
		/// </summary>
		static ErrorOccuredHandler ErrorOccured = null;

		#region generic methods

		/// <summary>
		/// Publishes the specified _message.
		/// </summary>
		/// <param name="_message">The _message.</param>
		static public void Publish(string _message)
		{
			// The user is notified before the handlers run, so a handler that throws cannot
			// suppress the message.
			Notifier.Notify(_message);

			// The new exception is never thrown, so its StackTrace is null and handlers get only
			// the text.
			Exception exception = new Exception(_message);
			ErrorHelper(exception);
		}

		/// <summary>
		/// Publishes the specified source.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="error">The error.</param>
		static public void Publish(string source, Exception error)
		{
			Notifier.Notify(source + " : "+error.Message);
			Notifier.Notify("Stack Trace : " + error.StackTrace);
			ErrorHelper(error);
		}

		/// <summary>
		/// Gets the exception message.
		/// </summary>
		/// <param name="error">The error.</param>
		/// <returns></returns>
		static public string GetExceptionMessage(Exception error)
		{
			// Frame 1 is the immediate caller of this method, so Type, Method and File describe
			// whoever called GetExceptionMessage, not where the error was thrown.
			System.Diagnostics.StackFrame eeStackFrame = 
				new System.Diagnostics.StackFrame(1);

			#region append stack trace

			string strExceptionMessage = "";
			strExceptionMessage += "Error : ";
			strExceptionMessage += error.Message;
			// No newline goes before the divider, so it runs straight on after the message text.
			strExceptionMessage += "--------------------------------------------------";
			strExceptionMessage += Environment.NewLine;
			strExceptionMessage += Environment.NewLine;
			strExceptionMessage += "--------------------------------------------------";
			strExceptionMessage += Environment.NewLine;
			strExceptionMessage += "--------------------------------------------------";
			strExceptionMessage += Environment.NewLine;
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "Time : ";
			strExceptionMessage += DateTime.Now.ToString();
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "Type : ";
			strExceptionMessage += eeStackFrame.GetMethod().DeclaringType.Name;
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "Method : ";
			strExceptionMessage += eeStackFrame.GetMethod().Name;
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "Message : ";
			strExceptionMessage += error.Message;
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "File : ";
			// GetFileName returns null when no debug symbols are available, so the File line may
			// be empty.
			strExceptionMessage += eeStackFrame.GetFileName();
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "Stack Trace : ";
			strExceptionMessage += error.StackTrace;
			strExceptionMessage += Environment.NewLine;

			strExceptionMessage += "--------------------------------------------------";
			strExceptionMessage += Environment.NewLine;

			#endregion append stack trace

			#region append innerexception message

			// Only one level of inner exception is reported; deeper nested exceptions are left
			// out.
			if (error.InnerException != null)
			{
				strExceptionMessage += "Inner Exception : " + Environment.NewLine;
				strExceptionMessage += error.InnerException.Message;
				// Nothing separates the inner message from its stack trace, so the two run
				// together.
				strExceptionMessage += error.InnerException.StackTrace;
			}

			#endregion append innerexception message

			return strExceptionMessage;
		}

        /// <summary>
        /// Publishes the specified error.
        /// </summary>
        /// <param name="error">The error.</param>
		static public void Publish(Exception error)
		{
            string message;

			message = GetExceptionMessage(error);
			Notifier.Notify(message);

			ErrorHelper(error);
		}

        /// <summary>
        /// Publishes the specified source.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="error">The error.</param>
		static public void Publish(Type source, Exception error)
		{
			Notifier.Notify(source.Name + " : "+error.Message);
			Notifier.Notify("Stack Trace : " + error.StackTrace);
			ErrorHelper(error);
		}

        /// <summary>
        /// Publishes the specified _memberinfo.
        /// </summary>
        /// <param name="_memberinfo">The _memberinfo.</param>
        /// <param name="error">The error.</param>
		static public void Publish(System.Reflection.MemberInfo _memberinfo, Exception error)
		{
            string message=null;
			string[] strings = new string[9];
			strings[0] = "SourceMemberInfo Name: ";
			// Labels and values are crossed: the declaring type follows the member-name label and
			// the member name follows the declaring-type label.
			strings[1] = _memberinfo.DeclaringType.Name;
			strings[2] = "\nDeclaring Type: ";
			strings[3] = _memberinfo.Name;
			strings[4] = "\nError Message: ";
			strings[5] = error.Message;
			strings[6] = "\nError Exception Stack Trace: ";
			strings[7] = error.StackTrace;
			strings[8] ="\n";
			message = string.Concat(strings);
			Notifier.Notify(message);
			// The stack trace is sent a second time here, since the combined message already holds
			// it.
			Notifier.Notify("Stack Trace : " + error.StackTrace);
			ErrorHelper(error);
		}

        /// <summary>
        /// Handles an unhandled exception.
        /// </summary>
        /// <param name="obj">The obj.</param>
        /// <param name="error">The error.</param>
		static public void UnHandledExceptionHandler(object obj, UnhandledExceptionEventArgs error)
		{
			// The cast assumes the thrown object is an Exception; any other object makes this
			// handler throw.
			Notifier.Notify(((Exception) error.ExceptionObject).Message);
			Notifier.Notify(((Exception) error.ExceptionObject).StackTrace);
			ErrorHelper(((Exception) error.ExceptionObject));
		}

		#endregion generic methods
		

		#region private methods
		/// <summary>
		/// Passes the error to the registered handlers.
		/// </summary>
		/// <param name="e">The e.</param>
        static void ErrorHelper(Exception e)
        {
			// With no handler registered the error is reported only through Notifier.
			if (ErrorOccured!=null)
			{
				ErrorOccured (e);
			}
        }
		#endregion

		#region public methods

		/// <summary>
		/// Registers a handler that is called when an error occurs.
		/// </summary>
		/// <param name="_handler">The _handler.</param>
		public static void RegisterErrorHandler(ErrorOccuredHandler _handler)
		{
			// Handlers are combined and run in registration order, and registering the same
			// handler twice calls it twice. No way to remove one is provided.
			ErrorOccured += _handler;
		}

        /// <summary>
        /// Generates the Dump File
        /// </summary>
        public static OperationResult GenerateDumpFile(string fileName)
        {
            // The file name is passed through unchanged; the result reports success or failure
            // rather than throwing.
            return ProcessDumpGenerator.GenerateDumpFile(fileName);
        }
		#endregion public methods
	}
}
