using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;


namespace ProtectionRuntime
{


	internal partial class ProtectionStub
	{
		private static bool initialized;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Initialize()
		{

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProtectionStub()
		{
		}
	}



}

namespace MetadataAccess
{


	internal partial class TokenResolver
	{
		internal static ModuleHandle moduleHandle;

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			// An invalid token or one that does not exist in the module throws instead of
			// returning an empty handle.
			return moduleHandle.GetRuntimeTypeHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeFieldHandle ResolveFieldHandle(int token)
		{
			return moduleHandle.GetRuntimeFieldHandleFromMetadataToken(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TokenResolver()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static TokenResolver()
		{
			// The handle of the first module is taken, so every metadata token resolved through
			// this class must belong to that module.
			moduleHandle = ((Module)GetTypeFromHandle(typeof(TokenResolver).TypeHandle).Assembly.GetModules()[0]).ModuleHandle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnTrue()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static bool ReturnFalse()
		{
			return false;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle o)
		{
			return Type.GetTypeFromHandle(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetModules(object o)
		{
			return ((Assembly)o).GetModules();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ModuleHandle GetModuleHandle(object o)
		{
			return ((Module)o).ModuleHandle;
		}
	}
}
namespace AssemblyLoading
{


	internal partial class EmbeddedAssemblyResolver
	{
		private Object loadedAssemblies;
		private static bool registered;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EmbeddedAssemblyResolver()
		{
			AppDomain appDomain = (AppDomain)GetCurrentDomain();
			// The handler is attached in the constructor, so merely creating an instance hooks
			// AssemblyResolve, whether or not Register was called.
			AddResolveHandler(appDomain, new ResolveEventHandler(OnAssemblyResolve));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void Register()
		{
			// The flag makes sure only one resolver is attached to the domain; a second instance
			// would add a second handler that loads the same libraries again.
			if (!registered)
			{
				registered = true;
				// The instance is not kept; the event subscription made in the constructor keeps
				// it alive for the life of the domain.
				new EmbeddedAssemblyResolver();
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Assembly OnAssemblyResolve(Object o, ResolveEventArgs x)
		{
			// The table is created on first use; the handler can run on several threads at once
			// and Hashtable gives no safety for concurrent writes.
			if (loadedAssemblies == null)
			{
				loadedAssemblies = new Hashtable();
			}
			// The table is keyed by the requested name cut at its first comma, so any version,
			// culture or public key token that differs for the same name is served by whatever
			// assembly is already cached.
			if (GetTableEntry(loadedAssemblies, GetShortName((string)TrimString(GetRequestedName(x)))) == null)
			{
				try
				{
					// This flag is process-wide and stays set after the handler returns, so it
					// also affects every RSACryptoServiceProvider created later in the process.
					RSACryptoServiceProvider.UseMachineKeyStore = true;
					MD5 mD = new MD5CryptoServiceProvider();
					byte[] bytes = Encoding.Unicode.GetBytes(GetShortName((string)TrimString(GetRequestedName(x))));
					// The resource name is a fixed prefix plus the Base64 MD5 hash of the UTF-16
					// short name, so a bundled library must be embedded under exactly that name or
					// it is never found.
					string name = (string)ConcatStrings(HiddenStrings.StringTable.GetString(92134), Convert.ToBase64String(mD.ComputeHash(bytes)));
					Stream manifestResourceStream = typeof(EmbeddedAssemblyResolver).Assembly.GetManifestResourceStream(name);
					// A null stream means nothing is bundled under that name; the handler then
					// falls through and returns whatever the cache holds, which is null for a
					// first request.
					if (manifestResourceStream != null)
					{
						try
						{
							BinaryReader binaryReader = new BinaryReader(manifestResourceStream);
							// The stream is rewound to the start so the byte array is filled from
							// offset zero, whatever position the stream was handed over at.
							SetPosition(binaryReader.BaseStream, 0L);
							byte[] array = new byte[manifestResourceStream.Length];
							// The single Read call is trusted to fill the whole array; a shorter
							// read would leave trailing zero bytes that Assembly.Load then
							// rejects, and the catch below swallows that error.
							binaryReader.Read(array, 0, array.Length);
							binaryReader.Close();
							Assembly assembly = Assembly.Load(array);
							// The cache key comes from the loaded assembly's own full name, not
							// from the request; if the two short names differ, the lookup below
							// misses and the request resolves to null.
							AddTableEntry(loadedAssemblies, GetShortName((string)TrimString(GetFullName(assembly))), assembly);
						}
						catch
						{
						}
					}
				}
				catch (Exception)
				{
				}
			}
			// The lookup repeats the trim and short-name steps so it matches the key used when
			// caching, and any failure here also yields null.
			string text = "";
			string key = "";
			Assembly result = null;
			try
			{
				text = (string)TrimString(GetRequestedName(x));
				key = GetShortName(text);
				if (GetTableEntry(loadedAssemblies, key) != null)
				{
					result = (Assembly)GetTableEntry(loadedAssemblies, key);
				}
			}
			catch
			{
			}
			return result;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private string GetShortName(string o)
		{
			string text = (string)TrimString(o);
			int num = text.IndexOf(',');
			if (num >= 0)
			{
				text = text.Substring(0, num);
			}
			return text;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetCurrentDomain()
		{
			return AppDomain.CurrentDomain;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddResolveHandler(object o, object x)
		{
			((AppDomain)o).AssemblyResolve += (ResolveEventHandler)x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetRequestedName(object o)
		{
			return ((ResolveEventArgs)o).Name;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object TrimString(object o)
		{
			return ((string)o).Trim();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetTableEntry(object o, object x)
		{
			return ((Hashtable)o)[x];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetUseMachineKeyStore(bool o)
		{
			RSACryptoServiceProvider.UseMachineKeyStore = o;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetUnicodeEncoding()
		{
			return Encoding.Unicode;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBytes(object o, object x)
		{
			return ((Encoding)o).GetBytes((string)x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ComputeHash(object o, object x)
		{
			return ((HashAlgorithm)o).ComputeHash((byte[])x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ToBase64(object o)
		{
			return Convert.ToBase64String((byte[])o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object ConcatStrings(object o, object x)
		{
			return (string)o + (string)x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(int token)
		{
			return MetadataAccess.TokenResolver.ResolveTypeHandle(token);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle o)
		{
			return Type.GetTypeFromHandle(o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetResourceStream(object o, object x)
		{
			return ((Assembly)o).GetManifestResourceStream((string)x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetBaseStream(object o)
		{
			return ((BinaryReader)o).BaseStream;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetPosition(object o, long x)
		{
			((Stream)o).Position = x;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static long GetLength(object o)
		{
			return ((Stream)o).Length;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int ReadBytes(object o, object x, int y, int z)
		{
			return ((BinaryReader)o).Read((byte[])x, y, z);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void CloseReader(object o)
		{
			((BinaryReader)o).Close();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object LoadAssembly(object o)
		{
			return Assembly.Load((byte[])o);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object GetFullName(object o)
		{
			return ((Assembly)o).FullName;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void AddTableEntry(object o, object x, object y)
		{
			((Hashtable)o).Add(x, y);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static int IndexOfChar(object o, char x)
		{
			return ((string)o).IndexOf(x);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static object Substring(object o, int x, int y)
		{
			return ((string)o).Substring(x, y);
		}
	}
}

namespace DataTypes
{
	/// <summary>
	/// This enum can have any of the following values
	/// EXchange_FE=0,TPS_CTCL ,INVALID
	/// </summary>
	public enum ACCESSTYPE : uint
	{
		EXCHANGE_FE = 0,
		TPS_CTCL = 1,
		INVALID = 2
	}

	/// <summary>
	/// This enum can have any of the following values
	/// PRO =1,CLIENT =2,PARTICIPANT =4
	/// </summary>
	[Flags]
	public enum ACCOUNT_TYPE_COC_INDICATOR : short
	{
		/// <summary>
		/// The values are single bits so account types can be combined; PRO | CLIENT gives 3.
		/// </summary>
		PRO = 1 << 0,
		CLIENT = 1 << 1,
		PARTICIPANT = 1 << 2
	}

	/// <summary>
	/// This enum has any of the following values.
	/// ASSETCLASS = 0,ASSET = 1,UNDERLYING = 2,CONTRACT = 3.
	/// </summary>
	public enum ASSETTYPE : short
	{
		ASSETCLASS = 0,
		ASSET,
		UNDERLYING,
		CONTRACT
	}

	/// <summary>
	/// This enum has any of the following values.
	/// NOT_APPLICABLE = 0,GENERATE_BHAVCOPY = 1,CANCEL_ORDER = 2,BOTH = 3.
	/// </summary>
	public enum ASSET_TIME_TABLE_EVENT_INDICATOR : byte
	{
		NOT_APPLICABLE = 0,
		GENERATE_BHAVCOPY = 1,
		CANCEL_ORDER = 2,
		BOTH = 3
	}

	/// <summary>
	/// This enum can have any of the following values
	/// SUCCESS = 1,FAILED = 0
	/// </summary>
	public enum AUTHENTICATION_RESULT : short
	{
		/// <summary>
		/// SUCCESS is 1 and FAILED is 0, so a zero-initialised field counts as a failed
		/// authentication.
		/// </summary>
		SUCCESS = 1,
		FAILED = 0
	}

	/// <summary>
	/// This enum has any of the following values.
	/// READ = 0,SUCCESS = 1,FAILURE = 2.
	/// </summary>
	public enum BACKOFFICE_UPLOAD_STATUS : int
	{
		READ = 0,
		SUCCESS,
		FAILURE
	}

	/// <summary>
	/// This enum has any of the following values.
	/// MIS = 0,SBS = 1,VSAT_BS = 2.
	/// </summary>
	public enum BROADCAST_SERVER_TYPE : int
	{
		MIS = 0,
		SBS,
		VSAT_BS
	}

	/// <summary>
	/// This enum has any of the following values.
	/// NONE = 0,BUYI = 1,SELL = 2,RECE = 3,DELI = 4.
	/// </summary>
	public enum BUYSELLINDICATOR : short
	{
		NONE = 0,
		BUYI,
		SELL,
		RECE,
		DELI
	}

	/// <summary>
	/// This enum can have any of the following values
	/// BUY =1,SELL =2
	/// </summary>
	[Flags]
	public enum BUY_OR_SELL_COC_INDICATOR : short
	{
		/// <summary>
		/// BUY and SELL are single bits, so both together give 3, and zero stands for neither.
		/// </summary>
		BUY = 1 << 0,
		SELL = 1 << 1
	}
	
	/// <summary>
	/// This enum has any of the following values.
	/// ADD = 0,UPDATE = 1,REMOVE = 2.
	/// </summary>
	public enum CHANGEOPERATION : byte
	{
		ADD = 0,
		UPDATE,
		REMOVE
	}

	/// <summary>
	/// This enum can have any of the following values
	/// CATEGORYWISE_DEFAULT = 0, EXCHANGE_DEFAULT = 1, EXCHANGE_SPECIFIC = 2, EXCLUSIVE = 3
	/// </summary>
	public enum COMMON_INFORMATION_ATTRIBUTE_IDENTIFIER : short
	{
		CATEGORYWISE_DEFAULT = 0,
		EXCHANGE_DEFAULT,
		EXCHANGE_SPECIFIC,
		EXCLUSIVE
	}

	/// <summary>
	/// This enum has any of the below values.
	/// NO_BOUNDARY_IDENTIFICATION = 0,5_ASCII_HEADER_PACKED_AND_COMPRESSED = 1,
	/// 5_ASCII_HEADER_NOPACKED_AND_COMPRESSED = 2
	/// </summary>
	public enum COMMS_PROTOCOL_IDENTIFIER : short
	{
		NO_BOUNDARY_IDENTIFICATION = 0,
		/// <summary>
		/// The members are written out in words because an identifier cannot start with a digit,
		/// while the numbers stay as described above.
		/// </summary>
		FIVE_BYTE_ASCIIHEADER_PACKED_AND_COMPRESSED = 1,
		FIVE_BYTE_ASCIIHEADER_NOPACKED_AND_COMPRESSED = 2
	}

	/// <summary>
	/// This enum has any of the following values.
	/// STOPPED = 0,INITIALIZED = 1,STARTED = 2
	/// </summary>
	public enum COMPONENTSTATE : short
	{
		STOPPED = 0,
		INITIALIZED,
		STARTED
	}

	/// <summary>
	/// This enum has any of the following values.
	/// LAUNCH = 1,INITIALIZE = 2,START = 3,STOP = 4,PAUSE = 5,RESUME = 6.
	/// </summary>
	public enum COMPONENT_COMMAND : short
	{
		/// <summary>
		/// Numbering starts at 1, so zero is not a valid command and stands for one that was never
		/// set.
		/// </summary>
		LAUNCH = 1,
		INITIALIZE,
		START,
		STOP,
		PAUSE,
		RESUME
	}

	/// <summary>
	/// This enum has any of the below values
	/// IOCP_WRAPPER=0, PSC_WRAPPER = 1 ,OMX_WRAPPER = 2 ,RMS_WRAPPER = 3 ,RECOVERY_WRAPPER = 4, MESSAGE_ROUTER = 5 
	/// TRANSACTION_PROCESSOR = 6,MISC_PROCESSOR = 7, QUERY_PROCESSOR = 8, AUTHENTICATOR = 9, MIS_WRAPPER = 10
	/// </summary>
	public enum COMPONENT_ID : int
	{
		/// <summary>
		/// Members count on from zero in order, so a new component must go at the end to keep the
		/// numbers of existing ones.
		/// </summary>
		IOCP_WRAPPER=0,
		PSC_WRAPPER,
		OMX_WRAPPER, 
		RMS_WRAPPER,
		RECOVERY_WRAPPER,
		MESSAGE_ROUTER,
		TRANSACTION_PROCESSOR,
		MISC_PROCESSOR,
		QUERY_PROCESSOR,
		AUTHENTICATOR,
		MIS_WRAPPER,
	}

    /// <summary>
    /// This enum has any of the following values.
    /// SHORT = 0,INT32 = 1,INT64 = 2,FLOAT = 3,DOUBLE = 4,BOOLEAN = 5,STRING = 6.
    /// </summary>
    public enum CONFIGURATION_PARAMETER_DATATYPE : int
    {
		SHORT = 0,
		INT32,
		INT64,
		FLOAT,
		DOUBLE,
		BOOLEAN,
		STRING
    }

    /// <summary>
    /// This enum has any of the following values.
    /// REALTIME = 0,STATIC = 1.
    /// </summary>
    public enum CONFIGURATION_PARAMETER_RELAY_TYPE : int
    {
		REALTIME = 0,
		STATIC
    }

	/// <summary>
	/// This enum can have any of the following values
	/// YES = 1,NO = 0.
	/// </summary>
	public enum CONFIRMATION_FLAG : byte
	{
		/// <summary>
		/// This byte enum and CONFIRMATION_FLAG_IOCP share the same numbers but differ in size, so
		/// a value read from a wire format must use the one that matches its field width.
		/// </summary>
		YES = 1,
		NO = 0
	}
	
	/// <summary>
	/// This enum can have any of the following values
	/// YES = 1,NO = 0
	/// </summary>
	public enum CONFIRMATION_FLAG_IOCP : short
	{
		YES = 1,
		NO = 0
	}

	/// <summary>
	/// This enum can have any of the following values
	/// YES = 0,NO = 1,CANCEL = 2,NOT_APPLICABLE = 3.
	/// </summary>
	public enum CONFIRMATION_INDICATOR : byte
	{
		/// <summary>
		/// YES is 0 here, the opposite of CONFIRMATION_FLAG, so values must not be cast from one of
		/// these enums to the other.
		/// </summary>
		YES = 0,
		NO,
		CANCEL,
		NOT_APPLICABLE
	}

    /// <summary>
    /// This enum has any of the following values.
    /// VSAT = 0,INTERNET = 1,LEASED_LINE = 2,ISDN = 3,PSTN = 4,OTHERS = 5.
    /// </summary>
    public enum CONNECTIONTYPE : short
    {
		VSAT = 0,
		INTERNET,
		LEASED_LINE,
		ISDN,
		PSTN,
		OTHERS
    }

	/// <summary>
	/// This enum has any of the below values
	/// ACTIVE = 0,INACTIVE = 1,SUSPENDED = 2, DELETED = 3
	/// </summary>
	public enum CONTRACTSTATUS : byte
	{
		ACTIVE = 0,
		INACTIVE,
		SUSPENDED,
		DELETED
	}

	/// <summary>
	/// This enum can have any of the following values
	/// COVERED = 0,UNCOVERED = 1,NOT_APPLICABLE= 2.
	/// </summary>
	public enum COVER_UNCOVER_INDICATOR : byte
	{
		COVERED = 0,
		UNCOVERED,
		NOT_APPLICABLE
	}

	/// <summary>
	/// This enum can have any of the following values.
	/// SelectCertificate = 0,SignVerification = 1,Signing = 2.
	/// </summary>
	public enum CapicomFunction : int
	{
		SelectCertificate = 0, 
		SignVerification,
		Signing
	}

	/// <summary>
	/// This enum can have any of the below values
	/// SINGLE_CONNECTION=0, MULTI_CONNECTION = 1
	/// </summary>
	public enum ConcectionMode : int
	{
		SINGLE_CONNECTION = 0,
		MULTI_CONNECTION
	}

	/// <summary>
	/// This enum has any of the following values
	/// NONE = 0,SUCCESS = 1,FAILURE = 2.
	/// </summary>
	public enum DATABASE_READ_STATUS : int
	{
		NONE = 0,
		SUCCESS,
		FAILURE
	}

	/// <summary>
	/// This enum has any of the following values
	/// BEGIN_OF_DAY = 0,END_OF_DAY = 1.
	/// </summary>
	public enum DAY_OPERATIONS : int
	{
		/// <summary>
		/// Without explicit values these count from zero, so BEGIN_OF_DAY is also the default
		/// value.
		/// </summary>
		BEGIN_OF_DAY,
		END_OF_DAY
	}

	/// <summary>
	/// This enum can have any combinations of the following values
	/// NONE=1,OK=2,CANCEL=4,IGNORE=8,RETRY=16,ABORT=32,YES=64,NO=128
	/// </summary>
	[Flags]
	public enum DIALOGBOXOPTION : int
	{
		/// <summary>
		/// The attribute holds the hot-key letter for each button; the letters must stay distinct
		/// within a dialog, which is why CANCEL and NO use "N" and "O".
		/// </summary>
		[ButtonHotKey("E")]
		NONE = 1 << 0,
		[ButtonHotKey("K")]
		OK = 1 << 1,
		[ButtonHotKey("N")]
		CANCEL = 1 << 2,
		[ButtonHotKey("I")]
		IGNORE = 1 << 3,
		[ButtonHotKey("R")]
		RETRY = 1 << 4,
		[ButtonHotKey("A")]
		ABORT = 1 << 5,
		[ButtonHotKey("Y")]
		YES = 1 << 6,
		[ButtonHotKey("O")] 
		NO = 1 << 7
	}

	/// <summary>
	/// This enum can have any of the following values
	/// NONE = 0,FREE = 1,APMT = 2
	/// </summary>
	public enum DeliveryType : short
	{
		NONE = 0,
		FREE = 1,
		APMT = 2
	}

	
    /// <summary>
    /// This enum has any of the following values.
    /// EXCHGADMIN = 0,PARTICIPANT = 1,ITCM = 2,PCM = 3,TCM = 4,TM = 5,USER = 6,CLIENT= 7,ALL = 8,LICENSED_USER = 9.
    /// </summary>
    public enum ENTITYCATEGORY : short
    { 
		EXCHGADMIN = 0,
		PARTICIPANT,
		ITCM,
		PCM,
		TCM,
		TM,
		USER,
		CLIENT,
		ALL,		
		LICENSED_USER
    }

	/// <summary>
	/// This enum can have any of the following values.
	/// LIMITS = 0,PRIVILEGES = 1,PREFERENCES = 2, ALERTSETTINGS = 3, POSITIONS = 4, CONTRACTBASKET = 5, MAILINGINFORMATION = 6
	/// </summary>
	public enum ENTITYINFORMATION : short
	{
		LIMITS = 0,
		PRIVILEGES,
		PREFERENCES,
		ALERTSETTINGS,
		POSITIONS,
		CONTRACTBASKET,
		MAILINGINFORMATION 
	}

	/// <summary>
	/// This enum can have any of the following values
	/// ORDERS = 0,TRADES = 1,LIMITUPDATES = 2, ALERTS = 3, ANNOUNCEMENTS = 4
	/// </summary>
	public enum ENTITYMESSAGES : short
	{
		ORDERS = 0,
		TRADES,
		LIMITUPDATES,
		ALERTS,
		ANNOUNCEMENTS
	}

	/// <summary>
	/// This enum can have any of the following values
	/// ACTIVE = 0,VIEWONLY = 1,SQUAREOFF = 2.
	/// </summary>
	public enum ENTITYRMSSTATUS : byte
	{
		ACTIVE = 0,
		VIEWONLY,
		SQUAREOFF
	}

	/// <summary>
	/// This enum can have any of the following values
	/// ACTIVE = 0,SUSPENDED = 1,DISABLED= 2,SUSPENDED_SQUAREOFF = 3.
	/// </summary>
	public enum ENTITYSTATUS : byte
	{
		ACTIVE = 0,
		SUSPENDED,
		DISABLED,
        SUSPENDED_SQUAREOFF
	}

    /// <summary>
    /// This enum has any of the following values.
    /// Broker = 1,FundHouse = 2, Custodian = 3,Admin = 4.
    /// </summary>
    public enum ENTITYTYPE : byte
    {
		/// <summary>
		/// Numbering starts at 1, so a zero-initialised ENTITYTYPE matches no member.
		/// </summary>
		Broker = 1,
		FundHouse,
		Custodian,
		Admin,
		/// <summary>
		/// Licence types with values of their own; NONE is no role.
		/// </summary>
		NONE = 0,
		CORPORATE = 5,
		/// <summary>
		/// Subscribed roles, one bit each, combined with |= (FUNDHOUSE | BROKER = 48); clear of the values above.
		/// </summary>
		FUNDHOUSE = 16,
		BROKER = 32,
		CUSTODIAN = 64
    }

    /// <summary>
    /// This event specifies the environment type for which the command is being issued.
    /// </summary>
    public enum ENVIRONMENT_TYPE : int
    {
        /// <summary>
        /// This event specified that command is being issue for live environment.
        /// </summary>
		LIVE,
        /// <summary>
        /// This event specified that command is being issue for test environment.
        /// </summary>
		TEST,
        /// <summary>
        /// This event specified that command is being issue for mock environment.
        /// </summary>
		MOCK
    }

	/// <summary>
	/// This enum can have any of the following values.
	/// TRADING = 0,TRADE_MODIFICATION = 1,EX_DEX_DI = 2,TRADE_APPROVE_REJECT = 3
	/// </summary>
	public enum EXCHANGE_OPERATION : short
	{
		TRADING = 0,
		TRADE_MODIFICATION,
		EX_DEX_DI,		
		TRADE_APPROVE_REJECT,
	}

	/// <summary>
	///  This enum has any of the following values.
	///  EX = 1,DI = 2,DEX = 4.
	/// </summary>
	[Flags]
	public enum ExDExDI_INDICATOR : short
	{
		/// <summary>
		/// Single-bit values allow EX, DI and DEX to be combined; EX | DEX gives 5.
		/// </summary>
		EX = 1 << 0,
		DI = 1 << 1,
		DEX = 1 << 2
	}

#if IDBINTERFACE_SECOND_COPY // IDBInterface is built from IDBInterface.cs
    /// <summary>
    /// This interface provides functions that are expected to be implemented by all database
    /// representable entities.
    /// </summary>
    public interface IDBInterface
    {
        /// <summary>
        /// This function is called when the instance of the entity has to be converted to a SQL string.
        /// </summary>
        /// <returns>Returns the SQL string representing the object.</returns>
		string ToDBString();
    }
#endif

    /// <summary>
    /// This enum has any of the following values.
    /// OPTIONS = 1,FUTURES = 2.
    /// </summary>
    public enum INSTRUMENT_TYPE : short
    {
		/// <summary>
		/// Numbering starts at 1, so zero matches no instrument type.
		/// </summary>
		OPTIONS = 1,
		FUTURES
    }

    /// <summary>
    /// This enum has any of the following values.
    /// ITCM_NEW = 1,ITCM_OLD = 2,PCM_NEW = 3,PCM_OLD = 4,TCM_NEW = 5,TCM_OLD = 6
    /// TM_NEW = 7,TM_OLD = 8,USER_NEW = 9,USER_OLD = 10,ADMIN_NEW = 11,ADMIN_OLD = 12.
    /// </summary>
    public enum IOCPGROUPKEY : short
    {
		/// <summary>
		/// NEW and OLD alternate for each group, so every NEW key is odd and the OLD key after it
		/// is one higher.
		/// </summary>
		ITCM_NEW = 1,
		ITCM_OLD,
		PCM_NEW,
		PCM_OLD,
		TCM_NEW,
		TCM_OLD,
		TM_NEW,
		TM_OLD,
		USER_NEW,
		USER_OLD,
		ADMIN_NEW,
		ADMIN_OLD
    }

	/// <summary>
	/// This enum has any of the following values
	/// LOW_DATA_AFFINITY = 0,HIGH_DATA_AFFINITY = 1,NORMAL_DATA_AFFINITY = 2
	/// </summary>
	public enum KEY_DATA_TRANSFER_AFFINITY : short
	{
		/// <summary>
		/// The members are numbered in the order written, so HIGH_DATA_AFFINITY is 1 and
		/// NORMAL_DATA_AFFINITY is 2, not the middle value.
		/// </summary>
		LOW_DATA_AFFINITY,
		HIGH_DATA_AFFINITY,
		NORMAL_DATA_AFFINITY
	}

	/// <summary>
	/// This enum has any of the following values
	/// LOGGED_ON = "0",LOGGED_OFF = "1".
	/// </summary>
	public enum LOGONSTATUS : byte
	{
		/// <summary>
		/// The values are numbers even though the summary shows them in quotes.
		/// </summary>
		LOGGED_ON = 0,
		LOGGED_OFF = 1
	}

    /// <summary>
    /// This enum has any of the following values
    /// NORMAL = 0,HIGH = 1.
    /// </summary>
    public enum LOGSEVERITY : int
    {
		NORMAL,
		HIGH
    }
	
	/// <summary>
	/// This enum can have any of the following values.
	/// MARKET = 1,MEMBER = 2,PARTICIPANT = 4,CLIENT = 8,OWN = 16,ALLCLIENT = 32.
	/// </summary>
	[Flags]
	public enum LimitCategory : short
	{
		/// <summary>
		/// Each category is a separate bit so limits can cover several at once; MEMBER | CLIENT
		/// gives 10.
		/// </summary>
		MARKET = 1 << 0,
		MEMBER = 1 << 1,
		PARTICIPANT = 1 << 2,
		CLIENT = 1 << 3,
		OWN = 1 << 4,
		ALLCLIENT = 1 << 5,
	}

	/// <summary>
	/// This enum has any of the following values
	/// EXCEPTION = 0,INFORMATION = 1.
	/// </summary>
	public enum LogMessageType : int
	{
		/// <summary>
		/// This enum uses mixed case names, unlike the capitalised names in the summary, which
		/// matters when values are parsed from text.
		/// </summary>
		Exception = 0,
		Information
	}
    /// <summary>
    /// This enum has any of the following values
    /// INCOMING = 0,OUGOING = 1, DIAGNOSTIC = 2.
    /// </summary>
    public enum LogType : byte
    {
		INCOMING = 0,
		/// <summary>
		/// The member is named OUGOING and serialised text or parsing by name must use that
		/// spelling.
		/// </summary>
		OUGOING,
		DIAGNOSTIC
    }

	/// <summary>
	/// The possible values are as below:
	/// MAP = 0,UNMAP = 1.
	/// </summary>
	public enum MAP_OPERATION : int
	{
		MAP = 0,
		UNMAP
	}

	/// <summary>
	/// This enum has any of the following values.
	/// ADD = 0,SUBTRACT = 1.
	/// </summary>
	public enum MATHOPERATOR : byte
	{
		ADD = 0,
		SUBTRACT
	}
}
