using System;

namespace Common
{
    #region "Using Directives"
    #endregion
    #region "Global Enumerations"
    #region "Microsoft Message Queueing"

    /// <summary>
    /// Enumeration containing all possible actions 
    /// with respect to MSMQ queues
    /// </summary>
    public enum MSMQ_ACTION
    {
        /// <summary>
        /// Numbering starts at 1 and the rest follow implicitly: DELETE is 2 and PURGE is 3. A
        /// default MSMQ_ACTION is 0, which names no action.
        /// </summary>
        CREATE = 1,
        /// <summary>
        /// Inserting a member above this one shifts the implicit values of DELETE and PURGE.
        /// Anything that stores or compares the numbers would then read a different action.
        /// </summary>
        DELETE,
        PURGE
    }

    /// <summary>
    /// Denotes the queue where the action has
    /// to take place
    /// </summary>
    public enum MSMQ_LOCATION
    {
        /// <summary>
        /// Values run from 1 (LOCAL_PUBLIC) to 5 (UNKNOWN), all implicit after the first. UNKNOWN
        /// is a named member, while 0, the default, is not a member at all.
        /// </summary>
        LOCAL_PUBLIC = 1,
        LOCAL_PRIVATE,
        REMOTE_PUBLIC,
        REMOTE_PRIVATE,
        /// <summary>
        /// Keep UNKNOWN last so the public and private members keep their numbers 1 to 4.
        /// </summary>
        UNKNOWN
    }
    #endregion

    /// <summary>
    /// Direction that's supported by a given channel
    /// </summary>
    public enum DIRECTIONAL : short
    {
        /// <summary>
        /// The short base type limits members to -32768 to 32767. CAN_RECEIVE is 2 and
        /// CAN_SEND_RECEIVE is 3. These are plain sequential values, not bit flags, so 1 | 2 equals
        /// CAN_SEND_RECEIVE only by coincidence of the numbering.
        /// </summary>
        CAN_SEND = 1,
        CAN_RECEIVE,
        /// <summary>
        /// A channel that can do both is tested for this exact value, not for CAN_SEND and
        /// CAN_RECEIVE together.
        /// </summary>
        CAN_SEND_RECEIVE
    }

    #region "XCD xFiles Compression / Decompression"
    #region "The following enumeration defines all the return values from Xceed Zip For .NET method calls"

    /// <summary>
    /// The error codes as defined by Xceed's compression program
    /// </summary>
    public enum xcdError
    {
        /// <summary>
        /// Every value is explicit, because each one must equal the numeric return code of the
        /// Xceed Zip library. Do not renumber, and cast raw codes straight to this enum. Only 0
        /// means success. 1 means a process was started. Codes 500 to 531 and 999 are failures or
        /// warnings.
        /// </summary>
        xerSuccess = 0,
        xerProcessStarted = 1,
        xerEmptyZipFile = 500,
        xerSeekInZipFile = 501,
        xerEndOfZipFile = 502,
        xerOpenZipFile = 503,
        xerCreateTempFile = 504,
        xerReadZipFile = 505,
        xerWriteTempZipFile = 506,
        xerWriteZipFile = 507,
        xerMoveTempFile = 508,
        xerNothingToDo = 509,
        xerCannotUpdateAndSpan = 510,
        xerMemory = 511,
        xerSplitSizeTooSmall = 512,
        xerSfxBinaryNotFound = 513,
        xerReadSfxBinary = 514,
        xerCannotUpdateSpanned = 515,
        xerBusy = 516,
        xerInsertDiskAbort = 517,
        xerUserAbort = 518,
        xerNotAZipFile = 519,
        xerUninitializedString = 520,
        xerUninitializedArray = 521,
        xerInvalidArrayDimensions = 522,
        xerInvalidArrayType = 523,
        xerCannotAccessArray = 524,
        xerUnsupportedDataType = 525,
        /// <summary>
        /// xerWarnings and xerFilesSkipped report partial completion and are separate from
        /// xerSuccess. A check for success alone treats them as failures.
        /// </summary>
        xerWarnings = 526,
        xerFilesSkipped = 527,
        xerDiskNotEmptyAbort = 528,
        xerRemoveWithoutTemp = 529,
        xerNotLicensed = 530,
        xerInvalidSfxProperty = 531,
        /// <summary>
        /// 999 is set apart from the 500 to 531 block. A range check such as &gt;= 500 covers it,
        /// but a check of &lt;= 531 does not.
        /// </summary>
        xerInternalError = 999
    }

    #endregion
    #endregion
    #region "Performance monitoring"

    /// <summary>
    /// Specifies the type of PerformanceCounter
    /// </summary>
    public enum PerformanceCategoryType : short
    {
        /// <summary>
        /// TECHNICAL is 0, so it is the default value of this short-based enum. BUSINESS is 1.
        /// </summary>
        TECHNICAL = 0,
        BUSINESS
    }
    #endregion

    /// <summary>
    /// Channel Mode defines the way data is
    /// transfer within IChannel objects.
    /// </summary>
    public enum CHANNEL_MODE
    {
        /// <summary>
        /// In XPRESS mode, the underlying storage
        /// mechanism is "tightly coupled" with the communication
        /// medium.
        /// 
        /// Example: An MSMQ channel would be inserting info.
        /// into the respective MSMQ queues (and vice-versa when
        /// used as a reader). In this mode, the participating MSMQ's
        /// may not be part of the transaction so as to achieve
        /// dramatic improvement in performance. 
        /// </summary>
        XPRESS = 1,

        /// <summary>
        /// In Recoverable mode, the underlying storage
        /// mechanism is "loosely coupled" from the communication
        /// medium.
        /// 
        /// Example: An MSMQ channel would be inserting info.
        /// into the respective MSQ queues (vice-versa when used
        /// as a reader). However, this type of channel uses the
        /// local disk to act as the backup store in case the data
        /// could not be communicated with the external entity. The
        /// local backup store is then responsible for polling external
        /// entity to check connectivity and send all the backed-up
        /// messages to it. 
        /// </summary>
        RECOVERABLE
    }

    /// <summary>
    /// Kind of change in a difference list.
    /// </summary>
    public enum DiffType
    {
        /// <summary>
        /// The values are explicit, 0 and 1, so a stored DiffType keeps its meaning if members are
        /// reordered. Add is the default.
        /// </summary>
        Add = 0,
        Remove = 1
    }
    #region "Events"

    /// <summary>
    /// Notification for all subscribers when data 
    /// movement occurs.
    /// </summary>
    public delegate bool DataFlowEvent(object sender, PRIORITY ePRIORITY, object obj);
    #endregion

    /// <summary>
    /// Priority of any given operation
    /// </summary>
    public enum PRIORITY
    {
        /// <summary>
        /// Flag the operation as the highest priority and send
        /// it across as soon as possible.
        /// </summary>
        HIGH = 1,
        /// <summary>
        /// Flag the operation to be performed using our
        /// default policy of performing operation.
        /// </summary>
        NORMAL,
        /// <summary>
        /// Flag the operation to be delayed and sent as lower priority.
        /// This might be used to lower priority on bulk of information to
        /// be transported and will be done during "non-peak" usage.
        /// </summary>
        LOW
    }

    /// <summary>
    /// No member is 0, so a default or uninitialised OperationState field holds 0, which matches
    /// neither FAILED nor DELETED. Code that tests for a state should not assume every value is one
    /// of the named members.
    /// </summary>
    public enum OperationState : byte
    {
        /// <summary>
        /// Stored as a byte, so any added value must stay within 0 to 255.
        /// </summary>
        FAILED = 1,

        DELETED = 2,
    }

    /// <summary>
    /// Indicates the status of a given operation
    /// </summary>
    public interface IOperationResult
    {
        /// <summary>
        /// Success, ErrorCode and ErrorMsg are separate settable members, so an implementer must
        /// keep them consistent. Obj carries any payload, such as a message read from a channel.
        /// </summary>
        bool Success { get; set; }
        string Message { get; set; }
        object Obj { get; set; }
        int ErrorCode { get; set; }
        string ErrorMsg { get; set; }
        /// <summary>
        /// Holds 0 until set, which is not a named OperationState.
        /// </summary>
        OperationState OperationalState { get; set; }

    }

    #region "Delegates"

    public delegate void DummyEventHandler(object sender, EventArgs e);
    public delegate void NotificationEventHandler(object sender, NotificationEventArgs e);
    public delegate void UsableEventHandler(object sender, UsableEventArgs uae);
    #endregion

    /// <summary>
    /// Equals here takes an ItemKeyComparer. It is an overload alongside object.Equals, not an
    /// override, so collections that call object.Equals or GetHashCode do not use it.
    /// </summary>
    public interface ItemKeyComparer
    {
        bool Equals(ItemKeyComparer comparer);
    }

    /// <summary>
    /// Sends UIChannel data events.
    /// </summary>
    public interface IUIChannel
    {
        void Send(UIChannelEventArgs e);
    }

    /// <summary>
    /// Metric to measure the "health" of remote host
    /// </summary>
    public enum KeepAliveState
    {
        /// <summary>
        /// Alive is 0, the default, so a new KeepAliveState field reads as Alive, not Unitialized,
        /// unless it is set explicitly.
        /// </summary>
        Alive,
        Dead,
        Unitialized
    }

    /// <summary>
    /// Inspection level for inspection process
    /// </summary>
    public enum INSPECTION
    {
        /// <summary>
        /// START is 0 and so is the default. NONE, the "no inspection" member, is 3, so an unset
        /// field means START.
        /// </summary>
        START,
        STOP,
        DISPLAY,
        NONE
    }

    /// <summary>
    /// Holds the raw counter value as a long, so counts beyond the int range fit.
    /// </summary>
    public interface IAppPerformanceCounter
    {
        long DataValue { get; set; }
    }

    /// <summary>
    /// A list that refreshes itself at a given interval.
    /// </summary>
    public interface IAutoRefreshable
    {
        /// <summary>
        /// The interval unit is set by the implementer. RefreshRefreshList is the work done each
        /// time the interval elapses.
        /// </summary>
        int RefreshInterval { get; set; }
        void RefreshList();
    }

    /// <summary>
    /// Completion callback for asynchronous channel work. The sender argument identifies which
    /// channel finished when one callback serves several channels.
    /// </summary>
    public interface IChannelCallBack
    {
        /// <summary>
        /// Method to call asynchronously.
        /// </summary>
        void Process(IChannel sender, IOperationResult iResult);
    }

    /// <summary>
    /// The Send overloads run from the most specific to the raw form. The label and AppSpecific
    /// values are passed along with the data, and AppSpecific is an int.
    /// </summary>
    public interface IChannelSender
    {
        /// <summary>
        /// Send method with additional app-specific field
        /// set to the object sent.
        /// </summary>
        IOperationResult Send(object rawdata, PRIORITY ePRIORITY, string label, int AppSpecific);
        /// <summary>
        /// Define signature for sending information.
        /// </summary>
        /// <param name="RawData">
        /// Object that needs to be serialized for 
        /// communication to external entity. 
        /// </param>
        IOperationResult Send(object RawData, PRIORITY ePRIORITY, string label);
        /// <summary>
        /// Allow constructs to send information based on
        /// priority of any given operation.
        /// </summary>
        IOperationResult Send(object RawData, PRIORITY ePRIORITY);
        //
        // Express based sends are used when only data information needs
        // to be transferred. A typical case are receipt updates between senders
        // and receivers.
        void XpressSend(byte[] rawdata, PRIORITY ePRIORITY, IOperationResult oResult);
        /// <summary>
        /// Provide IChannel users a way to send RAW messages.
        /// 
        /// This departs from the RemotingMechanism that serializes
        /// anything.
        /// </summary>
        IOperationResult Send(object RawData);
        /// <summary>
        /// Exposed as an IOperationResult, not a bool, so the reason a channel is not writable can
        /// be reported.
        /// </summary>
        IOperationResult IsWriteable { get; }
    }

    /// <summary>
    /// ReceiveSubscriber is write-only, so the callback cannot be read back. It must be set before
    /// StartListening, or received messages have nowhere to go.
    /// </summary>
    public interface IChannelListener
    {
        /// <summary>
        /// Set the delegate that will be invoked
        /// when Receive is called.
        /// </summary>
        IChannelCallBack ReceiveSubscriber { set; }        
        /// <summary>
        /// Function used to start listening to undelying
        /// transmission medium.
        /// </summary>
        /// <returns>
        /// True upon successful channel bring up and
        /// false if something drastic goes wrong.
        /// </returns>
        IOperationResult StartListening();
        /// <summary>
        /// Function to close down any channel. Note
        /// that once closed, all further listening will
        /// stop.
        /// </summary>
        void StopListening();
        /// <summary>
        /// Use peek to view the top message without
        /// removing the message from the queue.
        /// </summary>
        IOperationResult Peek();
        /// <summary>
        /// Typically called from the call back, read will remove
        /// the message from the underlying channel.
        /// </summary>
        IOperationResult Read();

        /// <summary>
        /// Whether the channel can be read from.
        /// </summary>
        IOperationResult IsReadable { get; }
    }

    /// <summary>
    /// Combines listening and sending in one object. Which half is usable is reported by IsReadable
    /// and IsWriteable.
    /// </summary>
    public interface IChannel : IChannelListener, IChannelSender
    {
        /// <summary>
        /// Channel Key to be used.
        /// </summary>
        TheKey Key { get; }
        /// <summary>
        /// Returns the current count of all messages
        /// in the channel.
        /// </summary>
        int Count { get; }
        /// <summary>
        /// Free all resources associated with this
        /// channel.
        /// </summary>
        void Free();
    }

    /// <summary>
    /// Connection methods return bool, and the failure text is kept in GetLastError. Read it
    /// immediately after a false result, because the next call may replace it.
    /// </summary>
    public interface IDBAccessor
    {
        /// <summary>
        /// Returns the last captured Error.
        /// </summary>
        string GetLastError { get; }

        /// <summary>
        /// Two ways to connect: a full connection string, or its parts. Call CloseConnection before
        /// connecting again.
        /// </summary>
        bool EstablishConnection(string ConnectionString);
        bool EstablishConnection(string servername, string database, string userId, string passwordr);
        /// <summary>
        /// Closes a connection with the database.
        /// </summary>
        void CloseConnection();
        void ExecuteProcedure(System.Data.SqlClient.SqlCommand commandObject);
        System.Data.DataSet ExecuteProcedure(string procedureName, System.Data.SqlClient.SqlParameter[] sqlParameterObject);
        System.Data.DataSet ExecuteQuery(string sQuery, System.Data.SqlClient.SqlParameter[] sqlParameterObject);
        /// <summary>
        /// The caller receives an open SqlDataReader and must close it. With SqlClient, the
        /// connection cannot run another command while the reader is open, unless multiple active
        /// result sets are enabled.
        /// </summary>
        System.Data.SqlClient.SqlDataReader ExecuteReaderCommand(string sQuery, System.Data.SqlClient.SqlParameter[] sqlParameterObject);
        /// <summary>
        /// The bool reports success rather than a count of affected rows.
        /// </summary>
        bool ExecuteNonQuery(string sQuery, System.Data.SqlClient.SqlParameter[] sqlParameterObject);
        object ExecuteScalarQuery(string sQuery, System.Data.SqlClient.SqlParameter[] sqlParameterObject);
        /// <summary>
        /// Updates a table given a dataset.
        /// </summary>
        bool Update(System.Data.DataSet myDataSet, string TableName);
    }

    /// <summary>
    /// Data access with caching of selected results.
    /// </summary>
    public interface IOMSDataAccessor
    {
        /// <summary>
        /// Caching is controlled per call by CacheFlag and donotCache. ClearCache(message) drops
        /// cached results for one message name, and ClearCache() drops them all.
        /// </summary>
        void UpdateMessage(object Message);
        object SelectMethod(string message, object[] ValueArray, bool CacheFlag);
        /// <summary>
        /// Adds donotCache next to CacheFlag. The pair gives separate control over whether the
        /// cache is read and whether it is filled.
        /// </summary>
        object SelectMethod(string message, object[] ValueArray, bool CacheFlag, bool donotCache);
        object SelectReader(string message, object[] ValueArray);
        /// <summary>
        /// Initialize must run before selects. DeInitialize and Dispose release what it set up.
        /// </summary>
        void Initialize(OMSDataAccessorInfo ObjOMSData);
        void DeInitialize();
        bool ClearCache();
        bool ClearCache(string message);
        void Dispose();
    }

    /// <summary>
    /// Inspects an arbitrary object. The result is left to the implementation.
    /// </summary>
    public interface IObjectInspector
    {
        void Inspect(object o);
    }

    public interface IInspect
    {
        /// <summary>
        /// Receives inspection requests as event arguments.
        /// </summary>
        void Process(InspectEventArgs e);
    }

    /// <typeparam name="K">
    /// Type of the unique key to uniquely identify an object
    /// </typeparam>
    /// <typeparam name="V">
    /// Type of the object that's stored within this container.
    /// </typeparam>
    public interface IContainer<K, V>
    {
        /// <summary>
        /// Retrieve an object based on its Key.
        /// </summary>
        /// <param name="key">
        /// Object key of the stored object.
        /// </param>
        /// <returns>
        /// The specified object.
        /// </returns>
        V Get(K key);
        /// <summary>
        /// Retrieve Single Instance
        /// </summary>
        V Get(UniqueDescriptor<K> uDesc);
        /// <summary>
        /// Get all stored items.
        /// </summary>
        V[] Get();
        /// <summary>
        /// Find whether a given unique key exists
        /// </summary>
        bool Contains(UniqueDescriptor<K> uDesc);
        /// <summary>
        /// Add an object that can be uniquely identified by the
        /// key into the container.
        /// </summary>
        bool Add(UniqueDescriptor<K> key, V value);
        /// <summary>
        /// Update a given object in the containter using the supplied key.
        /// This acts as a complete replace.
        /// </summary>
        bool Update(UniqueDescriptor<K> key, V value);
        /// <summary>
        /// AddUpdate
        /// </summary>
        void AddUpdate(UniqueDescriptor<K> key, V value);
    }

    /// <summary>
    /// Equivalent to a DTO, this interface
    /// represents an object that's stored.
    /// </summary>
    public interface IArrayItem
    {
        /// <summary>
        /// Returns an int, not a bool, so it can act like a comparison result for ordered lookups.
        /// </summary>
        int KeyEquals(object key);
    }

    public interface IFileReader
    {
        /// <summary>
        /// This method returns a filedata of the defined
        /// type in the XML file.
        /// 
        /// The XML file contains the commaseparated numbers
        /// which are in ordered with the type of the data
        /// that's loaded to be read from the data file and the
        /// corresponding type.
        /// Type 1: String
        /// Type 2: Integer
        /// Type 3: Object
        /// 
        /// Example:           
        /// XXXX
        /// AA
        /// 23
        /// Object 
        /// In the above case,
        /// XXXX in the fixed length data file is stored in 
        /// a string data type into the 0th position
        /// AA in the fixed length data file is stored in
        /// integer data type in the 1st position
        /// 23 in the fixed length data file is stored in integer
        /// data type in the 2nd position.
        /// Object in the above fixed length data file is stored
        /// as a string data type in the 3rd position.
        /// </summary>
        /// <returns>A filedefinition is returned to the caller</returns>
        object[] Read();
        /// <summary>
        /// Read
        /// </summary>
        System.Collections.Generic.List<byte[]> ReadBytes();
        /// <summary>
        /// Returns the record at one zero-based position. ReadBytes() returns every record.
        /// </summary>
        byte[] ReadBytes(int index);
        /// <summary>
        /// Closes the streaming functionalities.
        /// </summary>
        void Close();
    }

    /// <summary>
    /// Reads typed records from a file.
    /// </summary>
    public interface IFileReader<T>
    {
        /// <summary>
        /// Typed counterpart of IFileReader. Close releases the underlying file.
        /// </summary>
        T[] Read();
        void Close();
    }

    public interface IFileWriter
    {
        /// <summary>
        /// The location overloads write at a given position, while the plain overloads leave
        /// placement to the writer.
        /// </summary>
        void Write(object obj);
        void Write(object obj, int location);
        void Write(byte[] obj);
        void Write(byte[] obj, int location);
        void Close();


    }

    /// <summary>
    /// Method that will be called by any generic sorter.
    /// The object that's emitted here can be returned to
    /// be calculated as the ActualValue for ranking in the
    /// sort method. That is, it is taken as the default place
    /// holder for the calulated value.
    /// </summary>
    public interface IParsable<T>
    {
        /// <summary>
        /// formatString guides how parseString is read. Each T decides its own parsing.
        /// </summary>
        T Parse(string parseString, string formatString);
    }

    /// <summary>
    /// Items are kept sorted, so Add returns the index where the item landed, which may differ from
    /// the end. The indexer is read-only, so a set cannot break the order.
    /// </summary>
    public interface ISortedList
    {
        string Name { get; }

        object this[int index] { get; }

        object Get(int pos);

        int Add(object storeItem);

        object[] GetItemList();

        /// <summary>
        /// Copies srcCount items from srcList, starting at srcStart, over existing positions. The
        /// caller must keep the order sorted.
        /// </summary>
        void OverwriteIndexedRange(System.Collections.ArrayList srcList, int srcStart, int srcCount);

        int Count();

        bool Contains(object storeItem);

        void Remove(object storeItem);

        /// <summary>
        /// Removes a range of element starting from "start" to the "count."
        /// </summary>
        void RemoveRange(int start, int count);

        void Clear();

        /// <summary>
        /// Relies on the list being sorted. A negative result is the bitwise complement of the
        /// insertion point. For example, ~2 is -3, meaning insert at index 2.
        /// </summary>
        int BinarySearch(object value);

        // Summary:
        //     Returns the zero-based index of the first occurrence of value in the
        //     one-dimensional System.Array. If value is null then -1 is returned.
        // Returns:
        //     The zero-based index of the first occurrence of value within the entire
        //     System.Array, if found; otherwise, -1.
        // Parameters:
        //   value:
        //     The System.Object to locate in the one-dimensional System.Array.
        int IndexOf(object value);

        // Summary:
        //     Searches for value. If value is null then -1 is returned. startIndex is
        //     the index of the first element per the bounds of the System.Array. To
        //     search the entire System.Array, specify zero (0) for startIndex.
        // Returns:
        //     The zero-based index of the first occurrence of value within the range
        //     of elements in the System.Array that starts at index and contains the
        //     number of elements specifiedin count, if found; otherwise, -1.
        // Parameters:
        //   value:
        //     The System.Object to locate in the one-dimensional System.Array.
        //   startIndex:
        //     The zero-based starting index of the search. 0 (zero) is valid in
        //     an empty one-dimensional System.Array.
        int IndexOf(object value, int startIndex);

        // Summary:
        //     Searches for value. If value is null then -1 is returned. startIndex is
        //     the index of the first element examined in a one-dimensional System.Array.
        // Returns:
        //     The zero-based index of the first occurrence of value within the range
        //     of elements in the System.Array that starts at index and contains the
        //     number of elements specified in count, if found; otherwise, -1.
        // Parameters:
        //   value:
        //     The System.Object to locate in the one-dimensional System.Array.
        //   startIndex:
        //     The starting index of the search. 0 (zero) is valid in an empty one-dimensional
        //     System.Array.
        //   count:
        //     The number of elements in the section to search.
        int IndexOf(object value, int startIndex, int count);

        // Summary:
        //     Removes the element at the specified index of the System.Array.
        // Parameters:
        //   index:
        //     The index which element will be removed
        void RemoveAt(int index);

        // Summary:
        //     Sets the capacity to the actual number of elements in the System.Array.
        void TrimToSize();
    }

    /// <summary>
    /// Keyed store. Count is a method here, not a property. ItemList and GetItemList both return
    /// all items.
    /// </summary>
    public interface IStoreDict
    {
        string Name { get; }
        /// <summary>
        /// Get a list of all the items in the data store.
        /// </summary>
        object[] ItemList { get; }

        /// <summary>
        /// Same lookup as Get and Add through the key indexer.
        /// </summary>
        object this[object key] { get; set; }

        object Get(object key);

        void Add(object key, object storeItem);

        /// <summary>
        /// Get a list of all the items in the data store.
        /// </summary>
        object[] GetItemList();

        bool Contains(object key);

        void Remove(object key);

        void Clear();

        int Count();
    }

    /// <summary>
    /// Unlike ISortedList, the indexer here can set items and Insert takes any index. The
    /// BinarySearch overloads are meaningful only while the caller keeps the items in order.
    /// </summary>
    public interface IStoreList
    {
        string Name { get; }

        /// <summary>
        /// Generic method to access the underlying store.
        /// </summary>
        object this[int index] { get; set; }

        object Get(int pos);

        int Add(object storeItem);

        object[] GetItemList();
        /// <summary>
        /// Returns items from startPosition onward. A value of 0 gives the same result as
        /// GetItemList().
        /// </summary>
        object[] GetItemList(int startPosition);

        int Count();

        bool Contains(object item);

        void Remove(object item);

        void Clear();

        int BinarySearch(object value);

        int BinarySearch(object value, System.Collections.IComparer comparer);

        /// <summary>
        /// Searches a range of elements in the sorted System.Collections.IList for
        /// an element using the specified System.Collections.IComparer and returns
        /// the zero-based index of the element.
        /// </summary>
        /// <param name="index">The zero-based starting index of the range to search.</param>
        /// <param name="count">The length of the range to search.</param>
        /// <param name="value">The System.Object to locate. The value can be null.</param>
        /// <param name="comparer">The System.Collections.IComparer implementation to use when comparing
        /// elements.-or- null to use the System.IComparable implementation of each element.</param>
        /// <returns>The zero-based index of value in the sorted System.Collections.IList
        /// array, if value is found; otherwise, a negative number, which is the bitwise
        /// complement of the index of the next element that is larger than the value
        /// or, if there is no larger element, the bitwise complement of the index
        /// one greater than the last occurrence of the value.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">
        /// index is negative.
        /// -or- count is negative.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// index and count do not denote a range in the System.Collections.IList.
        /// <para/>-or-<para/>comparer is null, and value is not of the same type as the
        /// elements of the System.Collections.IList
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// comparer is null, and value does not implement the System.IComparable interface.-or-
        /// comparer is null, and elements in the System.Collections.IList do not implement
        /// the System.IComparable interface.
        /// </exception>
        int BinarySearch(int index, int count, object value, System.Collections.IComparer comparer);

        // Summary:
        //     Returns the zero-based index of the first occurrence of value in the
        //     one-dimensional System.Array. If value is null then -1 is returned.
        // Returns:
        //     The zero-based index of the first occurrence of value within the entire
        //     System.Array, if found; otherwise, -1.
        // Parameters:
        //   value:
        //     The System.Object to locate in the one-dimensional System.Array.
        int IndexOf(object value);

        // Summary:
        //     Searches for value. If value is null then -1 is returned. startIndex is
        //     the index of the first element per the bounds of the System.Array. To
        //     search the entire System.Array, specify zero (0) for startIndex.
        // Returns:
        //     The zero-based index of the first occurrence of value within the range
        //     of elements in the System.Array that starts at index and contains the
        //     number of elements specifiedin count, if found; otherwise, -1.
        // Parameters:
        //   value:
        //     The System.Object to locate in the one-dimensional System.Array.
        //   startIndex:
        //     The zero-based starting index of the search. 0 (zero) is valid in
        //     an empty one-dimensional System.Array.
        int IndexOf(object value, int startIndex);

        // Summary:
        //     Searches for value. If value is null then -1 is returned. startIndex is
        //     the index of the first element examined in a one-dimensional System.Array.
        // Returns:
        //     The zero-based index of the first occurrence of value within the range
        //     of elements in the System.Array that starts at index and contains the
        //     number of elements specified in count, if found; otherwise, -1.
        // Parameters:
        //   value:
        //     The System.Object to locate in the one-dimensional System.Array.
        //   startIndex:
        //     The starting index of the search. 0 (zero) is valid in an empty one-dimensional
        //     System.Array.
        //   count:
        //     The number of elements in the section to search.
        int IndexOf(object value, int startIndex, int count);

        /// <summary>
        /// Insert at an arbitrary index can break the sort order that BinarySearch depends on.
        /// </summary>
        void Insert(int index, object value);

        // Summary:
        //     Removes the element at the specified index of the System.Array.
        // Parameters:
        //   index:
        //     The index which element will be removed
        void RemoveAt(int index);

        // Summary:
        //     Sets the capacity to the actual number of elements in the System.Array.
        void TrimToSize();
    }
    #endregion
}
