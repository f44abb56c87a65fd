/*
 * Wraps a single 16-bit broadcast server type code in a serializable value type, and declares a
 * flat table of integer parameter identifiers. The struct converts implicitly to and from short,
 * so callers can pass raw numbers wherever the struct is expected and read the number back with no
 * cast. Equality, hashing and both string forms all come from the one stored short, so two
 * instances holding the same number behave the same in comparisons, dictionaries and text output.
 * The parameter identifiers are compile-time constants grouped into numeric blocks, and nothing in
 * this file ties them to the struct.
 */
using System;
using System.Runtime.CompilerServices;

namespace DataTypes
{
   /// <summary>
   /// A value type, so the default instance holds 0 and assignment copies the number; no instance
   /// shares state with another.
   /// </summary>
   [Serializable]
   public struct OMSBroadcastServerType : IDBInterface
   {
      #region Variables
      /// <summary>
      /// The only state; every member below reads this field, which keeps Equals, == and
      /// GetHashCode consistent with each other.
      /// </summary>
      private short m_nBroadcastServerType;
      #endregion

      #region Constructors
      [MethodImpl(MethodImplOptions.NoInlining)]
      public OMSBroadcastServerType(short nBroadcastServerType)
      {
         // Any short is accepted as it stands, with no range check, so negative codes are stored
         // unchanged.
         m_nBroadcastServerType = nBroadcastServerType;
      }
      #endregion

      #region Operators
      /// <summary>
      /// Lets a literal be assigned directly, e.g. OMSBroadcastServerType t = 3; builds an instance
      /// whose field is 3.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static implicit operator OMSBroadcastServerType(short nBroadcastServerType)
      {
         return new OMSBroadcastServerType(nBroadcastServerType);
      }


      /// <summary>
      /// Returns the stored number unchanged, so a round trip through both conversions gives back
      /// the original short.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static implicit operator short(OMSBroadcastServerType stOMSBroadcastServerType)
      {
         return stOMSBroadcastServerType.m_nBroadcastServerType;
      }
      #endregion

      #region Equals , Hashcode and Data Comparison operator Overloading
      /// <summary>
      /// Matches only a boxed OMSBroadcastServerType; a boxed short fails the type test even when
      /// it holds the same number, e.g. t.Equals((object)(short)3) is false for t holding 3.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override bool Equals(object obj)
      {
         if ((null == obj) || (!(obj is OMSBroadcastServerType)))
            return false;

         // Unboxes obj and compares the stored numbers; this is safe only because the type test
         // above has already passed.
         return (this.m_nBroadcastServerType == (((OMSBroadcastServerType)obj).m_nBroadcastServerType));
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public override int GetHashCode()
      {
         // Uses the short's own hash, so equal instances hash alike, as Equals requires.
         return this.m_nBroadcastServerType.GetHashCode();
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator ==(OMSBroadcastServerType stOMSBroadcastServerType1, OMSBroadcastServerType stOMSBroadcastServerType2)
      {
         // Compares the fields directly with no boxing, and gives the same result as Equals for
         // two struct operands.
         return (stOMSBroadcastServerType1.m_nBroadcastServerType == stOMSBroadcastServerType2.m_nBroadcastServerType);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public static bool operator !=(OMSBroadcastServerType stOMSBroadcastServerType1, OMSBroadcastServerType stOMSBroadcastServerType2)
      {
         // Defined as the exact negation of ==, so the two operators can never disagree.
         return (!(stOMSBroadcastServerType1.m_nBroadcastServerType == stOMSBroadcastServerType2.m_nBroadcastServerType));
      }
      #endregion

      #region ToString and Miscellaneous Functions
      [MethodImpl(MethodImplOptions.NoInlining)]
      public override string ToString()
      {
         // Formats the number through String.Format with a bare placeholder; for a value of 3 this
         // yields "3", the same digits ToDBString produces.
         return (string)String.Format("{0}", m_nBroadcastServerType);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      public string ToDBString()
      {
         // Text written to the database is the plain decimal form of the number, with no padding
         // or quoting added here.
         return (m_nBroadcastServerType.ToString());
      }
      #endregion
   }

   #region Parameter Constants
   /// <summary>
   /// Holds only const fields, so each value is inlined wherever it is used, and referencing code
   /// must be rebuilt to see a changed number.
   /// </summary>
   public class ParameterConstants
   {
      /// <summary>
      /// The 102xx block sits apart from the 100xx block further down; 10205 is not used in either.
      /// </summary>
      public const int DEFAULT_THS = 10201;
      public const int DEFAULT_OMX = 10202;
      public const int DEFAULT_RMS = 10203;
      public const int PSC_COMP_ID = 10204;
      /// <summary>
      /// Values are grouped by leading digits that follow the name prefixes: 1xxx general settings,
      /// 20xx SPAN, 21xx daily limits, 22xx margin, 23xx MTM, and 24xx to 29xx the prefixed
      /// per-level flags.
      /// </summary>
      public const int EXCHANGESYMBOL = 1001;
      public const int PRICEMULTIPLIER = 1002;
      public const int SPAN_ENABLED = 1003;
      public const int PRICE_FACTOR = 1004;
      public const int DEFAULT_ENTITY_DEPOSIT = 1005;
      public const int GLOBAL_CURRENCY_PREFIX = 1006;
      public const int SURVEILLANCE_AUTOMODE = 1007;
      public const int OPTIONS_DPR_MULTIPLIERFACTOR = 1008;
      public const int OPTIONS_DPR_N_PERCENT = 1009;
      public const int TRADE_ACCEPTANCE_VERIFICATION = 1010;
      public const int CLIENT_MARKET_INSTRUMENT_NAME = 1011;

      /// <summary>
      /// The SPAN block starts at 2002; 2001 is not declared here.
      /// </summary>
      public const int SPAN_METHOD = 2002;
      public const int SPAN_PBCLASS = 2003;
      public const int SPAN_RISKPARAMETERFILE = 2004;
      public const int SPAN_RISKPARAMETERFILEEXT = 2005;
      public const int SPAN_TEMPFOLDER = 2006;
      public const int SPAN_ACCOUNT_CURRENCY = 2007;
      public const int SPAN_ACCOUNT_NONSPREADPREFIX = 2008;
      public const int SPAN_ACCOUNT_PARENTCODE = 2009;

      public const int DAILYLIMITS_ENABLED = 2101;

      /// <summary>
      /// Numbers inside a block are not contiguous (2201 to 2204, then 2207, 2208, 2210, 2230,
      /// 2232), so a new entry needs a value that no existing constant uses.
      /// </summary>
      public const int MARGIN_ENABLED = 2201;
      public const int MARGIN_INCLUDEPREMIUM = 2202;
      public const int MARGIN_INCLUDESELLPREMIUM = 2203;
      public const int MARGIN_INCLUDEMTM = 2204;
      public const int MARGIN_INCLUDEMTMPROFIT = 2207;
      public const int MARGIN_INCLUDEEXCESSMTMPROFIT = 2208;
      public const int MARGIN_INCLUDEEXCESSSELLPREMIUM = 2210;
      public const int MARGIN_INCLUDETFTMTMPROFIT = 2230;
      public const int MARGIN_INCLUDEINTERCLIENTMTMPROFIT = 2232;

      public const int MTM_ENABLED = 2301;
      public const int MTM_INCLUDEMTMPROFIT = 2303;
      public const int MTM_INCLUDETFTMTMPROFIT = 2305;
      public const int MTM_INCLUDEINTERCLIENTMTMPROFIT = 2307;

      /// <summary>
      /// ITCM and PCM each declare only the x01 and x03 slots of their blocks.
      /// </summary>
      public const int ITCM_MARGIN_ENABLED = 2401;
      public const int ITCM_MTM_ENABLED = 2403;
      public const int PCM_MARGIN_ENABLED = 2501;
      public const int PCM_MTM_ENABLED = 2503;

      /// <summary>
      /// The TCM, TM and USER blocks share one layout of final digits: 01 margin, 02 daily limits,
      /// 03 MTM, 04 and 05 grossing, 10 normal margin, 15 SPAN margin.
      /// </summary>
      public const int TCM_MARGIN_ENABLED = 2601;
      public const int TCM_DAILYLIMITS_ENABLED = 2602;
      public const int TCM_MTM_ENABLED = 2603;
      public const int TCM_MARGINGROSSING = 2604;
      public const int TCM_MTMGROSSING = 2605;
      public const int TCM_NORMALMARGIN_ENABLED = 2610;
      public const int TCM_SPANMARGIN_ENABLED = 2615;

      public const int TM_MARGIN_ENABLED = 2701;
      public const int TM_DAILYLIMITS_ENABLED = 2702;
      public const int TM_MTM_ENABLED = 2703;
      public const int TM_MARGINGROSSING = 2704;
      public const int TM_MTMGROSSING = 2705;
      public const int TM_NORMALMARGIN_ENABLED = 2710;
      public const int TM_SPANMARGIN_ENABLED = 2715;

      public const int USER_MARGIN_ENABLED = 2801;
      public const int USER_DAILYLIMITS_ENABLED = 2802;
      public const int USER_MTM_ENABLED = 2803;
      public const int USER_MARGINGROSSING = 2804;
      public const int USER_MTMGROSSING = 2805;
      public const int USER_NORMALMARGIN_ENABLED = 2810;
      public const int USER_SPANMARGIN_ENABLED = 2815;
      public const int USER_OVERRIDE_CREATEPOSITION_CHECKS = 2820;

      /// <summary>
      /// The PARTICIPANT block uses odd final digits (01, 03, 05, 07, 09, 13, 17) and does not
      /// follow the TCM/TM/USER layout.
      /// </summary>
      public const int PARTICIPANT_MARGIN_ENABLED = 2901;
      public const int PARTICIPANT_MTM_ENABLED = 2903;
      public const int PARTICIPANT_MARGINGROSSING = 2905;
      public const int PARTICIPANT_MTMGROSSING = 2907;
      public const int PARTICIPANT_NORMALMARGIN_ENABLED = 2909;
      public const int PARTICIPANT_SPANMARGIN_ENABLED = 2913;
      public const int PARTICIPANT_IGNORESURVEILLANCESTATUS_ENABLED = 2917;

      /// <summary>
      /// The 80xx block is listed out of numeric order, so scan the whole block for a value before
      /// reusing one.
      /// </summary>
      public const int MAXGTCDAYS = 8001;
      public const int MINDQPERCENT = 8002;
      public const int CONTRACTMASTERVERSION = 8003;
      public const int FULL_DOWNLOAD = 8004;
      public const int WEIGHT_MODE = 8005;
      public const int MULTI_ADMIN_VERSION = 8006;
      public const int BSE_MULTI_IO_VERSION = 8007;
      public const int GROUP_NONGROUP_VERSION = 8008;
      public const int DATABASE_SERVER_IP_ADDRESS = 8009;
      public const int DATABASE_PASSWORD = 8010;
      public const int DATABASE_USER = 8011;
      public const int DATABASE_NAME = 8012;
      public const int EXCHANGE_SEGMENT_ALLOWED = 8013;
      public const int FEATURES_ALLOWED = 8014;
      /// <summary>
      /// These two take 8066 and 8067 although they appear between 8014 and 8015 in the listing.
      /// </summary>
      public const int MIN_PASSWORD_LENGTH = 8066;
      public const int MAX_PASSWORD_LENGTH = 8067;
      public const int COMPRESSION_TECHNIQUE = 8015;
      public const int EVENTLOG_FILENAME = 8016;
      public const int INPUT_LICENSEKEY = 8017;
      public const int OUTPUT_LICENSEKEY = 8018;
      public const int LICENSE_INFO_CONFIG = 8019;
      public const int LOGFILE_SPLITSIZE_BYTES = 8020;
      public const int PERFORMANCE_COUNTER_CONFIG = 8021;
      public const int VERSION_NO = 8022;
      public const int HANDSHAKE_TIME_SECONDS = 8023;
      public const int DATA_LOGGING_ON = 8024;
      public const int BANDWIDTH_BYTES_COUNT_THROTTLER = 8025;
      public const int BANDWIDTH_TIME_INTERVAL_SECONDS = 8026;
      public const int TOLERABLE_ATTEMPT_BEFORE_DISCONNECT = 8027;
      public const int VERFICATION_TIME = 8028;
      public const int LISTENER_PORT = 8029;
      public const int HOST_ADDRESS = 8030;
      public const int QUEUE_COUNTER = 8031;
      public const int PARALLEL_READ_COUNTER = 8032;
      public const int PENDING_WRITES_COUNTER = 8033;
      public const int THREADS_PER_CPU = 8034;
      public const int THREADS_FOR_WRITE_CONTROL = 8035;
      public const int PERCENT_NON_PAGED_MEMORY = 8036;
      public const int SEND_MESSAGE_ON_STOP = 8037;
      public const int THS_SOCKET_READ_POOL_COUNT = 8038;
      public const int THS_SOCKET_READ_POOL_INFO = 8039;
      public const int THS_SOCKET_SEND_POOL_COUNT = 8040;
      public const int THS_SOCKET_SEND_POOL_INFO = 8041;
      public const int UNDERLYING_CONTRACT = 8042;
      public const int CONTRACT = 8043;
      public const int PARTICIPANT = 8044;
      public const int DEALER_TO_CLIENT_MAP = 8045;
      public const int TRANSACTION = 8046;
      public const int EXPOSURE = 8047;
      public const int LIMITS = 8048;
      public const int PRIVILEGES = 8049;
      public const int USER_TRIGGERED_ALERT = 8050;
      public const int HISTORYLISTCOUNT = 8051;
      public const int STATELISTCOUNT = 8052;
      public const int PASSWORDHISTORYCOUNT = 8053;
      public const int CLIENT_VERSION = 8054;
      public const int MEM_ADMIN_VERSION = 8055;
      public const int ADMIN_VERSION = 8056;
      public const int EXCHANGECODE = 8057;
      public const int NEW_CLIENT_VERSION = 8058;
      public const int NEW_MEM_ADMIN_VERSION = 8059;
      public const int NEW_ADMIN_VERSION = 8060;
      public const int DEFUALT_PASSWORD_EXPIRY_DAY = 8061;
      public const int PASSWORD_EXPIRY_DAY= 8062;
      public const int OUTOF_DAY = 8063;
      /// <summary>
      /// These two are uint rather than int, so they need an explicit cast to be used where the
      /// other constants are, for example in an int comparison or switch.
      /// </summary>
      public const uint EXCHANGE_FE = 8064;
      public const uint TPS_CTCL = 8065;

      /// <summary>
      /// The 100xx block lies below the 102xx values at the top and uses 10001 to 10004, 10100,
      /// 10200 and 10206.
      /// </summary>
      public const int MTM_GROSSING_ON_OR_OFF = 10001;
      public const int MTM_TIME_INTERVAL = 10002;
      public const int SPAN_FILE_NAME = 10003;
      public const int MTM_COMPUTATION_ON_OR_OFF = 10004;
      public const int SYSTEM_BASEDATE = 10100;
      public const int COMMAND_TIMEOUT_INTERVAL = 10200;
      public const int ONLINE_BACKUP_FOLDER_PATH = 10206;
      /// <summary>
      /// Keep-alive identifiers come in pairs, an odd value for send and the next even value for
      /// receive, from 4001 to 4012.
      /// </summary>
      public const int THSRMS_KEEPALIVE_SEND = 4001;
      public const int THSRMS_KEEPALIVE_RECV = 4002;
      public const int OMXRMS_KEEPALIVE_SEND = 4003;
      public const int OMXRMS_KEEPALIVE_RECV = 4004;
      public const int PSCRMS_KEEPALIVE_SEND = 4005;
      public const int PSCRMS_KEEPALIVE_RECV = 4006;
      public const int PSC_REMOTEAPP_KEEPALIVE_SEND = 4007;
      public const int PSC_RMEOTEAPP_KEEPALIVE_RECV = 4008;
      public const int THSOMX_KEEPALIVE_SEND = 4009;
      public const int THSOMX_KEEPALIVE_RECV = 4010;
      public const int MISTHS_KEEPALIVE_SEND = 4011;
      public const int MISTHS_KEEPALIVE_RECV = 4012;
      /// <summary>
      /// Blocks 5xxx, 6xxx and 9xxx are each separate ranges with no overlap with the blocks above.
      /// </summary>
      public const int RISKPROCESSOR_THREADSPERTHS = 5001;
      public const int PSC_MESSAGE_HISTORY_MAX_LENGTH = 6001;
      public const int PSC_MESSAGE_LOG_MAX_LENGTH = 6002;
      public const int NUMBEROFLOGINATTEMPTSALLOWED = 9001;
      public const int DEFAULTKEEPALIVETIMEOUT = 9002;
      public const int REQUESTTHRESHOLD = 9003;
      public const int DEFAULT_PASSWORD = 9004;
      public const int SA_PASSWORD = 9005;
      public const int THS_REMOTE_FLUSH_TIMEOUT = 9006;
      public const int THS_SENDDATA_ON_REMOTEAPP_ERROROCCURED = 9007;
      /// <summary>
      /// 9008 to 9010 finish the 90xx block that begins at 9001.
      /// </summary>
      public const int BROADCAST_SERVER_MIS_DEFAULTS = 9008;
      public const int BROADCAST_SERVER_SBS_DEFAULTS = 9009;
      public const int BROADCAST_SERVER_SBS_VSAT_DEFAULTS = 9010;

      /// <summary>
      /// The internal constructor means no code outside this assembly can create an instance; every
      /// member is const and needs none.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      internal ParameterConstants()
      {
      }
   } 
   #endregion
}
