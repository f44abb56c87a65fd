using System.Data;

namespace Common
{
	/// <summary>
	/// Placeholder database accessor.
	/// </summary>
	public class DBAccessor1
	{
		public DBAccessor1()
		{
        }

        /// <summary>
        /// Establish the connection.
        /// </summary>
        /// <param name="ConnectionString"></param>
        /// <returns>boolean</returns>
        public bool EstablishConnection(string ConnectionString) 
        {
            // Always reports success and opens nothing, so callers cannot detect a bad connection
            // string.
            return true;
        }

        /// <summary>
        /// Establish the connection.
        /// </summary>
        /// <param name="server"></param>
        /// <param name="database"></param>
        /// <param name="userId"></param>
        /// <param name="password"></param>
        /// <returns>boolean</returns>
        public bool EstablishConnection(string server, string database, string userId, string password) 
        {
            // The arguments are ignored; success is returned without contacting any server.
            return true;
        }

        /// <summary>
        /// Close the connection.
        /// </summary>
        public void CloseConnection() 
        {        
        }

        /// <summary>
        /// Execute a Stored Procedure
        /// </summary>
        /// <param name="procedureName"></param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteProcedure(string procedureName) 
        { 
            // Always returns null, so callers must handle a missing DataSet.
            return null;
        }
    }
}
