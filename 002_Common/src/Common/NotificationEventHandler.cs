/*
 * Writes messages to the console and can also raise an in-process Notification event. Notify
 * writes the message and, when handlers are subscribed, raises the event with the message prefixed
 * by a formatted local timestamp and a separator taken from the string table. Subscriptions live
 * in one static delegate field, which add and remove update without locks. Starting and
 * ErrorOccured only write a table prefix plus the simple type name of the object passed in.
 * Notify_NoNewLine writes to the console without raising the event.
 */
namespace Common
{
    using System;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Threading;

    using Common;

    public partial class NotificationEventArgs : EventArgs
    {

		/// <summary>
		/// Read through Message, which has no setter; the constructor stores the text as given,
		/// null included.
		/// </summary>
		string m_message;
		
        public string Message
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			
            get
            {
                return this.m_message;
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public NotificationEventArgs(string message)
        {
            TouchRuntime();
            m_message = message;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static void TouchRuntime()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

    }


    public partial class Notifier
    {
        /// <summary>
        /// Holds the whole invocation list; null means no subscribers, which Notify checks before
        /// raising.
        /// </summary>
        static NotificationEventHandler m_notification;

        public static event NotificationEventHandler Notification
        {
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				// Take a snapshot, build the new list from it, and publish it only if the field
				// still holds that snapshot.
				NotificationEventHandler notificationEventHandler = m_notification;
				NotificationEventHandler notificationEventHandler2;
				do
				{
					notificationEventHandler2 = notificationEventHandler;
					// Delegate.Combine with a null current list yields just the new handler, so
					// the first subscription needs no special case.
					NotificationEventHandler value2 = (NotificationEventHandler)CombineHandlers(notificationEventHandler2, value);
					// CompareExchange returns the value it found, so a mismatch means another
					// thread changed the field and the loop retries from that newer value; a plain
					// assignment could drop a handler added at the same moment.
					notificationEventHandler = Interlocked.CompareExchange<NotificationEventHandler>(ref m_notification, value2, notificationEventHandler2);
				}
				while (notificationEventHandler != notificationEventHandler2);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				// Same retry loop as add, so a concurrent add or remove is never overwritten.
				NotificationEventHandler notificationEventHandler = m_notification;
				NotificationEventHandler notificationEventHandler2;
				do
				{
					notificationEventHandler2 = notificationEventHandler;
					// Delegate.Remove drops the last matching occurrence and leaves the list
					// unchanged if the handler is absent. It yields null once the last handler
					// goes, which returns the event to its no-subscriber state.
					NotificationEventHandler value2 = (NotificationEventHandler)RemoveHandler(notificationEventHandler2, value);
					notificationEventHandler = Interlocked.CompareExchange<NotificationEventHandler>(ref m_notification, value2, notificationEventHandler2);
				}
				while (notificationEventHandler != notificationEventHandler2);
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public Notifier()
        {
            InitializeRuntime();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void Starting(object o)
        {
            // A null argument throws at GetType; otherwise only the runtime type's simple name is
            // appended.
            WriteLine(HiddenStrings.StringTable.GetString(48) + GetTypeName(o.GetType()));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void Started(object o)
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void ErrorOccured(object o)
        {
            WriteLine(HiddenStrings.StringTable.GetString(86) + GetTypeName(o.GetType()));
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void Notify(string _message)
        {
            // The console line is written whether or not anyone is subscribed; only the event copy
            // carries the timestamp.
            WriteLine(_message);

            if (Notifier.m_notification != null)
            {
                // The event text joins timestamp, separator, message and Environment.NewLine in
                // that order. Handlers get a null sender and run synchronously on the calling
                // thread, so an exception from one skips those after it and reaches the caller.
                InvokeHandler(Notifier.m_notification, null, new NotificationEventArgs((string)ConcatFour(
                    GetNow().ToString(HiddenStrings.StringTable.GetString(140)),
                    HiddenStrings.StringTable.GetString(168),
                    _message,
                    GetNewLine())));
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void Notify_NoNewLine(string _message)
        {
            // Unlike Notify, this raises no event and adds no line break.
            Write(_message);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void BroadcastEngineStarted()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void BroadcastEngineStopped()
        {
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object CombineHandlers(object list, object handler)
		{
			
			return Delegate.Combine((Delegate)list, (Delegate)handler);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysTrue()
        {
            return true;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool AlwaysFalse()
        {
            return false;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object RemoveHandler(object list, object handler)
		{
			
			return Delegate.Remove((Delegate)list, (Delegate)handler);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InitializeRuntime()
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTypeName(object member)
		{
			
			// Expects a MemberInfo such as a Type; Name has no namespace, so typeof(System.String)
			// gives String.
			return ((MemberInfo)member).Name;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object first, object second)
		{
			
			return (string)first + (string)second;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void WriteLine(object message)
		{
			
			Console.WriteLine((string)message);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static DateTime GetNow()
		{
			
			// Local time, not UTC, so event timestamps follow the machine's time zone.
			return DateTime.Now;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetNewLine()
		{
			
			return Environment.NewLine;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatFour(object first, object second, object third, object fourth)
		{
			
			// Null parts concatenate as empty text.
			return (string)first + (string)second + (string)third + (string)fourth;
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void InvokeHandler(object handler, object sender, object args)
		{
			
			((NotificationEventHandler)handler).Invoke(sender, (NotificationEventArgs)args);
			
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Write(object value)
		{
			
			Console.Write((string)value);
			
		}

    }
}
