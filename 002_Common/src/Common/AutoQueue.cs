/*
 * Runs a background dispatcher that takes objects handed to Add and passes each one, with its
 * priority, to the delegate held in RegisterEvent on a worker thread. The constructor builds one
 * or two synchronized queues and one or two threads from ThreadFactory, but the threads only begin
 * work once StartThread is called. Add enqueues under a lock on the target queue and sets an
 * AutoResetEvent; a worker blocks on its event only when its queues look empty, then drains a
 * snapshot count of items. Dispose runs FreeAutoQueue, which resets the events, clears the queues,
 * drops the handler and gives the threads back to the factory.
 */
using System;
using System.Messaging;
using System.Threading;

namespace Common {
    public class AutoQueue : IDisposable {
        /// <summary>
        /// Number of backing queues; with One, HIGH items fall back into the normal queue because
        /// no priority queue is created.
        /// </summary>
        public enum QueueUseCount {
            One = 1,  
            Two = 2
        }
        /// <summary>
        /// Number of worker threads; only honoured with two queues, since AutoQueue_Init forces One
        /// when there is a single queue.
        /// </summary>
        public enum ThreadUseCount {
            One = 1,  
            Two = 2
        }

        private System.Collections.Queue priorityQueue;    
        private System.Collections.Queue normalQueue;
        /// <summary>
        /// Set by Add to wake the normal or combined worker; being auto-reset, several Sets before
        /// a wait collapse into one wake-up, so workers drain by count and recheck Count before
        /// waiting again.
        /// </summary>
        private System.Threading.AutoResetEvent normalSignal = new System.Threading.AutoResetEvent( false );
        public System.Threading.ManualResetEvent QueueEmptyResetNormal = new System.Threading.ManualResetEvent( false );
        private System.Threading.AutoResetEvent prioritySignal = new System.Threading.AutoResetEvent( false );
        private System.Threading.Thread normalThread;
        private System.Threading.Thread priorityThread; 
        private ThreadUseCount threadUseCount;
        private QueueUseCount queueUseCount;
        private CustomRWLock rwLock = new CustomRWLock();
        private bool enabled;
        private readonly object syncRoot = new object();
        private AppPerformance performance;
        private IAppPerformanceCounter taskCounter;
        private bool isDisposed;
        private DataFlowEvent dataFlowEvent;
        /// <summary>
        /// Batch size per round for the normal queue, used only by the combined worker; the setter
        /// ignores values below 1 so each round can take at least one item.
        /// </summary>
        private int readNormalCount = 1;
        /// <summary>
        /// Gates the thread-id reports in Update_NormalThreadId and Update_PriorityThreadId;
        /// StartThread writes the field directly, without this lock, before starting the threads.
        /// </summary>
        public bool Enabled {
            get {
                lock ( syncRoot ) {
                    return enabled;
                }
            }
            set {
                lock ( syncRoot ) {
                    enabled = value;
                }
            }
        }


        /// <summary>
        /// Builds the counter set from string-table entries, zeroes one counter for this queue's
        /// Name and keeps another counter object in taskCounter.
        /// </summary>
        private void InitPerformanceCounter() {
            performance = new AppPerformance( HiddenStrings.StringTable.GetString( 174 ), new string[] {
                HiddenStrings.StringTable.GetString( 196 ),
                HiddenStrings.StringTable.GetString( 210 ),
                HiddenStrings.StringTable.GetString( 242 ) } );
            performance.Update( HiddenStrings.StringTable.GetString( 278 ), Name, 0 );
            taskCounter = performance.GetAppPerformanceCounter( HiddenStrings.StringTable.GetString( 292 ), Name );
        }

        #region 性能计量器
        /// <summary>
        /// Runs first thing on the worker thread, so GetCurrentThreadId yields the worker's own id;
        /// it is reported because StartThread sets enabled before starting the thread.
        /// </summary>
        private void Update_NormalThreadId() {
            if ( Enabled ) {
                performance.Update( HiddenStrings.StringTable.GetString( 306 ), Name, AppDomain.GetCurrentThreadId() );
            }
        }
        private void Update_PriorityThreadId() {
            if ( Enabled ) {
                performance.Update( HiddenStrings.StringTable.GetString( 338 ), Name, AppDomain.GetCurrentThreadId() );
            }
        }

        #endregion


        /// <summary>
        /// Queues and threads are created here but not started; counters are set up after
        /// AutoQueue_Init so Name is already assigned.
        /// </summary>
        public AutoQueue( string name, QueueUseCount eQueueUseCount, ThreadUseCount eThreadUseCount ) {
            AutoQueue_Init( name, eQueueUseCount, eThreadUseCount );
            InitPerformanceCounter();
        }

        /// <summary>
        /// With a single queue the thread count is forced to One whatever the caller asked, e.g.
        /// (One, Two) yields one queue and one thread.
        /// </summary>
        void AutoQueue_Init( string name, QueueUseCount eQueueUseCount, ThreadUseCount eThreadUseCount ) {
            queueName = name;
            queueUseCount = eQueueUseCount;
            if ( queueUseCount != QueueUseCount.One ) {
                threadUseCount = eThreadUseCount;
            } else {
                threadUseCount = ThreadUseCount.One;
            }
            InitializeQueue();
            CreateThreads();
        }

        /// <summary>
        /// Setting this to true beforehand makes Dispose return without calling FreeAutoQueue.
        /// </summary>
        public bool IsDisposed {
            get { return isDisposed; }
            set { isDisposed = value; }
        }

        /// <summary>
        /// The flag makes repeated Dispose calls do nothing after the first.
        /// </summary>
        public void Dispose() {
            if ( isDisposed ) {
                return;
            }
            isDisposed = true;
            FreeAutoQueue();
        }


        /// <summary>
        /// The handler runs on worker threads; with two threads, HIGH and NORMAL items can be
        /// handled at the same time on different threads. Workers ignore its bool result.
        /// </summary>
        public DataFlowEvent RegisterEvent {
            get { return dataFlowEvent; }
            set { dataFlowEvent = value; }
        }

        /// <summary>
        /// Batch size per round for the priority queue in the combined worker; values below 1 are
        /// ignored.
        /// </summary>
        private int readPriorityCount = 1;
        public int ReadPriorityCount {
            get { return readPriorityCount; }
            set {
                if ( value > 0 ) {
                    readPriorityCount = value;
                }
            }
        }

        public int ReadNormalCount {
            get { return readNormalCount; }
            set {
                if ( value > 0 ) {
                    readNormalCount = value;
                }
            }
        }

        private int callBackTime = 1;
        private string queueName;
        public int CallBackTime {
            get { return callBackTime; }
            set {
                if ( value > 0 ) {
                    callBackTime = value;
                }
            }
        }
        /// <summary>
        /// Thread names are built from the name at construction, so changing it later only affects
        /// counter updates made afterwards.
        /// </summary>
        public string Name {
            get { return queueName; }
            set {
                queueName = value;
            }
        }


        /// <summary>
        /// Calling this after construction swaps in empty queues, so any items still pending are
        /// lost.
        /// </summary>
        public void InitializeQueue() {
            if ( queueUseCount == QueueUseCount.One ) {
                normalQueue = System.Collections.Queue.Synchronized( new System.Collections.Queue() );
                return;
            }
            normalQueue = System.Collections.Queue.Synchronized( new System.Collections.Queue() );
            priorityQueue = System.Collections.Queue.Synchronized( new System.Collections.Queue() );
        }


        /// <summary>
        /// Locks the same wrapper objects that Add and the workers lock, so a worker's Count check
        /// and Dequeue cannot interleave with Clear.
        /// </summary>
        public void Clean() {
            if ( normalQueue != null ) {
                lock ( normalQueue ) {
                    normalQueue.Clear();
                }
            }
            if ( priorityQueue != null ) {
                lock ( priorityQueue ) {
                    priorityQueue.Clear();
                }
            }
        }

        /// <summary>
        /// Signals are reset before clearing so a pending wake-up is discarded; the handler is
        /// nulled so items still dequeued afterwards go to OnDataFlow, which returns false.
        /// </summary>
        public void FreeAutoQueue() {
            if ( threadUseCount == ThreadUseCount.One ) {
                normalSignal.Reset();
            } else {
                normalSignal.Reset();
                prioritySignal.Reset();
            }
            Clean();
            dataFlowEvent = null;
            ThreadFactory.Instance.FreeThread( normalThread );
            ThreadFactory.Instance.FreeThread( priorityThread );
        }

        private void CreateThreads() {
            if ( queueUseCount != QueueUseCount.One ) {
                CreateHighLowThreads();
            } else {
                CreateNormalThread();
            }
        }

        /// <summary>
        /// One thread serves both queues through ThreadProc_Execute_Tasks_When_Have_Task; two
        /// threads split them, with the priority thread at Highest.
        /// </summary>
        private void CreateHighLowThreads() {
            if ( threadUseCount == ThreadUseCount.One ) {
                normalThread = ThreadFactory.Instance.GetNewThread( new ThreadStart( ThreadProc_Execute_Tasks_When_Have_Task ), HiddenStrings.StringTable.GetString( 374 ) + queueName );
                if ( normalThread != null ) {
                    normalThread.Priority = System.Threading.ThreadPriority.Normal;
                }
                return;
            }
            normalThread = ThreadFactory.Instance.GetNewThread( new ThreadStart( ThreadProc_When_Have_Task_Execute_All ), HiddenStrings.StringTable.GetString( 384 ) + queueName );
            if ( normalThread != null ) {
                normalThread.Priority = System.Threading.ThreadPriority.Normal;
            }
            priorityThread = ThreadFactory.Instance.GetNewThread( new ThreadStart( ThreadProc_Priority ), HiddenStrings.StringTable.GetString( 394 ) + queueName );
            if ( priorityThread != null ) {
                priorityThread.Priority = System.Threading.ThreadPriority.Highest;
            }
        }

        /// <summary>
        /// Single-queue layout: one Normal-priority thread drains the normal queue, which also
        /// holds HIGH items.
        /// </summary>
        private void CreateNormalThread() {
            normalThread = ThreadFactory.Instance.GetNewThread( new ThreadStart( ThreadProc_When_Have_Task_Execute_All ), HiddenStrings.StringTable.GetString( 404 ) + queueName );
            if ( normalThread != null ) {
                normalThread.Priority = System.Threading.ThreadPriority.Normal;
            }
        }

        /// <summary>
        /// The IsAlive check keeps a second StartThread call from starting a thread that is already
        /// running.
        /// </summary>
        private void StartThread_Normal() {
            if ( !normalThread.IsAlive ) {
                normalThread.Start();
            }
        }
        private void StartThread_Priority() {
            if ( !priorityThread.IsAlive ) {
                priorityThread.Start();
            }
        }

        /// <summary>
        /// In single-thread mode priorityThread is never touched, as it was not created.
        /// </summary>
        public void StartThread() {
            enabled = true;
            if ( threadUseCount == ThreadUseCount.One ) {
                StartThread_Normal();
                return;
            }
            StartThread_Priority();
            StartThread_Normal();
        }

        /// <summary>
        /// Suspends only when the state is exactly Running; a worker blocked in WaitOne is in
        /// WaitSleepJoin and is left alone.
        /// </summary>
        private void PauseThread_Normal() {
            if ( normalThread.ThreadState == System.Threading.ThreadState.Running ) {
                normalThread.Suspend();
            }
        }

        private void PauseThread_Priority() {
            if ( priorityThread.ThreadState == System.Threading.ThreadState.Running ) {
                priorityThread.Suspend();
            }
        }

        public void PauseThread() {
            if ( threadUseCount == ThreadUseCount.One ) {
                PauseThread_Normal();
                return;
            }
            PauseThread_Priority();
            PauseThread_Normal();
        }
        /// <summary>
        /// Returns false when no handler is registered; the item has already been dequeued, so it
        /// is dropped.
        /// </summary>
        private bool OnDataFlow( PRIORITY priority, object item ) {

            bool result;
            if ( dataFlowEvent != null ) {
                result = dataFlowEvent( this, priority, item );
            } else {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Counts are read without the queue locks, so the sum is only a snapshot while workers and
        /// Add are active.
        /// </summary>
        public int TotalCount {
            get { return NormalQueueCount + PriorityQueueCount; }
        }
        public int NormalQueueCount {
            get {
                if ( normalQueue != null ) {
                    return normalQueue.Count;
                }
                return 0;
            }
        }
        public int PriorityQueueCount {
            get {
                if ( priorityQueue != null ) {
                    return priorityQueue.Count;
                }
                return 0;
            }
        }

        /// <summary>
        /// Each round takes up to readPriorityCount HIGH items, then up to readNormalCount NORMAL
        /// items, so priority work is interleaved rather than starving the normal queue.
        /// </summary>
        private void ThreadProc_Execute_Tasks_When_Have_Task() {
            int count;
            int i = 0;
            object obj = null;
            Update_NormalThreadId();
            while ( true ) {
                // Blocks only when both queues are empty; a wake-up left over from an Add whose
                // item was already drained causes one harmless empty pass.
                if ( normalQueue.Count == 0 && priorityQueue.Count == 0 ) {
                    normalSignal.WaitOne();
                }
                i = 0;
                // E.g. ReadPriorityCount 5 with 3 queued gives count 3; with ReadNormalCount 1 and
                // 4 normal items, four rounds run before the normal queue empties.
                count = Math.Min( readPriorityCount, priorityQueue.Count );
                while ( i < count ) {
                    try {
                        // Count is rechecked under the lock because Clean may have emptied the
                        // queue after the snapshot; obj then stays null and nothing is dispatched.
                        lock ( priorityQueue ) {
                            if ( priorityQueue.Count > 0 ) {
                                obj = priorityQueue.Dequeue();
                            }
                        }
                        // obj is reset after each dispatch so a skipped dequeue cannot resend the
                        // previous item.
                        if ( obj != null ) {
                            OnDataFlow( PRIORITY.HIGH, obj );
                            obj = null;
                        }
                    } catch ( Exception ex ) {
                        Console.WriteLine( OMSException.Format( ex ) );
                    }
                    i++;
                }
                i = 0;
                count = Math.Min( readNormalCount, normalQueue.Count );
                while ( i < count ) {
                    try {
                        lock ( normalQueue ) {
                            if ( normalQueue.Count > 0 ) {
                                obj = normalQueue.Dequeue();
                            }
                        }
                        if ( obj != null ) {
                            OnDataFlow( PRIORITY.NORMAL, obj );
                            obj = null;
                        }
                    } catch ( Exception ex ) {
                        Console.WriteLine( OMSException.Format( ex ) );
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Serves only the normal queue; each wake-up drains the number of items present at that
        /// moment.
        /// </summary>
        private void ThreadProc_When_Have_Task_Execute_All() {
            int count;
            int i = 0;
            object obj = null;
            Update_NormalThreadId();
            while ( true ) {
                if ( normalQueue.Count == 0 ) {
                    normalSignal.WaitOne();
                }
                QueueEmptyResetNormal.Reset();
                i = 0;
                // Items added during a pass are left for the next loop, which does not block
                // because Count is then above zero.
                count = normalQueue.Count;
                while ( i < count ) {
                    try {
                        lock ( normalQueue ) {
                            if ( normalQueue.Count > 0 ) {
                                obj = normalQueue.Dequeue();
                            }
                        }
                        if ( obj != null ) {
                            OnDataFlow( PRIORITY.NORMAL, obj );
                            obj = null;
                        }
                    } catch ( Exception ex ) {
                        Console.WriteLine( OMSException.Format( ex ) );
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Dedicated HIGH worker for two-thread mode, waiting on prioritySignal and draining like
        /// the normal worker.
        /// </summary>
        private void ThreadProc_Priority() {
            int count;
            int i = 0;
            object obj = null;
            Update_PriorityThreadId();
            while ( true ) {
                if ( priorityQueue.Count == 0 ) {
                    prioritySignal.WaitOne();
                }
                i = 0;
                count = priorityQueue.Count;
                while ( i < count ) {
                    try {
                        lock ( priorityQueue ) {
                            if ( priorityQueue.Count > 0 ) {
                                obj = priorityQueue.Dequeue();
                            }
                        }
                        if ( obj != null ) {
                            OnDataFlow( PRIORITY.HIGH, obj );
                            obj = null;
                        }
                    } catch ( Exception ex ) {
                        Console.WriteLine( OMSException.Format( ex ) );
                    }
                    i++;
                }
            }
        }

        /// <summary>
        /// Returns false for a null object; otherwise true once the object is enqueued.
        /// </summary>
        public bool Add( object obj, PRIORITY ePRIORITY ) {
            if ( obj == null ) {
                return false;
            }
            bool result = false;
            try {
                // HIGH goes to the priority queue only if it exists; otherwise it, like NORMAL,
                // goes to the normal queue.
                if ( ePRIORITY == PRIORITY.HIGH && priorityQueue != null ) {
                    lock ( priorityQueue ) {
                        priorityQueue.Enqueue( obj );
                        result = true;
                    }
                } else if ( normalQueue != null ) {
                    lock ( normalQueue ) {
                        normalQueue.Enqueue( obj );
                        result = true;
                    }
                }

                // The event raised matches the thread that serves the chosen queue: normalSignal
                // for the single or combined worker, prioritySignal only for HIGH in two-thread
                // mode.
                if ( threadUseCount == ThreadUseCount.One ) {
                    normalSignal.Set();
                } else if ( ePRIORITY == PRIORITY.HIGH ) {
                    prioritySignal.Set();
                } else {
                    normalSignal.Set();
                }
            } catch ( Exception ex ) {
                Console.WriteLine( OMSException.Format( ex ) );
            }
            return result;
        }
        public static AutoQueue NewAutoQueue( string name, QueueUseCount eQueueUseCount, ThreadUseCount eThreadUseCount ) {
            return new AutoQueue( name, eQueueUseCount, eThreadUseCount );
        }

        /// <summary>
        /// Overrides the priority set in CreateThreads; does nothing if the thread was not created.
        /// </summary>
        public System.Threading.ThreadPriority NormalQueueThreadPriority {
            set {
                if ( normalThread != null ) {
                    normalThread.Priority = value;
                }
            }
        }

        public System.Threading.ThreadPriority PriorityQueueThreadPriority {
            set {
                if ( priorityThread != null ) {
                    priorityThread.Priority = value;
                }
            }
        }
    }
}
