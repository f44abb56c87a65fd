/*
 * Wraps one System.Messaging queue as a channel that sends byte arrays, reads or peeks them, and
 * pushes received data to a callback from a background listener thread. Each constructor first
 * decides from the key's path whether the queue is on this machine; if so it rewrites the path to
 * a local form and creates the queue when it is missing, then points a single MessageQueue
 * instance at the path. The Send overloads wrap the bytes in a Message whose durability follows
 * ChannelMode and whose priority follows the caller. StartListening starts or resumes a thread
 * that loops over the blocking Read and hands each result to the subscriber, and StopListening
 * pauses it through a reset event. Free, also run by Dispose, hands the listener back to
 * ThreadFactory when it can, closes the queue and clears the key and subscriber.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

using System.Messaging;


namespace Common
{
    public class MSMQChannel : IChannelListener, IChannel, IDisposable, IChannelSender
    {
        /// <summary>
        /// Listener thread, created at most once under the lock in CreateMessageQueueListerner;
        /// Free does not set it back to null.
        /// </summary>
        private Thread mListener = null;
        /// <summary>
        /// Gate the listener waits on before every Read; it starts signaled, Set resumes reading
        /// and Reset pauses the loop before its next Read.
        /// </summary>
        private ManualResetEvent mListenGate = new ManualResetEvent(true);
        /// <summary>
        /// Assigned to the queue, though the Send methods set BodyStream directly, so the bytes
        /// they send do not pass through this formatter.
        /// </summary>
        private IMessageFormatter mMsgFormatter    = new BinaryMessageFormatter();
        private MessageQueue      mMessageQueue    = null;
        /// <summary>
        /// True when the key's path refers to this machine; only then is the path rewritten and the
        /// queue created.
        /// </summary>
        private bool              mFlagCreate      = false;
        /// <summary>
        /// Final path given to mMessageQueue.Path and used by CreateMSMQ and DeleteMSMQ.
        /// </summary>
        private String            mMachinePath     = null;
        private bool              mDisposed        = false;
        private MSMQChannelKey    mKey             = null;
        private CHANNEL_MODE      m_PriorityMode   = CHANNEL_MODE.XPRESS;
        /// <summary>
        /// Lock object used only while creating the listener thread.
        /// </summary>
        private object            m_oSyncObjecIState = new object();
        /// <summary>
        /// Result object returned by the Send overloads that take a priority; each call that passes
        /// the input checks replaces it with a fresh IsWriteable result.
        /// </summary>
        private IOperationResult  mResultPeek      = new OperationResult(true);
        private IChannelCallBack OnReceiveSubscriber = null;

        private int m_PollTime = 10;
        private int m_NoDataSleepTime = 20;

        /// <summary>
        /// Whether to rewrite and create the queue is decided from key.Path by is_local_queue, as
        /// in the other constructor.
        /// </summary>
        public MSMQChannel(MSMQChannelKey key, bool flagCreate)
        {
            // A DNS failure inside is_local_queue propagates from here without being wrapped in
            // OMSException.
            mFlagCreate = is_local_queue(key.Path);

            SetupQueue(key);
        }

        public MSMQChannel(MSMQChannelKey key)
        {
            try
            {
                mFlagCreate = is_local_queue(key.Path);

                SetupQueue(key);
                // EnableConnectionCache is static, so turning it off affects every MessageQueue in
                // the process, not only this channel's.
                MessageQueue.EnableConnectionCache  = false;

                //msg formatter
                mMessageQueue.Formatter = mMsgFormatter;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// For a local queue the key is replaced by one carrying the local form of the path, so
        /// mKey, mMachinePath and the created queue all use that form; a remote key is kept as
        /// given. An existing MessageQueue instance is reused, and its Path is set only after
        /// CreateMSMQ so the queue exists first.
        /// </summary>
        private void SetupQueue(MSMQChannelKey key)
        {
            try
            {
                if (this.mFlagCreate)	// more critical code (deals with queue creation)
                {
                    key = get_interpreted_formatname(key.Path);
                }
                mKey = key;
                String path = key.Path;
                mMachinePath = path;

                if (mMessageQueue == null)
                {
                    mMessageQueue = new MessageQueue();
                    mMessageQueue.Formatter = this.mMsgFormatter;
                }

                if (this.mFlagCreate)	// more critical code (deals with queue creation)
                {
                    CreateMSMQ();
                }

                mMessageQueue.Path = mMachinePath;
            }
            catch (System.ArgumentException armex)
            {
                // On argument or queue errors the half-built instance is closed and dropped,
                // leaving mMessageQueue null so later Send, Read and Peek calls fail their null
                // checks; the error text is appended directly after the method tag.
                if (mMessageQueue != null)
                {
                    mMessageQueue.Close();
                }
                mMessageQueue = null;
                throw new OMSException("MSMQManager.Channel" + "-SetupQueue" + armex.Message);
            }
            catch (System.Messaging.MessageQueueException msmqEx)
            {
                if (mMessageQueue != null)
                {
                    mMessageQueue.Close();
                }
                mMessageQueue = null;
                throw new OMSException("MSMQManager.Channel" + "-SetupQueue" + msmqEx.Message);
            }
        }

        /// <summary>
        /// Treats a path as local unless it has exactly one '=' and the part after it holds the
        /// host-start marker with an address that resolves to none of this host's addresses. A path
        /// with no '=' splits into one part and one with two splits into three; both count as local
        /// without any DNS lookup.
        /// </summary>
        private bool is_local_queue(String path)
        {
            String[] parts = path.Split(new char[] { '=' });
            if (parts.Length != 2)
            {
                return true;
            }

            path = parts[1];

            int start = path.IndexOf("<host-start>");
            if (start == -1)
            {
                return true;
            }

            // If the host-end marker is missing, end is -1, the length passed on is negative and
            // Substring throws ArgumentOutOfRangeException.
            int end = path.IndexOf("<host-end>");
            String address = GetIPAddress(path, start, end - start);

            // Only the first resolved address is compared, against every address of the local
            // host; any equal one makes the queue local. Resolution failures throw from here.
            IPAddress queueAddress = Dns.Resolve(address).AddressList[0];
            IPHostEntry localHost  = Dns.GetHostByName(Dns.GetHostName());

            foreach (IPAddress localAddress in localHost.AddressList)
            {
                if (localAddress.Equals(queueAddress))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The third argument is used by Substring as a length, not an end index. The result runs
        /// from one character past the start of the address-start marker; if that marker is absent
        /// IndexOf gives -1, so the whole slice is returned.
        /// </summary>
        public String GetIPAddress(String channelPath, int startIndex, int endIndex)
        {
            String part = channelPath.Substring(startIndex, endIndex);
            return part.Substring(part.IndexOf("<address-start>") + 1);
        }

        /// <summary>
        /// Keeps everything from the queue-start marker onward and puts the local prefix before it;
        /// if the marker is absent IndexOf gives -1 and Substring throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private String get_local_queue_path(String path)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<local-prefix>" + path.Substring(path.IndexOf("<queue-start>")));
            return builder.ToString();
        }

        private MSMQChannelKey get_interpreted_formatname(String path)
        {
            return new MSMQChannelKey(get_local_queue_path(path));
        }

        /// <summary>
        /// Returns false without creating when no path is set, when the queue already exists, or
        /// when the existence check itself throws, whose error is only written to the console. A
        /// new queue gets full control for the Everyone and ANONYMOUS LOGON accounts and is purged
        /// before its local handle is closed; creation errors are logged and thrown on.
        /// </summary>
        private bool CreateMSMQ()
        {
            if (mMachinePath == null)
            {
                return false;
            }

            try
            {
                if (MessageQueue.Exists(mMachinePath))
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("MSMQChannel-CreateMSMQ" + "\t\n" + e.Message);
                return false;
            }

            try
            {
                MessageQueue queue = MessageQueue.Create(mMachinePath);
                queue.SetPermissions("Everyone",MessageQueueAccessRights.FullControl, AccessControlEntryType.Allow);

                queue.SetPermissions("ANONYMOUS LOGON", MessageQueueAccessRights.FullControl, AccessControlEntryType.Allow);

                queue.Purge();

                queue.Close();

                return true;
            }
            catch (MessageQueueException msmqEx)
            {
                Console.WriteLine(msmqEx.Message);
                throw msmqEx;
            }
        }

        /// <summary>
        /// The existence check sits outside the try, so its exceptions propagate unlogged. The
        /// channel's own MessageQueue instance stays open and keeps its Path after the delete.
        /// </summary>
        private bool DeleteMSMQ()
        {
            if (!MessageQueue.Exists(mMachinePath))
            {
                return false;
            }

            try
            {
                MessageQueue.Delete(mMachinePath);
            }
            catch (MessageQueueException e)
            {
                Console.WriteLine(e.Message);
                throw e;
            }

            return true;
        }

        /// <summary>
        /// Only records the flag; releasing resources is left to Dispose and Free.
        /// </summary>
        public Boolean IsDisposed
        {
            get
            {
                return this.mDisposed;
            }
            set
            {
                this.mDisposed = value;
            }
        }


        /// <summary>
        /// A second Dispose runs Free again, but the queue part is skipped then because
        /// mMessageQueue is already null.
        /// </summary>
        public void Dispose()
        {
            this.IsDisposed = true;

            Free();
        }

        /// <summary>
        /// Returns the MSMQChannel (Broker) Key
        /// </summary>
        public TheKey Key
        {
            // Returns the rewritten local key when SetupQueue interpreted the path, otherwise the
            // key passed in; Free sets it to null.
            get
            {
                return this.mKey;
            }
        }

        /// <summary>
        /// Builds a new result on each call. With no queue instance it reports success; otherwise
        /// Success mirrors CanRead, and a MessageQueueException becomes a failed result carrying
        /// its code and text instead of propagating.
        /// </summary>
        public IOperationResult IsReadable
        {
            get
            {
                IOperationResult result = new OperationResult(true);

                if (this.mMessageQueue == null)
                {
                    return result;
                }

                try
                {
                    result.Success = this.mMessageQueue.CanRead;
                    return result;
                }
                catch (MessageQueueException msmqEx)
                {
                    result.Success  = false;
                    result.ErrorCode= msmqEx.ErrorCode;
                    result.ErrorMsg = msmqEx.Message;
                    return result;
                }

            }
        }

        /// <summary>
        /// Same pattern as IsReadable but for CanWrite; the Send overloads that check writability
        /// start from this fresh result.
        /// </summary>
        public IOperationResult IsWriteable
        {
            get
            {
                IOperationResult result = new OperationResult(true);

                if (this.mMessageQueue == null)
                {
                    return result;
                }

                try
                {
                    result.Success = this.mMessageQueue.CanWrite;
                    return result;
                }
                catch (MessageQueueException msmqEx)
                {
                    result.Success  = false;
                    result.ErrorCode= msmqEx.ErrorCode;
                    result.ErrorMsg = msmqEx.Message;
                    return result;
                }
             }
        }

        /// <summary>
        /// Read by the Send overloads: XPRESS sends non-recoverable messages, RECOVERABLE has MSMQ
        /// store them on disk, and any other value leaves the Message default.
        /// </summary>
        public CHANNEL_MODE ChannelMode
        {
            get
            {
                return m_PriorityMode;
            }
            set
            {
                m_PriorityMode = value;
            }
        }

        /// <summary>
        /// The lock keeps concurrent StartListening calls from making two thread objects. The
        /// thread is named after the key and marked background so it does not keep the process
        /// alive; if ThreadFactory hands back null, no listener exists and StartListenerThread only
        /// sets the gate.
        /// </summary>
        private void CreateMessageQueueListerner()
        {
            lock (this.m_oSyncObjecIState)
            {
                if (mListener == null)
                {
                    ThreadStart thstart = new ThreadStart(dowork_listener);

                    mListener = ThreadFactory.Instance.GetNewThread(thstart, this.Key.ToString() + "-Listener");

                    if (mListener != null)
                    {
                        mListener.Priority = ThreadPriority.Normal;
                        mListener.IsBackground = true;
                    }
                }
            }
        }

        private void StopListenerThread()
        {
            // Resetting the gate pauses rather than ends the thread: a Read already blocked in
            // Receive still completes, and that message is still passed to OnReceive before the
            // loop waits at the gate.
            if (mListener != null && mListener.IsAlive)
            {
                // according to the framework documentation: never use abort
                mListenGate.Reset();
            }
        }
        /// <summary>
        /// The gate is set before Start so a new thread passes WaitOne at once; for a thread
        /// already running, setting it resumes a paused loop and Start is skipped because IsAlive
        /// is true.
        /// </summary>
        private void StartListenerThread()
        {
            CreateMessageQueueListerner();

            mListenGate.Set();

            if (mListener != null && !mListener.IsAlive)
            {
                mListener.Start();
            }
        }
        /// <summary>
        /// The thread is handed back only while ThreadFactory is not disposed. The subscriber is
        /// cleared before the queue is closed, so a read completing after this point is not
        /// delivered.
        /// </summary>
        public void Free()
        {
            if (this.mListener != null)
            {
                if (!ThreadFactory.Instance.IsDisposed)
                {
                    ThreadFactory.Instance.FreeThread(this.mListener);
                }
            }

            this.OnReceiveSubscriber = null;

            if (this.mMessageQueue != null)
            {
                this.mMessageQueue.Close();
                this.mMessageQueue = null;
                this.mKey                = null;
            }
        }

        /// <summary>
        /// DenySharedReceive asks MSMQ for exclusive receive access for this instance before
        /// purging and stays set afterwards. Returns false with no queue instance; a
        /// MessageQueueException is wrapped with the key name.
        /// </summary>
        private bool PurgeQueue()
        {
            try
            {
                if (this.mMessageQueue == null)
                {
                    return false;
                }

                mMessageQueue.DenySharedReceive = true;
                mMessageQueue.Purge();

                return true;
            }
            catch (MessageQueueException e)
            {
                Exception ex = new Exception("Error at purging MSMQ queue: " + Key.ToString(), e);
                throw ex;
            }
        }

        /// <summary>
        /// Maps an action to CreateMSMQ, DeleteMSMQ or PurgeQueue and returns its result; any other
        /// value returns false, and exceptions from those methods propagate.
        /// </summary>
        public bool Execute(MSMQ_ACTION action)
        {
            bool ret = false;

            switch (action)
            {
                case MSMQ_ACTION.CREATE:
                    ret = this.CreateMSMQ();
                    break;
                case MSMQ_ACTION.DELETE:
                    ret = this.DeleteMSMQ();
                    break;
                case MSMQ_ACTION.PURGE:
                    ret = this.PurgeQueue();
                    break;
                default:
                    ret = false;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// GetAllMessages copies every message currently in the queue into an array, so the count
        /// is a snapshot; with no queue instance this throws NullReferenceException.
        /// </summary>
        public Int32 Count
        {
            get
            {
                int count = -1;

                Message[] m_msgs = mMessageQueue.GetAllMessages();

                count = m_msgs.Length;

                return count;
            }
        }

        /// <summary>
        /// Send the Msg to MSMQ with normal priority
        /// </summary>
        public IOperationResult Send(Object rawdata)
        {
            return (Send(rawdata, PRIORITY.NORMAL));
        }

        /// <summary>
        /// Unlike the Send overloads, this checks neither a null queue nor writability and ignores
        /// ChannelMode, so Recoverable keeps its default of false. Only LOW and HIGH change the
        /// priority. The outcome goes into the caller's oResult, with the error text plus the queue
        /// path in both Message and ErrorMsg; a null rawdata makes the MemoryStream constructor
        /// throw ArgumentNullException, which is not caught.
        /// </summary>
        public void XpressSend(byte[] rawdata, PRIORITY ePRIORITY, IOperationResult oResult)
        {
            try
            {
                Message _msg = new Message();

                switch (ePRIORITY)
                {
                    case PRIORITY.LOW:
                        _msg.Priority = MessagePriority.Low;
                        break;
                    case PRIORITY.HIGH:
                        _msg.Priority = MessagePriority.High;
                        break;
                    default:
                        break;
                }


                // No sender identifier is attached to the message.
                _msg.AttachSenderId = false;


                MemoryStream MSAttachment = new MemoryStream(rawdata);

                //添加到Message的Body中
                try
                {
                    // Setting BodyStream sends the bytes as they are, bypassing the queue's
                    // formatter; the stream is disposed in finally only after Send has returned.
                    _msg.BodyStream = MSAttachment;

                    this.mMessageQueue.Send(_msg);
                    oResult.Success = true;
                }
                finally
                {
                    if (MSAttachment != null)
                    {
                        MSAttachment.Dispose();
                    }
                }
            }
            catch (MessageQueueException msmqEx)
            {
                oResult.Success = false;
                oResult.ErrorCode = msmqEx.ErrorCode;
                String msg = msmqEx.Message + "\n" + this.mMessageQueue.Path;
                oResult.Message = msg;
                oResult.ErrorMsg = msg;
            }
        }

        /// <summary>
        /// A missing queue, or data that is null or not a byte[], marks the current mResultPeek
        /// failed and returns it. Otherwise mResultPeek becomes IsWriteable's result, and a message
        /// is sent only when that reports success; a non-writable queue returns IsWriteable's
        /// failure unchanged.
        /// </summary>
        public IOperationResult Send(Object rawdata, PRIORITY ePRIORITY)
        {
            if (this.mMessageQueue == null || rawdata == null || !(rawdata is byte[]))
            {
                this.mResultPeek.Success = false;
                return this.mResultPeek;
            }

            try
            {
                this.mResultPeek = this.IsWriteable;

                // only if channel was opened successfully
                if (this.mResultPeek.Success)
                {
                    Message _msg = new Message();

                    switch (m_PriorityMode)
                    {
                        case CHANNEL_MODE.XPRESS:
                                                                    _msg.Recoverable = false;
                                                                   break;
                        case CHANNEL_MODE.RECOVERABLE:
                                                                    _msg.Recoverable = true ;
                                                                   break;
                        default:
                                                                   break;
                     }

                    switch (ePRIORITY)
                    {
                        case PRIORITY.LOW:    _msg.Priority = MessagePriority.Low;    break;
                        case PRIORITY.NORMAL: _msg.Priority = MessagePriority.Normal; break;
                        case PRIORITY.HIGH:   _msg.Priority = MessagePriority.High;   break;
                        default:              break;
                    }

                    byte[] data = (byte[])rawdata;

                    _msg.AttachSenderId = false;

                    MemoryStream MSAttachment = new MemoryStream(data);

                    //添加到Message的Body中
                    try
                    {
                        _msg.BodyStream = MSAttachment;
                        this.mMessageQueue.Send(_msg);
                        this.mResultPeek.Success = true;
                    }
                    finally
                    {
                        if (MSAttachment != null)
                        {
                            MSAttachment.Dispose();
                        }
                    }
                }

                return this.mResultPeek;
            }
            catch (MessageQueueException msmqEx)
            {
                // MessageQueueException is reported through the same mResultPeek object rather
                // than thrown.
                this.mResultPeek.Success = false;
                this.mResultPeek.ErrorCode = msmqEx.ErrorCode;
                this.mResultPeek.ErrorMsg = msmqEx.Message;
                return this.mResultPeek;
            }
        }

        /// <summary>
        /// Same flow as the two-argument overload, adding the AppSpecific integer and a Label when
        /// one is given; a null label leaves the Message default.
        /// </summary>
        public IOperationResult Send(Object rawdata, PRIORITY ePRIORITY, String label, int AppSpecific)
        {
            if (this.mMessageQueue == null || rawdata == null || !(rawdata is byte[]))
            {
                this.mResultPeek.Success = false;
                return this.mResultPeek;
            }

            try
            {
                this.mResultPeek = this.IsWriteable;

                // only if channel was opened successfully
                if (this.mResultPeek.Success)
                {
                    Message _msg = new Message();

                    if (label != null)
                    {
                        _msg.Label = label;
                    }

                    switch (m_PriorityMode)
                    {
                        case CHANNEL_MODE.XPRESS:
                                                                    _msg.Recoverable = false;
                                                                   break;
                        case CHANNEL_MODE.RECOVERABLE:
                                                                    _msg.Recoverable = true ;
                                                                   break;
                        default:
                                                                   break;
                     }

                    switch (ePRIORITY)
                    {
                        case PRIORITY.LOW:   _msg.Priority = MessagePriority.Low;    break;
                        case PRIORITY.NORMAL:_msg.Priority = MessagePriority.Normal; break;
                        case PRIORITY.HIGH:  _msg.Priority = MessagePriority.High;   break;
                        default:
                                             break;
                   }

                    byte[] data = (byte[])rawdata;

                    _msg.AttachSenderId = false;
                    _msg.AppSpecific = AppSpecific;

                    MemoryStream MSAttachment = new MemoryStream(data);

                    //添加到Message的Body中
                    try
                    {
                        _msg.BodyStream = MSAttachment;
                        this.mMessageQueue.Send(_msg);
                        this.mResultPeek.Success = true;
                    }
                    finally
                    {
                        if (MSAttachment != null)
                        {
                            MSAttachment.Dispose();
                        }
                    }
                }

                return this.mResultPeek;
            }
            catch (MessageQueueException msmqEx)
            {
                this.mResultPeek.Success   = false;
                this.mResultPeek.ErrorCode = msmqEx.ErrorCode;
                this.mResultPeek.ErrorMsg  = msmqEx.Message;

                return this.mResultPeek;
            }
        }

        public IOperationResult Send(Object rawdata, PRIORITY ePRIORITY, String label)
        {
            // Passes 0 as AppSpecific.
            return Send(rawdata, ePRIORITY, label, 0);
        }

        /// <summary>
        /// Writes its outcome into the caller's Result instead of mResultPeek and skips the
        /// IsWriteable check, so a non-writable queue shows up only as a MessageQueueException from
        /// Send.
        /// </summary>
        public void Send(Object rawdata, PRIORITY ePRIORITY, IOperationResult Result)
        {
            if (this.mMessageQueue == null || rawdata == null || !(rawdata is byte[]))
            {
                Result.Success = false;
                return;
            }

            try
            {
                Message _msg = new Message();

                switch (m_PriorityMode)
                {
                    case CHANNEL_MODE.XPRESS:
                                                                _msg.Recoverable = false;
                                                               break;
                    case CHANNEL_MODE.RECOVERABLE:
                                                                _msg.Recoverable = true ;
                                                               break;
                    default:
                                                               break;
                 }

                switch (ePRIORITY)
                {
                    case PRIORITY.LOW:    _msg.Priority = MessagePriority.Low;    break;
                    case PRIORITY.NORMAL: _msg.Priority = MessagePriority.Normal; break;
                    case PRIORITY.HIGH:   _msg.Priority = MessagePriority.High;   break;
                    default:
                                          break;
                }

                byte[] data = (byte[])rawdata;

                _msg.AttachSenderId = false;

                MemoryStream MSAttachment = new MemoryStream(data);

                //添加到Message的Body中
                try
                {
                    _msg.BodyStream = MSAttachment;

                    this.mMessageQueue.Send(_msg);
                    Result.Success = true;
                }
                finally
                {
                    if (MSAttachment != null)
                    {
                        MSAttachment.Dispose();
                    }
                }
            }
            catch (MessageQueueException msmqEx)
            {
                Result.Success   = false;
                Result.ErrorCode = msmqEx.ErrorCode;
                Result.ErrorMsg  = msmqEx.Message;
            }
        }

 
        /// <summary>
        /// Returns null both for a null message and for a missing or empty body stream; otherwise
        /// allocates exactly BodyStream.Length bytes and fills them with one Read call.
        /// </summary>
        private byte[] getRawdata(Message msg)
        {
            long bodySize      = 0;
            byte[] rawdataBody = null;

            if (msg != null)
            {
               if (msg.BodyStream != null && msg.BodyStream.Length != 0)
               {
                  bodySize      = msg.BodyStream.Length;  // allocate the byte array correct
                  rawdataBody   = new Byte[bodySize];
                  msg.BodyStream.Read(rawdataBody, 0, rawdataBody.Length);
               }
            }
            else
            {
                return null;
            }

            return rawdataBody;
        }
      
        /// <summary>
        /// MessageQueue.Peek without a timeout blocks until a message is present and leaves it in
        /// the queue. The result starts as a failure, is replaced by IsReadable's result, and on
        /// success carries the body bytes in Obj, which is null for an empty body; a
        /// MessageQueueException only copies its code and text into the result.
        /// </summary>
        public IOperationResult Peek()
        {
            IOperationResult result = new OperationResult(false);
            byte[] rawdata        = null;
            Message msg           = null;

            if (this.mMessageQueue == null)
            {
                return result;
            }

            try
            {
                result = this.IsReadable;

                // only if channel was opened successfully
                if (result.Success)
                {
                    msg      = this.mMessageQueue.Peek();
                    rawdata  = this.getRawdata(msg);

                    result.Success   = true;
                    result.Obj       = rawdata;
                }
                return result;
            }
            catch (MessageQueueException msmqEx)
            {
                result.ErrorCode = msmqEx.ErrorCode;
                result.ErrorMsg  = msmqEx.Message;
                return result;
            }
        }

        /// <summary>
        /// Receive without a timeout blocks until a message arrives and removes it. Unlike Peek
        /// this skips IsReadable, and a body of length zero yields an empty array rather than null,
        /// so the listener still passes such a message on.
        /// </summary>
        public IOperationResult Read()
        {
            IOperationResult Result = new OperationResult(false);
            int size                = 0;
            byte[] rawdata          = null;

            if (this.mMessageQueue == null)
            {
                return Result;
            }

            try
            {
                Message msg = (Message)this.mMessageQueue.Receive();

                // Success is set before the body is copied; an exception other than
                // MessageQueueException while copying propagates to the caller.
                Result.Success = true;

                size    = (int)(msg.BodyStream.Length);
                rawdata = new Byte[size];

                msg.BodyStream.Read(rawdata, 0, size);

                Result.Obj = rawdata;
            }
            catch (MessageQueueException msmqEx)
            {
                Result.ErrorCode = msmqEx.ErrorCode;
                Result.ErrorMsg  = msmqEx.Message;
            }
            return Result;
        }

        /// <summary>
        /// Write-only; the listener calls this object's Process for each message it reads, and Free
        /// clears it.
        /// </summary>
        public IChannelCallBack ReceiveSubscriber
        {
            set { OnReceiveSubscriber = value; }
        }

        /// <summary>
        /// Values of zero or less are ignored, so the poll time stays at its last positive value,
        /// starting at 10.
        /// </summary>
        public int ReadSleepTime
        {
            set { if (value > 0)
                  {
                      this.m_PollTime = value;
                  }
            }
        }


        public int NoDataSleepTime
        {
            // Stores any value, including zero or negative ones, unlike ReadSleepTime.
            set { this.m_NoDataSleepTime= value; }
        }

        /// <summary>
        /// Without a subscriber the result is dropped, and because Read has already removed the
        /// message from the queue, it is not kept anywhere.
        /// </summary>
        private void OnReceive(IOperationResult readResult)
        {
            if (OnReceiveSubscriber != null)
            {
                OnReceiveSubscriber.Process(this, readResult);
            }
        }

        /// <summary>
        /// DenySharedReceive is set before the readability check and stays set even when the check
        /// fails. With no queue instance a new failed result is returned; otherwise IsReadable's
        /// result is returned, and the listener is started or resumed only when it reports success.
        /// </summary>
        public IOperationResult StartListening()
        {
            IOperationResult oResult = new OperationResult(false);

            if (this.mMessageQueue == null)
            {
                return oResult;
            }

            this.mMessageQueue.DenySharedReceive = true;

            oResult = this.IsReadable;

            if (!oResult.Success)
            {
                return oResult;
            }

            this.StartListenerThread();

            return oResult;
        }

        public void StopListening()
        {
            // Only pauses the listener through the gate; the thread stays alive and the queue
            // stays open.
            StopListenerThread();
        }

        //Thread function
        private void dowork_listener()
        {
            // Runs for the life of the thread: each pass waits at the gate, blocks in Read, and
            // dispatches only successful reads with a body array. There is no exit condition or
            // catch, so the loop ends only when an exception escapes Read or the subscriber's
            // Process.
            Console.WriteLine("listening on " + Key.ToString());

            IOperationResult readResult = null;
            while (true)
            {
                mListenGate.WaitOne();

                readResult = this.Read();

                if (readResult.Success && readResult.Obj != null)
                {
                    OnReceive(readResult);
                }
            }
        }

        public override String ToString()
        {
            // Uses Key, so it throws NullReferenceException once Free has cleared the key.
            return Key.ToString();
        }
    }
}
