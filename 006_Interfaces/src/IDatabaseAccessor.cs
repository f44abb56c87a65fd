/*
 * Database access contract covering queries that return a DataSet or SqlDataReader, writes that
 * take an IDBTransporter, request-driven execution, connection lifecycle and cache clearing.
 */
using System.Data;
using System.Data.SqlClient;

namespace Interfaces
{
	/// <summary>
	/// Summary description for IDatabaseAccessor.
	/// </summary>
	public interface IDatabaseAccessor
	{
		DataSet  SelectMethod(string procName, object[] ValueArray, bool CacheFlag);
		SqlDataReader  SelectReader(string message ,object[] ValueArray);

		void      CloseConnection();
        void	  WriteToDataBase(IDBTransporter message);      
        void      WriteToDataBaseSync(IDBTransporter message);
        DataSet   WriteToDataBaseSyncReturnDataSet(IDBTransporter message, ref Common.IOperationResult oResult); 
        void	  Execute(IDBExecutorRequestInfo requestInfo); 
        /// <summary>
        /// Takes as separate arguments the ID, procedure name, parameters, sender, response flag
        /// and return type that IDBExecutorRequestInfo bundles.
        /// </summary>
        void	  Execute(int id, string storedProcName, object []paramValues, IDBAccessorResponseHandler sender, bool isReponseRequired, DataTypes.RETURN_TYPE returnType);
        void      Initialize();
        void      Start();
        bool      Connect();
        bool      ClearCache();
	}
}
