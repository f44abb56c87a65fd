using System;

namespace Common
{
    // This class defines what we're sending as an argument (we could make a whole new object if we wanted to.)
    // We could also send primitives, but then we wouldn't know what the argument was or who was sending it.
    /// <summary>
    /// A UIChannel message: the text to display, an optional object and a time stamp.
    /// </summary>
    public class UIChannelEventArgs : EventArgs
    {
        /// <summary>
        /// Creates a message that is shown with its time stamp.
        /// </summary>
        /// <param name="displayString">The message to display</param>
        /// <param name="timeStamp">The time stamp of the message.</param>
        public UIChannelEventArgs(string displayString, DateTime timeStamp)
        {
            m_appendTime = true;
            m_messageText = displayString;
            m_timeStamp = timeStamp;
        }
        /// <summary>
        /// Time stamps from the static New methods come from DateTime.Now at creation, not at
        /// display.
        /// </summary>
        public UIChannelEventArgs(object obj, string displayString, DateTime timeStamp)
        {
            m_appendTime = true;
            m_messageText = displayString;
            m_timeStamp = timeStamp;
            m_messageObject=obj;
        }
        /// <summary>
        /// Only this constructor and the one taking a string with appendTime let the caller turn
        /// the time prefix off; the others always set it on.
        /// </summary>
        public UIChannelEventArgs(object obj, string displayString, DateTime timeStamp,bool appendTime)
        {
            m_messageText = displayString;
            m_timeStamp = timeStamp;
            m_messageObject = obj;
            m_appendTime = appendTime;
        }
        /// <summary>
        /// appendTime is assigned twice; the parameter value is the one that holds.
        /// </summary>
        public UIChannelEventArgs(string displayString, DateTime timeStamp, bool appendTime)
        {
            m_appendTime = true;
            m_messageText = displayString;
            m_timeStamp = timeStamp;
            m_appendTime = appendTime;
        }
        public bool AppendTime
        {
            get{return m_appendTime;}
            set{m_appendTime=value;}
        }
        private bool m_appendTime;
        public string DisplayString { get { return m_messageText; } }
        // The message text we will display.
        private string m_messageText;
        public object MessageObject { get{return m_messageObject;} }
        private object m_messageObject;
        // The time stamp of the text we will display.
        // if appendTime is true the text box will show a time prefixed at the 
        // begining of each line.  The static New methods use DateTime.Now.
        public System.DateTime TimeStamp { get { return m_timeStamp; } }
        private System.DateTime m_timeStamp;
        public static UIChannelEventArgs New(object obj, string displayString)
        {
            return new UIChannelEventArgs(obj,displayString, System.DateTime.Now);
        }
        public static UIChannelEventArgs New(string displayString, DateTime timeStamp)
        {
            return new UIChannelEventArgs(displayString, timeStamp);
        }
        public static UIChannelEventArgs New(string displayString)
        {
            return new UIChannelEventArgs(displayString, System.DateTime.Now);
        }
        public static UIChannelEventArgs New(object obj, string displayString, bool appendTime)
        {
            return new UIChannelEventArgs(obj, displayString, System.DateTime.Now,appendTime);
        }
        public static UIChannelEventArgs New(string displayString, bool appendTime)
        {
            return new UIChannelEventArgs(displayString, System.DateTime.Now, appendTime);
        }
    }

	/// <summary>
	/// Default event channel that passes UIChannel messages to its subscribers.
	/// </summary>
	public class UIChannel
    {
        /// <summary>
        /// Created once by the static constructor before first use, so Instance is never null;
        /// Publish stays null until a subscriber channel is assigned.
        /// </summary>
        public static UIChannel Instance;
        static UIChannel()
        {
            Instance = new UIChannel();
        }

        /// <summary>
		/// The Channel/Event where all subscribers are.
		/// </summary>
		public IUIChannel Publish;

        /// <summary>
        /// Sends a text message to the subscribers.
        /// </summary>
        public static void Send(string displayString)
        {
            if (Instance.Publish != null)
                Instance.Publish.Send(UIChannelEventArgs.New(displayString));
        }
        /// <summary>
        /// appendTime false asks the display not to prefix the time, even though the time stamp is
        /// still recorded.
        /// </summary>
        public static void Send(string displayString, bool appendTime)
        {
            if (Instance.Publish != null)
                Instance.Publish.Send(UIChannelEventArgs.New(displayString, appendTime));
        }
        /// <summary>
        /// obj travels with the message for subscribers that need more than the text, and is
        /// exposed to them as MessageObject.
        /// </summary>
        public static void Send(object obj, string displayString)
        {
            if (Instance.Publish != null)
                Instance.Publish.Send(UIChannelEventArgs.New(obj, displayString));
        }
    }
}
