/*
 * Defines the enumerations that tag messages, orders, trades, positions, connections and response
 * codes in the DataTypes namespace; it holds named constants and no logic. Each enum fixes an
 * underlying integer type, so a member's number is exactly what a cast to or from that type
 * yields. Enums marked [Flags] are bit sets whose members combine with bitwise OR, while the rest
 * hold one value at a time. Several concepts appear twice with different numbering, so converting
 * between the paired enums needs an explicit mapping rather than a numeric cast.
 */
using System;

namespace DataTypes
{
    /// <summary>
    /// Backed by byte, so any value added here must stay within 0 to 255; TRADING_DAY is 0 and is
    /// therefore the value of a zero-initialized field.
    /// </summary>
    public enum UPDATE_EFFECTIVE_INTERVAL : byte
    {
        TRADING_DAY = 0x00,             // Position Update is only effective for the given trading day
        TILL_UPDATED = 0x01             // Position Update is maintained till updated next
    }

    /// <summary>
    /// Sequential values 0 to 2, with TRADES as the zero value a new field starts with.
    /// </summary>
    public enum ONLINE_BACKUP_TYPE : int
    {
        TRADES = 0,
        ORDERS = 1,
        EX_DI = 2
    }


    /// <summary>
    /// DATA_SET is 0, so it is the result form a zero-initialized value selects.
    /// </summary>
    public enum RETURN_TYPE : int
    {
        DATA_SET = 0,
        DATA_READER = 1
    }

    /// <summary>
    /// CONNECTED is 0, so a zero-initialized status reads as connected rather than disconnected.
    /// </summary>
    public enum SBS_CONNECTION_STATUS : int
    {
        CONNECTED = 0,
        DISCONNECTED = 1
    }

    /// <summary>
    /// Busy is 0, so default(SQlConnectionStatus) is Busy, not Free or Closed.
    /// </summary>
    public enum SQlConnectionStatus : int
    {
        //connection object status
        Busy = 0,
        Opened = 1,
        Closed = 2,

        //object at SBS_Connection or SQLConnection or SQLMessage_Writer level
        Free = 3
    }

    /// <summary>
    /// Sequential byte values 0x00 to 0x05; casting a byte outside that range gives an unnamed
    /// value rather than an error, so raw input needs Enum.IsDefined or a range check.
    /// </summary>
    public enum UPDATE_POSITION_OPERATION_ID : byte
    {
        MANUAL_ENTRY = 0x00,
        REVERSAL_MANUAL_ENTRY = 0x01,
        DELIVERY_MARKED = 0x02,
        POSITION_TRANSFER = 0x03,
        EXCERCISE_ASSIGNMENT = 0x04, 
        REVERSAL_EX = 0x05
    }

    /// <summary>
    /// No member is 0, so default(DateFormat) and an unassigned field of this type match neither
    /// format; a value must be assigned explicitly to get YYYYMMDD (1) or DDMMYYYY (2).
    /// </summary>
    public enum DateFormat : int
    {
        YYYYMMDD = 1,
        DDMMYYYY = 2
    }

    /// <summary>
    /// NOT_APPLICABLE is 0 and so is the default, while the real events run 0x01 to 0x05.
    /// </summary>
    public enum TIME_TABLE_EVENT_INDICATOR : byte
    {
        NOT_APPLICABLE = 0x00,
        START_OF_DAY = 0x01,        // online processes like online match, order routing are allowed
        END_OF_DAY = 0x02,          // CM traded trades, combo/spread trades processes eligible when eod processing is allowed
        PURGE_FOR_DAY = 0x03,       // Sod_ eod flag as 0, end time as routing time
        END_OF_SESSION = 0x04,      // No orders of the current session can be accepted
        PURGE_OF_SESSION = 0x05     // purge Data of the current session
    }

    /// <summary>
    /// Starts at 1, so default(OperationMode) is 0 and matches neither Creator nor Viewer.
    /// </summary>
    public enum OperationMode : short
    {
        Creator = 1,
        Viewer = 2
    }

    public enum POSITION_TYPE : short
    {
        GROSS = 0,
        NET = 1
    }

    /// <summary>
    /// INDEX and STOCK start at 0x01, so a zero-initialized SEGMENT_TYPE matches no member.
    /// </summary>
    public enum SEGMENT_TYPE : short
    {
        INDEX = 0x01,
        STOCK = 0x02
    }

    /// <summary>
    /// Values run 0 to 12 with no gaps and NONE at 0; they are plain categories, not bits, so two
    /// categories cannot be combined in one value.
    /// </summary>
    public enum THS_MESSAGE_TYPE : short
    {
        NONE = 0,
        AUTHENTICATION = 1,
        TRANSACTION = 2,
        QUERY = 3,
        DOWNLOADS = 4,
        OPERATIONAL = 5,
        IOCP = 6,
        QP_UPDATION = 7,
        OLD_COMPATIBILITY = 8,
        ONLY_PSC = 9,
        OMX = 10,
        ALL_OLD_ENTITIES = 11,
        ALL_NEW_ENTITIES = 12
    }


    public enum MESSAGE_LOG_TYPE : int
    {
        OPERATIONAL = 0,
        MARKET = 1,
        SYSTEM = 2
    }

    /// <summary>
    /// Each member is a distinct power of two, so validities can be ORed and masked, e.g. DAY | IOC
    /// gives 1 + 8 = 9; no member is 0, so an empty set prints as "0" from ToString.
    /// </summary>
    [Flags]
    public enum ORDERVALIDITY : short
    {
        DAY = 1,
        GTD = 2,
        GTC = 4,
        IOC = 8,
        EOS = 16,
    }
    /// <summary>
    /// One order kind at a time, with REGULAR_LOT = 0 as the default; unlike
    /// ORDER_TYPE_COC_INDICATOR the values are sequential, not bits.
    /// </summary>
    public enum ORDERTYPE : short
    {
        REGULAR_LOT = 0,
        STOPLOSS = 1,
        NEGOTIATED = 2,
        ODD_LOT = 3,
        AUCTION = 4
    }

    /// <summary>
    /// Exclusive values 0 to 2 despite the hex notation; PRO at 0 is what a zero-initialized field
    /// holds.
    /// </summary>
    public enum PRO_CLI : short
    {
        PRO = 0x00,
        CLIENT = 0x01,
        INST = 0x02
    }

    /// <summary>
    /// OPEN is 0 and so the default; NOT_APPLICABLE is its own third value, not the absence of the
    /// other two.
    /// </summary>
    public enum OPEN_CLOSE_INDICATOR : byte
    {
        OPEN = 0x00,
        CLOSE = 0x01,
        NOT_APPLICABLE = 0x02
    }

    /// <summary>
    /// Exclusive states 0 to 5, not flags, so a transaction holds exactly one; XMITTED at 0 is the
    /// default.
    /// </summary>
    public enum TRANSACTION_STATUS : int
    {
        XMITTED = 0,
        PENDING = 1,
        REJECTED = 2,
        CANCELLED = 3,
        EXECUTED = 4,
        FROZEN = 5
    }

    /// <summary>
    /// Request codes 8000 to 8002 and 8013 to 8015 share no value with the 8003 to 8009 codes of
    /// TRANSACTION_RESPONSE_TYPE; the trade modification members are declared out of numeric order
    /// (8013, 8015, 8014), which does not change their values.
    /// </summary>
    public enum TRANSACTION_REQUEST_TYPE : short
    {
        ORDER_ENTRY = 8000,
        ORDER_MODIFY = 8001,
        ORDER_CANCEL = 8002,

        TRADE_MODIFY_ENTRY = 8013,
        //trade modification request is sent
        TRADE_MODIFY_ERROR = 8015,
        //trade modification request is rejected
        TRADE_MODIFY_CONFIRMATION = 8014,
        //trade modification is successful
    }

    /// <summary>
    /// Codes are the odd numbers 8003 to 8009, so a cast from a short such as 8004 yields an
    /// unnamed value.
    /// </summary>
    public enum TRANSACTION_RESPONSE_TYPE : short
    {
        ENTRY_CONFIRMATION = 8003,
        MODIFY_CONFIRMATION = 8005,
        //price modification confirmation is sent
        CANCEL_CONFIRMATION = 8007,
        BATCH_ORDER_CANCEL_CONFIRMATION = 8009
    }

    /// <summary>
    /// START begins at 1, so 0 has no name here.
    /// </summary>
    public enum Operations : int
    {
        START = 1,
        STOP = 2,
    }

    /// <summary>
    /// QUERY is 0 here and in SQLQueryType, but MESSAGE_WRITE is 1 here.
    /// </summary>
    public enum REQUEST_TYPE : int
    {
        QUERY = 0,
        MESSAGE_WRITE = 1
    }

    public enum REMOTEAPP_OPERATIONAL_STATUS : int
    {
        ACTIVE = 0,
        INACTIVE = 1
    }

    /// <summary>
    /// MESSAGE_WRITE is 2 here but 1 in REQUEST_TYPE, so a numeric cast from
    /// REQUEST_TYPE.MESSAGE_WRITE lands on UPDATE.
    /// </summary>
    public enum SQLQueryType : int
    {
        QUERY = 0,
        UPDATE = 1,
        MESSAGE_WRITE = 2,
        MESSAGE_WRITE_DATASET_OUTPUT = 3,
        MESSAGE_WRITE_SYNC_DATASET_OUTPUT = 4
    }

    /// <summary>
    /// Neither member is 0, so a zero byte cast to QUANTITY_UNIT_BASE is unnamed; incoming bytes
    /// must equal one of the two fixed codes exactly.
    /// </summary>
    public enum QUANTITY_UNIT_BASE : byte
    {
        LOT_BASE = 0x4C,
        WEIGHT_BASE = 0x57
    }

    /// <summary>
    /// ALLOWED is 0, so a zero-initialized configuration permits trading unless set otherwise.
    /// </summary>
    public enum TRADINGCONFIG : short
    {
        ALLOWED = 0,
        DISALLOWED = 1,
        SUSPENDED = 2,
        //  for user level : login time authentication will fail.
        //  for dealer level : transactions will fail, if user is not a privelege user.
    }

    /// <summary>
    /// DENIED is 0, so a zero-initialized right is denied.
    /// </summary>
    public enum RIGHTS : short
    {
        DENIED = 0,
        ALLOWED = 1
    }

    /// <summary>
    /// DEFAULT at 0 is what an unassigned field holds.
    /// </summary>
    public enum PRIVILEGE_RIGHTS : short
    {
        DEFAULT = 0,
        GROUP = 1,
        SELF = 2
    }

    /// <summary>
    /// Not a [Flags] enum, so CASH_OR_DELIVERY (2) is its own value: CASH | DELIVERY would give 0 |
    /// 1 = 1, which is DELIVERY.
    /// </summary>
    public enum SETTLEMENT_METHOD : short
    {
        CASH = 0,
        DELIVERY = 1,
        CASH_OR_DELIVERY = 2,
        TRADE_FOR_TRADE = 3
    }

    /// <summary>
    /// One bit per state from 0x0001 to 0x0040, so a trade can carry several at once, e.g. ORIGINAL
    /// | XMITTED | MODIFIED = 0x0007.
    /// </summary>
    [Flags]
    public enum TRADE_STATUS : short
    {
        ORIGINAL = 0x0001,
        XMITTED = 0x0002,
        MODIFIED = 0x0004,
        APPROVED = 0x0008,
        REJECTED = 0x0010,
        ERROR = 0x0020,
        RESUBMITTED = 0x0040
    }

    /// <summary>
    /// Same names as TRADE_STATUS on different bits, so a direct cast misreads them:
    /// TRADE_STATUS.MODIFIED (0x0004) becomes APPROVED here and TRADE_STATUS.XMITTED (0x0002)
    /// becomes MODIFIED; XMITTED and ERROR have no counterpart.
    /// </summary>
    [Flags]
    public enum TRADE_STATUS_OLD_OMS : short
    {
        ORIGINAL = 0x0001,
        MODIFIED = 0x0002,
        APPROVED = 0x0004,
        REJECTED = 0x0008,
        RESUBMITTED = 0x0010
    }

    /// <summary>
    /// Bit form of the order kinds: REGULAR_LOT and STOPLOSS are 0x0001 and 0x0002 here but 0 and 1
    /// in ORDERTYPE, so casting ORDERTYPE.STOPLOSS (1) gives REGULAR_LOT.
    /// </summary>
    [Flags]
    public enum ORDER_TYPE_COC_INDICATOR : short
    {
        REGULAR_LOT = 0x0001,
        STOPLOSS = 0x0002,
    }

    /// <summary>
    /// MANUAL_START is 0 and so the default start mode.
    /// </summary>
    public enum STARTUPMODE : int
    {
        MANUAL_START = 0,
        ADMIN_START = 1
    }

    /// <summary>
    /// Each even value is a LOCAL outcome and the following odd value its REMOTE twin, so value
    /// &amp; 1 is 1 for remote and 0 for local across 0x00 to 0x07, e.g. 0x05 &amp; 1 = 1 for
    /// APPROVED_REMOTE_SUCCESS.
    /// </summary>
    public enum TRADE_ACTION : int
    {
        LOCAL_FAILURE = 0x00,
        REMOTE_FAILURE = 0x01,
        MODIFICATION_LOCAL_SUCCESS = 0x02,      // reason : CXL. GCS will not be processing this
        MODIFICATION_REMOTE_SUCCESS = 0x03,     // reason : CXL
        APPROVED_LOCAL_SUCCESS = 0x04,          // reason : No error. GCS will not be processing this
        APPROVED_REMOTE_SUCCESS = 0x05,         // reason : No error
        REJECTED_LOCAL_SUCCESS = 0x06,          // reason : Rejected by PM. GCS will not be processing this
        REJECTED_REMOTE_SUCCESS = 0x07          // reason : Rejected by PM
    }

    /// <summary>
    /// XMITTED is 0 here as in TRANSACTION_STATUS, but the enums diverge after it, so MODIFIED (1)
    /// cast to TRANSACTION_STATUS reads as PENDING.
    /// </summary>
    public enum MARKET_MODIFICATION_STATUS : int
    {
        XMITTED = 0,
        MODIFIED = 1,
        NOT_APPLICABLE = 2
    }

    /// <summary>
    /// UNDEFINED is 2 rather than 0, so a zero-initialized state reads as OPEN.
    /// </summary>
    public enum OPERATION_EVENT_STATE : byte
    {
        OPEN = 0,
        CLOSED = 1,
        UNDEFINED = 2
    }

    /// <summary>
    /// NOT_APPLICABLE is 2 here, in OPEN_CLOSE_INDICATOR and in MARKET_MODIFICATION_STATUS, but 0
    /// in TIME_TABLE_EVENT_INDICATOR, so the same name does not mean the same number across enums.
    /// </summary>
    public enum VALUE_SPECIFIER : short
    {
        ABSOLUTE = 0,
        PERCENTILE = 1,
        NOT_APPLICABLE = 2
    }

    /// <summary>
    /// Byte bit set: ALERTS | VIOLATION = 0x03 marks both purposes, and 0 has no name.
    /// </summary>
    [Flags]
    public enum OIPURPOSE : byte
    {
        ALERTS = 0x01,
        VIOLATION = 0x02
    }

    /// <summary>
    /// Business is 0 and so the default parameter type.
    /// </summary>
    public enum ParameterType : int
    {
        Business = 0,
        System = 1
    }

    /// <summary>
    /// ACTIVE is 0, so zero-initialized data reads as active.
    /// </summary>
    public enum OISTATUS : byte
    {
        ACTIVE = 0,
        INACTIVE = 1
    }

    /// <summary>
    /// NA at 0 is the default and the other four run 1 to 4; despite the hex notation they are
    /// single choices, not combinable bits.
    /// </summary>
    public enum OPTIONTYPE : short
    {
        NA = 0X0000,
        CA = 0X0001,
        CE = 0X0002,
        PA = 0X0003,
        PE = 0X0004
    }

    /// <summary>
    /// Daily is 0 and so the default periodicity.
    /// </summary>
    public enum PERIODICITY : short
    {
        // Values defined as set in Security Master
        Daily = 0,
        Maturity = 1
    }

    /// <summary>
    /// Matches ORDERVALIDITY for DAY/EOTRADINGDAY (1), GTD (2) and GTC (4), but a numeric cast maps
    /// ORDERVALIDITY.IOC (8) onto EOSESSION and ORDERVALIDITY.EOS (16) onto an unnamed bit.
    /// </summary>
    [Flags]
    public enum VALIDITY_COC_INDICATOR : short
    {
        EOTRADINGDAY = 0x0001,
        GTD = 0x0002,
        GTC = 0x0004,
        EOSESSION = 0x0008
    }

    /// <summary>
    /// Independent bits 0x0001 to 0x0040, e.g. MARKET | FROZEN = 0x0011; with no zero member, an
    /// order with no attribute set holds the unnamed value 0.
    /// </summary>
    [Flags]
    public enum TRANSACTION_ATTRIBUTE : short
    {
        MARKET = 0x0001,
        MIT = 0x0002,
        SLTRIGGERED = 0x0004,
        ATO = 0x0008,
        FROZEN = 0x0010,
        MODIFIED = 0x0020,
        TRADED = 0x0040
    }

    /// <summary>
    /// No explicit values, so members are numbered in declaration order from 0: FUTUREBUYLIMIT is
    /// 0, MARGIN 6, MTMLOSS 7; inserting or reordering a member renumbers every later one and
    /// changes what a cast yields.
    /// </summary>
    public enum RMS_PARAMETER_TYPE : short
    {
        FUTUREBUYLIMIT,
        FUTURESELLLIMIT,
        OPTIONBUYLIMIT,
        OPTIONSELLLIMIT,
        SPOTBUYLIMIT,
        SPOTSELLLIMIT,
        MARGIN,
        MTMLOSS
    }

    public enum MESSAGERESPONSESTATUS : short
    {
        /// <summary>
        /// SUCCESS is 0, so a zero-initialized status reads as success.
        /// </summary>
        SUCCESS = 0,
        FAILED = 1,
        DELETED = 2,
        COMPONENT_ERROR = 3,
        COMPONENT_NOTREADY = 4,
        SUBCOMPONENT_NOTFOUND = 5,
        SUBCOMPONENT_ERROR = 6,
        MSG_INVALID = 7,
        MSG_INVALID_TIMESTAMP = 8,
        DATA_ERROR = 9,
        ENTITY_NOT_FOUND = 10,
        ENTITY_ALREADYEXIST = 11,
        ENTITY_ORIGINATOR_NOT_FOUND = 12,
        ENTITY_CLIENT_NOT_FOUND = 13,
        ENTITY_RMSSTATUS_CHANGED = 14,
        ENTITY_ALERT_LEVEL_CROSSED = 15,
        ASSET_CONTRACT_NOT_FOUND = 16,
        ASSET_UNDERLYING_NOT_FOUND = 17,
        ASSET_SEGMENT_NOT_FOUND = 18,
        REMOTEAPP_UNAVAILABLE = 19,
        REMOTEAPP_UNINITIALIZED = 20,
        ENTITY_ID_NULL = 21,
        ENTITY_ID_NON_NUMERIC = 22,
        ENTITY_ID_LENGTH_EXCEEDS = 23,
        ENTITY_PARENT_SHOULD_BE_TM_OR_TCM = 24,
        ENTITY_PARENT_SHOULD_BE_PCM_OR_ITCM = 25,
        ENTITY_PARENT_SHOULD_BE_NULL_FOR_CM = 26,
        ENTITY_PARENT_SHOULD_BE_NULL_IF_TCM_PCM_ITCM = 27,
        ENTITY_PARENT_SHOULD_BE_NULL_OR_PCM_ITCM = 28,
        ENTITY_NAME_IS_NULL = 29,
        ENTITY_TELEPHONE_INVALID_FORMAT = 30,
        ENTITY_MOBILE_INVALID_FORMAT = 31,
        ENTITY_FAX_INVALID_FORMAT = 32,
        ENTITY_DEPOSIT_INVALID_FORMAT = 33,
        ENTITY_MAX_SINGLE_TRANSACTION_QTY_INVALID_FORMAT = 34,
        ENTITY_MAX_SINGLE_TRANSACTION_VALUE_INVALID_FORMAT = 35,
        ENTITY_MAX_NO_OF_ORDERS_PER_SECOND_INVALID_FORMAT = 36,
        ENTITY_OPERATION_ALLOWED_ONLY_ON_CM = 37,
        ENTITY_CTCL_ALLOWED_INVALID_FORMAT = 38,
        ENTITY_IP_1_INVALID_FORMAT = 39,
        ENTITY_IP_2_INVALID_FORMAT = 40,
        ENTITY_REMARKS_IS_NULL = 41,
        ENTITY_PARENT_SHOULD_NOT_BE_NULL_FOR_USER_TM = 42,
        ENITIY_SQUARE_OFF_ORDER_REJECT = 43,
        ENITIY_SQUARE_OFF_ORDER_RESPONSE_QTY_EXCEEDS_ORDERPOSITION_QTY = 44,
        ENITIY_TRADE_MODIFICATION_REJECT_SQOFF_ORDERS_EXISTS = 45,
        INSTITUTIONAL_TRADE_APPROVE_REQUEST_REJECT = 46,
        ASSET_ITRS_ALREADY_DEFINED_AT_UNDERLYING = 47,
        UNUSED_ALL_REQUIRED_SERVERS_NOT_UP = 48,
        UNUSED_MARKET_NOT_OPEN_FOR_TRADING = 49,
        UNUSED_BUYORSELLPARAM_INVALID = 50,
        UNUSED_INVALSTATUS_DISCLOSED_QTY = 51,
        UNUSED_INVALSTATUS_DISCLOSED_QTY_REMAINING = 52,
        UNUSED_INVALSTATUS_TOTAL_QTY_REMAINING = 53,
        UNUSED_INVALSTATUS_TOTAL_QTY = 54,
        UNUSED_INVALSTATUS_TOTAL_QTY_TRADED_TODAY = 55,
        UNUSED_INVALSTATUS_PRICE = 56,
        UNUSED_INVALSTATUS_TRIGGER_PRICE = 57,
        UNUSED_INVALSTATUS_GOODTILLDAYS = 58,
        UNUSED_INVALSTATUS_GOODTILLDAYS_EXPIRY_COMBINATION = 59,
        UNUSED_INVALSTATUS_MINFILL_QTY = 60,
        UNUSED_INVALSTATUS_PRO_CLI = 61,
        UNUSED_INVALSTATUS_ORDER_TYPE = 62,
        UNUSED_PRICE_BAND_INFO_NOT_AVAILABLE = 63,
        UNUSED_PRICE_BEYOND_HIGH_PRICE_RANGE = 64,
        UNUSED_PRICE_BELOW_LOW_PRICE_RANGE = 65,
        UNUSED_SECURITY_NOT_FOUND = 66,
        UNUSED_SECURITY_DELETED = 67,
        UNUSED_SECURITY_NOT_PERMITTED = 68,
        UNUSED_SECURITY_ALREADY_MATURED = 69,
        UNUSED_SECURITY_SINGLE_TRANSACTION_QTY_ALLOWED_EXCEEDED = 70,
        UNUSED_SECURITY_SINGLE_TRANSACTION_VAL_ALLOWED_EXCEEDED = 71,
        UNUSED_SECURITY_RMS_PARAMETER_NOT_AVAILABLE = 72,
        UNUSED_ORDER_WITH_STATUS_NOT_FOUND = 73,
        UNUSED_ORDER_WITH_STATUS_HAS_CHANGED = 74,
        UNUSED_ORDER_WITH_STATUS_NOT_PENDING = 75,
        UNUSED_ORDER_WITH_STATUS_LOCKED_FOR_PREVIOUS_OPERATION = 76,
        UNUSED_CATEGORY_NOT_DEFINED_FOR_USER = 77,
        UNUSED_USER_PRIVELEGE_ERROR = 78,
        UNUSED_COMMODITY_SECURITY_NOT_PERMITTED_TO_TRADE = 79,
        UNUSED_NOT_ALLOWED_FOR_CATEGORY = 80,
        UNUSED_MSG_INVALSTATUS_TIMESTAMP1 = 81,
        UNUSED_MSG_INVALSTATUS_ALPHA = 82,
        UNUSED_MSG_ORDER_CODE = 83,
        UNUSED_MSG_ERRORCODE = 84,
        UNUSED_MSG_LENGTH = 85,
        UNUSED_MSG_INVALSTATUS_MARKET_SEGMENT = 86,
        UNUSED_INVALSTATUS_PART_TYPE = 87,
        UNUSED_INVALSTATUS_RESERVED1 = 88,
        UNUSED_INVALSTATUS_COMPETITOR_PERIOD = 89,
        UNUSED_INVALSTATUS_SOLICITOR_PERIOD = 90,
        UNUSED_INVALSTATUS_MOD_CANCEL_BY = 91,
        UNUSED_INVALSTATUS_RESERVED2 = 92,
        UNUSED_MSG_REASON_CODE = 93,
        UNUSED_INVALSTATUS_RESERVED3 = 94,
        UNUSED_INVALSTATUS_TOKEN = 95,
        UNUSED_INVALSTATUS_INSTRUMENT_NAME = 96,
        UNUSED_INVALSTATUS_SERIES = 97,
        UNUSED_EXPIRY_DATE = 98,
        UNUSED_FUTCOM_STRIKE_PRICE = 99,
        UNUSED_FUTCOM_OPTION_TYPE = 100,
        UNUSED_INVALSTATUS_CALEVEL = 101,
        UNUSED_INVALSTATUS_AUCTION_NUM = 102,
        UNUSED_INVALSTATUS_CPBROKER = 103,
        UNUSED_SECURITY_SUSPEND_INDICATOR = 104,
        UNUSED_INVALSTATUS_RESERVED4 = 105,
        UNUSED_INVALSTATUS_ORDER_NUM = 106,
        UNUSED_INVALSTATUS_ACCOUNT_CODE = 107,
        UNUSED_INVALSTATUS_BOOK_TYPE = 108,
        UNUSED_INVALSTATUS_OER_ENTRY_TIME = 109,
        UNUSED_INVALSTATUS_OMR_ENTRY_TIME = 110,
        UNUSED_INVALSTATUS_OCR_ENTRY_TIME = 111,
        UNUSED_INVALSTATUS_OER_ORDER_TIME = 112,
        UNUSED_INVALSTATUS_OMR_ORDER_TIME = 113,
        UNUSED_INVALSTATUS_OCR_ORDER_TIME = 114,
        UNUSED_INVALSTATUS_AON = 115,
        UNUSED_INVALSTATUS_MIT = 116,
        UNUSED_INVALSTATUS_ATO = 117,
        UNUSED_INVALSTATUS_TERMS_RESERVED1 = 118,
        UNUSED_INVALSTATUS_FROZEN = 119,
        UNUSED_INVALSTATUS_TERMS_MODIFIED = 120,
        UNUSED_INVALSTATUS_TERMS_TRADED = 121,
        UNUSED_INVALSTATUS_TERMS_MATCHED = 122,
        UNUSED_INVALSTATUS_TERMS_MF = 123,
        UNUSED_INVALSTATUS_MARKET_ORDER = 124,
        UNUSED_INVALSTATUS_IOC_COMBINATION = 125,
        UNUSED_INVALSTATUS_GTC_COMBINATION = 126,
        UNUSED_INVALSTATUS_DAY_COMBINATION = 127,
        UNUSED_INVALSTATUS_BRANCHID = 128,
        UNUSED_INVALSTATUS_OER_USERID = 129,
        UNUSED_INVALSTATUS_USERID = 130,
        UNUSED_INVALSTATUS_BROKER_ID = 131,
        UNUSED_INVALSTATUS_OPEN_OR_CLOSE = 132,
        UNUSED_INVALSTATUS_PARTICIPANT = 133,
        UNUSED_INVALSTATUS_CLIENT_CODE = 134,
        UNUSED_INVALSTATUS_PRO = 135,
        UNUSED_SETTLEMENT_DAYS = 136,
        UNUSED_INVALSTATUS_COVER_OR_UNCOVER = 137,
        UNUSED_INVALSTATUS_GIVEUP_FLAG = 138,
        UNUSED_INVALSTATUS_TRANSACTION_REPLY_TEXT = 139,
        UNUSED_INVALSTATUS_TERMID = 140,
        UNUSED_INVALSTATUS_CLIENT_ORDER_NUM = 141,
        UNUSED_ORDER_TRIG_PRICE_INVALID = 142,
        UNUSED_INVALSTATUS_PRICE_TICK_SIZE = 143,
        UNUSED_INVALSTATUS_TRIG_PRICE_TICK_SIZE = 144,
        UNUSED_CANNOT_UPDATE_INTENDED_PARAMETER = 145,
        UNUSED_SPTCOM_STRIKE_PRICE = 146,
        UNUSED_SPTCOM_OPTION_TYPE = 147,
        UNUSED_INVALSTATUS_C_OR_P_OPTION_TYPE = 148,
        UNUSED_INVALSTATUS_A_OR_E_OPTION_TYPE = 149,
        UNUSED_TOKEN_NOT_FOUND = 150,
        UNUSED_SPREAD_TOKEN_NOT_CORRECT = 151,
        UNUSED_INVALSTATUS_INSTRUMENT_CLASS = 152,
        UNUSED_TOKEN_OF_SPREAD_TOKEN_NOT_FOUND = 153,
        UNUSED_INVALSTATUS_NEAR_TOKEN = 154,
        UNUSED_COMMODITY_NOT_PERMITTED_TO_TRADE_IN_SESSION = 155,
        UNUSED_SEGMENT_NOT_ALLOWED_FOR_USER = 156,
        UNUSED_INTEGRITY_CHECK_FAILURE = 157,
        UNUSED_INVALSTATUS_FUNCTION_PARAMETER = 158,
        UNUSED_INVALSTATUS_TM_ID = 159,
        UNUSED_INVALSTATUS_CM_ID = 160,
        UNUSED_ENTITY_NOT_PERMITTED_FOR_PARTICULAR_OPERATION = 161,
        UNUSED_CRITICAL_OPERATION_FAILURE = 162,
        UNUSED_MSG_INVALSTATUS_TXN_CODE = 163,
        UNUSED_INVALSTATUS_ORDER_ID = 164,
        UNUSED_INVALSTATUS_TRADE_ID = 165,
        UNUSED_INVALSTATUS_TRADE_TIME = 166,
        UNUSED_INITIATOR_STATUS_INVALID = 167,
        UNUSED_REQUESTED_TIME_INVALID = 168,
        UNUSED_TRADE_MODIFICATION_NOT_ALLOWED_CURRENTLY = 169,
        UNUSED_TRADE_INFORMATION_TOKEN_MISMATCH = 170,
        UNUSED_TRADE_INFORMATION_BUYSELL_MISMATCH = 171,
        UNUSED_TRADE_INFORMATION_CLIENT_INFO_MISMATCH = 172,
        UNUSED_TRADE_INFORMATION_UPDATE_NOT_INTENDED = 173,
        UNUSED_TRADE_INFORMATION_PREV_CLIENT_INFO_MISMATCH = 174,
        UNUSED_SYSTEM_INITITATED_REJECTION = 175,
        UNUSED_GTC_GTD_NOT_ALLOWED_IN_SQ_OFF = 176,
        UNUSED_SPREAD_NOT_ALLOWED_IN_SQ_OFF = 177,
        UNUSED_SEND_TO_RMS_FOR_VERIFY_FAILED = 178,
        UNUSED_SQUARE_OFF_ORDER_REJECT = 179,
        UNUSED_EXDI_NOT_ALLOWED_CURRENTLY = 180,
        UNUSED_OPTCOM_STRIKE_PRICE = 181,
        UNUSED_INVALSTATUS_EXDI_ENTRY_REQ_TIME = 182,
        UNUSED_INVALSTATUS_EXDI_MOD_REQ_TIME = 183,
        UNUSED_INVALSTATUS_EXDI_CAN_REQ_TIME = 184,
        UNUSED_INVALSTATUS_EXDI_FLAG = 185,
        UNUSED_INVALSTATUS_EXDI_NUMBER = 186,
        UNUSED_INVALSTATUS_MARKET_TYPE = 187,
        UNUSED_INVALSTATUS_EXDI_LAST_UPDATED_TIME = 188,
        UNUSED_ORIGINATING_DEALER_NOT_FOUND = 189,
        UNUSED_USER_STATUS_INVALID = 190,
        UNUSED_USER_NOT_ALLOWED_TO_TRADE_IN_LISTED_ITEM = 191,
        UNUSED_USER_SINGLE_TRANSACTION_QTY_ALLOWED_EXCEEDED = 192,
        UNUSED_USER_SINGLE_TRANSACTION_VAL_ALLOWED_EXCEEDED = 193,
        UNUSED_USER_NOT_ALLOWED_TO_TRADE_IN_DERIVATIVES_SEGMENT = 194,
        UNUSED_USER_NOT_ALLOWED_TO_TRADE_IN_SPOT_COMMODITIES_SEGMENT = 195,
        UNUSED_USER_SURVEILLANCE_NOT_DEFINED = 196,
        UNUSED_DEALER_DOES_NOT_HAVE_TRADING_PRIV = 197,
        UNUSED_CLEARINGSTATUS_INVALID = 195,
        /// <summary>
        /// The codes jump from the 0 to 197 block to 20001, leaving gaps inside 20001 to 21999; a
        /// cast from an arbitrary short in a gap yields an unnamed value, which Enum.IsDefined
        /// detects.
        /// </summary>
        Invalid_Field_Name = 20001,
        Invalid_Message_Code = 20011,
        Invalid_Message_Size = 20012,
        Invalid_Error_Code = 20013,
        Invalid_Exchange_Time_Stamp = 20014,
        Invalid_Product_ID = 20015,
        Invalid_Order_Quantity = 21001,
        Invalid_Disclosed_Quantity = 21002,
        Invalid_Trigger_Price = 21003,
        Invalid_Type_of_Order = 21005,
        Invalid_Exchange_Order_Number = 21007,
        Invalid_Buy_Or_Sell = 21008,
        Invalid_Order_Entry_Time = 21009,
        Invalid_Order_Time = 21010,
        Invalid_Order_Attributes = 21011,
        Invalid_Logon_ID = 21012,
        Invalid_Trading_Member_ID = 21013,
        Invalid_Account = 21014,
        Invalid_Reason_Code = 21015,
        Invalid_Clearing_Member_ID = 21017,
        Invalid_Good_Till_Date = 21018,
        Invalid_Instrument_Identifier = 21019,
        Invalid_Instrument_Code = 21020,
        Invalid_Expiry_Date = 21021,
        Invalid_Disclosed_Quantity_Remaining = 21022,
        Invalid_Pending_Order_Quantity = 21023,
        Invalid_Quantity_Traded_Today = 21024,
        Invalid_Order_Price = 21025,
        Invalid_Client_ID = 21026,
        Invalid_User_Reference_Text = 21027,
        Invalid_Rejection_Reason = 21028,
        Invalid_Time = 21029,
        Invalid_Last_Updated_Time = 21030,
        Invalid_Last_EXDExDI_Time = 21031,
        Invalid_Entry_Time = 21032,
        Invalid_EXDExDIFlag = 21033,
        Invalid_EXDExDINumber = 21034,
        /// <summary>
        /// The 21101 to 21107 block is kept apart from the 21001 to 21034 block; the highest code,
        /// 21999, still fits the short backing type, whose limit is 32767.
        /// </summary>
        Invalid_Trade_Number = 21101,
        Invalid_Traded_Time = 21102,
        Invalid_Original_Account = 21103,
        Invalid_Old_Account = 21104,
        Invalid_New_Account = 21105,
        Invalid_Initiated_By = 21106,
        Invalid_Initiated_Time = 21107,
        Order_does_not_exist = 21998,
        /// <summary>
        /// Value 21999, distinct from Invalid_Field_Name (20001) despite the near-identical name.
        /// </summary>
        Invalid_Field_Name_ = 21999,
    }

    /// <summary>
    /// Exclusive action codes 0 to 5 with ADD as the default; REMOVE_ALL is its own value, not
    /// REMOVE combined with anything.
    /// </summary>
    public enum MSG_ACTION : short
    {
        ADD = 0,
        UPDATE = 1,
        REMOVE = 2,
        REMOVE_ALL = 3,
        SUSPEND = 4,
        ACTIVATE = 5
    }

    /// <summary>
    /// Starts at 1, so a zero-initialized MSG_ERROR_CONSTANT has no name.
    /// </summary>
    public enum MSG_ERROR_CONSTANT : short
    {
        STANDARD = 1,
        WRONG_PACKET = 2,
        UNKNOWN_MSGCODE = 3
    }

    /// <summary>
    /// Equities | Derivatives = 3 selects both markets; 0 selects none and has no name.
    /// </summary>
    [Flags]
    public enum MarketTypes : short
    {
        Equities = 1,
        Derivatives = 2
    }

    /// <summary>
    /// MACH is 0 and so the default.
    /// </summary>
    public enum MatchStatus : short
    {
        MACH = 0,
        NMAT = 1
    }

    /// <summary>
    /// Byte values 0 to 14 with no gaps, in declaration order, so IFN515 is the default and any
    /// byte above 14 is unnamed.
    /// </summary>
    public enum MessageType : byte
    {
        IFN515 = 0,
        IFN598 = 1,
        IFN540 = 2,
        IFN541 = 3,
        IFN542 = 4,
        IFN543 = 5,
        IFN544 = 6,
        IFN545 = 7,
        IFN546 = 8,
        IFN547 = 9,
        IFN548 = 10,
        MGA630 = 11,
        Claim = 12,
        Membership = 13,
        ConsignmentListRedBin = 14
    }

    /// <summary>
    /// None = 0 is the empty set and every other member is a distinct power of two up to 128, e.g.
    /// Upload | Download | Signing = 2 + 4 + 32 = 38; HasFlag(None) is true for every value.
    /// </summary>
    [Flags]
    public enum NavigatorFunctionality : short
    {
        None = 0,
        ConnectToServer = 1,
        Upload = 2,
        Download = 4,
        DownloadInbox = 8,
        Download598Link = 16,
        Signing = 32,
        Consolidation = 64,
        FormatConversion = 128
    }

    /// <summary>
    /// Sequential states 0 to 3, so NotProcessed is what an unassigned field holds.
    /// </summary>
    public enum NotificationResponseStatus : int
    {
        NotProcessed = 0,
        InProcess = 1,
        Success = 2,
        Error = 3
    }

    /// <summary>
    /// UPLOAD is 0, so HasFlag(UPLOAD) is true for any value and a test for it must compare the
    /// whole value with 0; the bits skip 8, e.g. BROKER | SCHEME = 17.
    /// </summary>
    [Flags]
    public enum NotifierModule : short
    {
        UPLOAD = 0,
        BROKER = 1,
        CUSTODIAN = 2,
        FUND = 4,
        SCHEME = 16,
        CONTRACT = 32,
        EXCHANGE = 64
    }

    /// <summary>
    /// ACTIVE is 0 and so the default.
    /// </summary>
    public enum OPEARATIONAL_STATUS : short
    {
        ACTIVE = 0,
        DISABLED = 1
    }

    /// <summary>
    /// GENERAL is 0 and so the default queue attribute.
    /// </summary>
    public enum RECOVERY_QUEUE_ATTRIBUTE : int
    {
        GENERAL = 0,
        ORDERS = 1,
        TRADES = 2
    }

    /// <summary>
    /// Starts at 1, so a zero-initialized value is neither member.
    /// </summary>
    public enum SebiFormatStatus : short
    {
        MANDOTARY = 1,
        OPTIONAL = 2
    }

    /// <summary>
    /// NONE at 0 keeps an unset result apart from Failure (1) and Success (2).
    /// </summary>
    public enum StatusFlag : int
    {
        NONE = 0,
        Failure = 1,
        Success = 2
    }

    /// <summary>
    /// Enumeration of different Upload/Download functions.
    /// </summary>
    public enum UploadDownloadFunctions
    {
        /// <summary>
        /// No underlying type is given, so this enum is int-backed; values start at 1, leaving
        /// default(UploadDownloadFunctions) unnamed.
        /// </summary>
        UPLOAD = 1,
        DOWNLOAD = 2,
        Auto = 3
    }

    /// <summary>
    /// Values 1 to 4 do not follow the order of the numbers in the names, with NotApplicable at 2
    /// between Applicable_515 and Applicable_598, so numeric comparison says nothing about which
    /// applies.
    /// </summary>
    public enum ValidationApplicability : short
    {
        Applicable_515 = 1,
        NotApplicable = 2,
        Applicable_598 = 3,
        Applicable_548 = 4
    }
}
