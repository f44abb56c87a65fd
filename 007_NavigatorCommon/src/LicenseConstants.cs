/*
 * Holds license and session settings in one shared object: entity and user identity, portal and
 * form URLs, credentials, proxy settings, transfer timers, subscribed functionality and licence
 * validity dates. Callers read and write these through the static Instance. The private
 * constructor keeps other classes from creating another copy. Almost every property is a plain
 * get/set over its own field with no checks. The exceptions are IssueDate and ExpiryDate, whose
 * setters also parse the text into the date-only values returned by the read-only IssueDateTime
 * and ExpiryDateTime, so a date string must be set before its DateTime counterpart is read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Navigator.Common
{
    public partial class LicenseConstants
    {
        /// <summary>
        /// Created by the static field initializer before the type is first used, so every reader
        /// of Instance gets the same object and sees what any other caller last wrote. It is a
        /// plain public field, so assigning to it swaps the object for all later readers.
        /// </summary>
        public static LicenseConstants Instance = new LicenseConstants();

        /// <summary>
        /// The constructor sets every string field in this group to String.Empty except _issueDate
        /// and _expiryDate, which stay null until their setters run. A getter therefore returns an
        /// empty string rather than null for a setting never written, unless a caller explicitly
        /// sets null.
        /// </summary>
        private string _segmentType;
        private string _PasswordComplexityCheck;
        private string _ChangePasswordURL;
        /// <summary>
        /// Stays 0 until set; this class applies no minimum, maximum or unit to it.
        /// </summary>
        private long _maxFileSize;
        private string _obvatoGateCode;
        private string _entityCode;
        /// <summary>
        /// _entityId and _userId default to 0, so 0 cannot be told apart from "never set" here.
        /// </summary>
        private int _entityId;
        private int _userId;
        private string _loginPortalUrl;
        /// <summary>
        /// Defaults to CORPORATE in the constructor rather than to the enum's zero value.
        /// </summary>
        private DataTypes.ENTITYTYPE _EntityType;
        private string _uploadPortalUrl;
        private string _zipuploadPortalUrl;
        private string _downloadPortalUrl;
        private string _loginUrl;
        private string _displayTitle;
        private string _inboxDownloadPortalUrl;
        private string _inboxFilterFormURL;
        private string _UploadStatusFilterFormURL;
        private string _CHFileStatusFilterFormURL;
        private string _csvDownloadPortalUrl;
        private string _tickerInfoUrl;
        private string _uploadStatusURL;
        /// <summary>
        /// Both timers are 0 until set, and nothing here enforces a unit or a positive value.
        /// </summary>
        private double _uploadTimer;
        private double _downloadTimer;
        /// <summary>
        /// Raw date text exactly as last assigned; the parsed, date-only forms live in the two
        /// DateTime fields below.
        /// </summary>
        private string _issueDate;
        private string _expiryDate;
        /// <summary>
        /// Only the IssueDate and ExpiryDate setters write these, and no property setter exposes
        /// them; until those setters run they hold DateTime.MinValue.
        /// </summary>
        private DateTime _issueDateTime;
        private DateTime _expiryDateTime;
        private string _password;
        private string _loginId;
        /// <summary>
        /// Kept separately from _senderInfo, and nothing in this class keeps this count equal to
        /// that list's Count.
        /// </summary>
        private short _noOfSender;
        /// <summary>
        /// These four functionality values are not set by the constructor, so each starts at its
        /// enum's zero value.
        /// </summary>
        private DataTypes.NavigatorFunctionality _subscribedFunctionality;
        private DataTypes.BrokerFunctionality _brokerSubscribedFunctionality;
        private DataTypes.FundHouseFunctionality _FundHouseSubscribedFunctionality;
        private DataTypes.CustodianFunctionality _CustodianSubscribedFunctionality;
        /// <summary>
        /// Created as an empty list in the constructor, unlike _messageTypes below.
        /// </summary>
        private List<String> _senderInfo;
        private short _parentCaller;
        /// <summary>
        /// Not initialized by the constructor, so MessageTypes returns null until a caller assigns
        /// a list.
        /// </summary>
        private List<string> _messageTypes;

        /// <summary>
        /// The proxy flags start false and _port starts at 0. The proxy strings start empty, so
        /// proxy details read before configuration come back as empty values rather than null.
        /// </summary>
        private bool _isProxyEnabled;
        private string _proxyName;
        private int _port;
        private string _proxyUserName;
        private string _proxyPassword;
        private string _proxyType;
        private bool _proxyCredentials;
        private string _obvatoPassword;

        // if user is subUser or if it is a participants 
        private bool _isSubUser;
        /// <summary>
        /// These flags are false until set.
        /// </summary>
        private bool _isCALLARIABank;

        private bool _IsTORRELIACust;
        /// <summary>
        /// Exposed through the property SIConversion, whose name lacks the Is prefix.
        /// </summary>
        private bool _IsSIConversion;

        //check if it is numeric proxy
        private bool _isNumericProxy;

        //for IsNavigatorDownload value
        private short _IsNavigatorDownload;

        

        /// <summary>
        /// Runs once, when Instance is initialized. Like every accessor in this class, it is marked
        /// NoInlining, so the JIT compiles each as a real call instead of inlining its body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private LicenseConstants()
        {
            _segmentType = String.Empty;
            _PasswordComplexityCheck = String.Empty;
            _ChangePasswordURL = String.Empty;
            _obvatoGateCode = String.Empty;
            _entityCode = String.Empty;
            _loginPortalUrl = String.Empty;
            // Sets CORPORATE as the entity type until a caller assigns another.
            _EntityType = DataTypes.ENTITYTYPE.CORPORATE;
            _uploadPortalUrl = String.Empty;
            _zipuploadPortalUrl = String.Empty;
            _downloadPortalUrl = String.Empty;
            _loginUrl = String.Empty;
            _displayTitle = String.Empty;
            _inboxDownloadPortalUrl = String.Empty;
            _inboxFilterFormURL = String.Empty;
            _UploadStatusFilterFormURL = String.Empty;
            _CHFileStatusFilterFormURL = String.Empty;          
            _csvDownloadPortalUrl = String.Empty;
           _tickerInfoUrl=String.Empty;
           _uploadStatusURL=String.Empty;
           _password=String.Empty;
           _loginId=String.Empty;
           _obvatoPassword=String.Empty;
           // Starting with an empty list lets callers add to SenderInfo straight away without a
           // null check.
           _senderInfo = new List<string>();
           _proxyName = String.Empty;
           _proxyUserName = String.Empty;
           _proxyPassword = String.Empty;
           _proxyType=String.Empty;
        }

        /// <summary>
        /// Typical of most properties below: the getter returns the field and the setter stores the
        /// value unchanged, including null or an out-of-range number.
        /// </summary>
        public string SegmentType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _segmentType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _segmentType = value;
            }
        }

        public string PasswordComplexityCheck
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _PasswordComplexityCheck;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _PasswordComplexityCheck = value;
            }
        }

        public string ChangePasswordURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _ChangePasswordURL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _ChangePasswordURL = value;
            }
        }

        /// <summary>
        /// Stored as a long with no unit attached; the consumer decides how to compare a file
        /// length against it.
        /// </summary>
        public long MaxFileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _maxFileSize;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _maxFileSize = value;
            }
        }
		
		public string OBVATOGateCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _obvatoGateCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _obvatoGateCode = value;
            }
        }

		public string EntityCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _entityCode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _entityCode = value;
            }
        }

		public int EntityId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                
                return _entityId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _entityId = value;
            }
        }

		public int UserId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _userId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _userId = value;
            }
        }

		public string LoginPortalURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _loginPortalUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _loginPortalUrl = value;
            }
        }
        /// <summary>
        /// Returns CORPORATE until set, because of the constructor default.
        /// </summary>
        public DataTypes.ENTITYTYPE EntityType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _EntityType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _EntityType = value;
            }
        }
        public string UploadPortalURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _uploadPortalUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _uploadPortalUrl = value;
            }
        }
        public string ZipUploadPortalURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _zipuploadPortalUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _zipuploadPortalUrl = value;
            }
        }

        public string DownloadPortalURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _downloadPortalUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _downloadPortalUrl = value;
            }
        }

        public string LoginURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _loginUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _loginUrl = value;
            }
        }

        public string DisplayTitle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _displayTitle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _displayTitle = value;
            }
        }

        public string InboxDownloadPortalURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _inboxDownloadPortalUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _inboxDownloadPortalUrl = value;
            }
        }

        public string InboxFilterURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _inboxFilterFormURL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _inboxFilterFormURL = value;
            }
        }

        public string UploadStatusFilterURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _UploadStatusFilterFormURL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _UploadStatusFilterFormURL = value;
            }
        }

        public string CHFileStatusFilterURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _CHFileStatusFilterFormURL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _CHFileStatusFilterFormURL = value;
            }
        }

        public string CSVDownloadPortalURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _csvDownloadPortalUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _csvDownloadPortalUrl = value;
            }
        }

        public string TickerInfoURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _tickerInfoUrl;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _tickerInfoUrl = value;
            }
        }

        public string UploadStatusURL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _uploadStatusURL;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _uploadStatusURL = value;
            }
        }

        public double UploadTimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _uploadTimer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _uploadTimer = value;
            }
        }

        public double DownloadTimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _downloadTimer;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _downloadTimer = value;
            }
        }

        /// <summary>
        /// Setting this stores the text and derives IssueDateTime in the same call; reading returns
        /// the text unchanged, not a reformatted date.
        /// </summary>
        public string IssueDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _issueDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                // The text is stored before parsing, so if parsing throws, IssueDate already
                // returns the new text while IssueDateTime still holds the previous value.
                _issueDate = value;

                // en-GB reads numeric dates day first, so text of the form dd/MM/yyyy puts the
                // first number in the day. The true argument lets user overrides of the machine's
                // regional settings affect that culture's formats.
                IFormatProvider culture = new System.Globalization.CultureInfo("en-GB", true);

                // Throws FormatException for text that is not a date in that culture, and
                // ArgumentNullException for null, leaving the caller to handle bad licence text.
                DateTime temp = DateTime.Parse(value, culture);
                // Formats the parsed value with the current thread culture, not en-GB.
                string strTemp = temp.ToString();
                // Converts the string back using the current thread culture, so the value
                // round-trips through the same format it was just written in. .Date then drops the
                // time, so any time in the input text is discarded and midnight is stored.
                _issueDateTime = Convert.ToDateTime(strTemp).Date;
            }
        }

        /// <summary>
        /// Same flow as IssueDate: stores the raw text first, then parses it with en-GB day-first
        /// rules and keeps only the date part in ExpiryDateTime.
        /// </summary>
        public string ExpiryDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _expiryDate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                // Assigned before the parse, so a failed parse still changes ExpiryDate but leaves
                // ExpiryDateTime unchanged.
                _expiryDate = value; 

                IFormatProvider culture = new System.Globalization.CultureInfo("en-GB", true);

                DateTime temp = DateTime.Parse(value, culture);
                string strTemp = temp.ToString();

                // Stored as a date with the time at midnight, so a comparison against a full
                // timestamp from the same day will find the timestamp later.
                _expiryDateTime = Convert.ToDateTime(strTemp).Date;
                
            }
        }
        
        /// <summary>
        /// Read-only; it changes only when IssueDate is set, and reads DateTime.MinValue before
        /// that.
        /// </summary>
        public DateTime IssueDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _issueDateTime;
            }
            
        }

        /// <summary>
        /// Read-only; it changes only when ExpiryDate is set, and reads DateTime.MinValue before
        /// that.
        /// </summary>
        public DateTime ExpiryDateTime
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _expiryDateTime;
            }
            
        }

        public string Password
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _password;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _password = value;
            }
        }

        public string LoginId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _loginId;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _loginId = value;
            }
        }

        /// <summary>
        /// Independent of SenderInfo, so setting one does not change the other.
        /// </summary>
        public short NoOfSender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _noOfSender;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _noOfSender = value;
            }
        }

        public DataTypes.NavigatorFunctionality SubscribedFunctionality
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _subscribedFunctionality;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _subscribedFunctionality = value;
            }
        }

        public DataTypes.BrokerFunctionality BrokerSubscribedFunctionality
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _brokerSubscribedFunctionality;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _brokerSubscribedFunctionality = value;
            }
        }


        public DataTypes.FundHouseFunctionality FundHouseSubscribedFunctionality
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _FundHouseSubscribedFunctionality;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _FundHouseSubscribedFunctionality = value;
            }
        }

        public DataTypes.CustodianFunctionality CustodianSubscribedFunctionality
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _CustodianSubscribedFunctionality;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _CustodianSubscribedFunctionality = value;
            }
        }

        /// <summary>
        /// Returns the shared list itself, so a caller's Add or Remove changes the settings every
        /// other caller sees. The setter replaces the list outright and accepts null.
        /// </summary>
        public List<String> SenderInfo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _senderInfo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _senderInfo = value;
            }
        }
        public short ParentCaller
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _parentCaller;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _parentCaller = value;
            }
        }

        /// <summary>
        /// Returns null until assigned, so callers must set a list before enumerating or adding to
        /// it.
        /// </summary>
        public List<string> MessageTypes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _messageTypes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _messageTypes = value;
            }
        }


        public bool IsProxyEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _isProxyEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _isProxyEnabled = value;
            }
        }

        public string ProxyName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _proxyName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _proxyName = value;
            }
        }

        /// <summary>
        /// Defaults to 0 and is stored without range checking.
        /// </summary>
        public int Port
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _port;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _port = value;
            }
        }
        public string ProxyUserName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _proxyUserName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _proxyUserName = value;
            }
        }
        public string ProxyPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {

                return _proxyPassword;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {

                _proxyPassword = value;
            }
        }

        public string ProxyType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _proxyType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _proxyType = value;
            }
        }

        public bool ProxyCredentials
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _proxyCredentials;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _proxyCredentials = value;
            }
        }

        public string OBVATOPassword
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _obvatoPassword;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _obvatoPassword = value;
            }
        }

        // if user is subUser or if it is a participants 
        public bool IsSubUser
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _isSubUser;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _isSubUser = value;
            }
        }
        public bool IsCALLARIABank
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _isCALLARIABank;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _isCALLARIABank = value;
            }
        }
        public bool IsTORRELIACust
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _IsTORRELIACust;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _IsTORRELIACust = value;
            }
        }

        /// <summary>
        /// Backed by _IsSIConversion; false until set.
        /// </summary>
        public bool SIConversion
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _IsSIConversion;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _IsSIConversion = value;
            }
        }

        /// <summary>
        /// The only auto-property in the class, so it has no explicit backing field and no
        /// NoInlining attribute; it starts false.
        /// </summary>
        public bool IsObreTro { get; set; }

        public bool IsNumericProxy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _isNumericProxy;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _isNumericProxy = value;
            }
        }

        /// <summary>
        /// Any short value is stored as given; the default is 0.
        /// </summary>
        public short IsNavigatorDownload
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _IsNavigatorDownload;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {

                _IsNavigatorDownload = value;
            }
        }

    }
}
