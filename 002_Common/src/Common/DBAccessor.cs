/*
 * Wraps one shared SqlConnection that a caller opens with EstablishConnection before using the
 * other methods. The query, non-query, scalar, stored-procedure and update methods all run their
 * commands on that connection, while ExecuteReaderCommand opens its own connection from the same
 * connection string so that the returned reader owns it. The parameterised methods copy the
 * caller's SqlParameter array into a new command and reject any null element. Most of them also
 * apply CommandTimeOut. Most failures are printed or recorded in sLastException and rethrown
 * wrapped in DBException. CloseConnection releases the shared connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Common
{
    public class DBAccessor : IDBAccessor
    {
        /// <summary>
        /// Starts at 0, which SqlCommand.CommandTimeout treats as no time limit. It is copied into
        /// every command this class builds, but not into a command passed to
        /// ExecuteProcedure(SqlCommand).
        /// </summary>
        private int nCommandTimeOut;
        /// <summary>
        /// Stays null until an EstablishConnection call builds it, so every method that reads it
        /// expects EstablishConnection to have run first.
        /// </summary>
        private SqlConnection myConnection;
        public int CommandTimeOut
        {
            get
            {
                return this.nCommandTimeOut;
            }
            set
            {
                this.nCommandTimeOut = value;
            }
        }
        /// <summary>
        /// Holds the message of the last recorded failure. Successful calls never clear it, so it
        /// can describe an earlier call.
        /// </summary>
        private string sLastException;

        public DBAccessor()
        {
            myConnection = null;
        }
        /// <summary>
        /// Returns null until some method records a failure.
        /// </summary>
        public string GetLastError
        {
            get
            {
                return sLastException;
            }
        }
        /// <summary>
        /// Establishes connection object
        /// </summary>
        /// <param name="ConnectionString">ConnectionString to be used for establishment</param>
        /// <returns>True if conection object is established successfully</returns>
        public bool EstablishConnection(string ConnectionString)
        {
            // Returns false only for null or empty input, and leaves any existing connection
            // untouched. Every other failure throws instead.
            if ("".Equals(ConnectionString) || ConnectionString == null)
                return false;

            try
            {
                myConnection = new SqlConnection(ConnectionString);
                // Open is called here, so a true result means the connection is already open.
                myConnection.Open();
                return true;
            }
            catch (Exception ex)
            {	
Console.WriteLine("Error: " + ex.Message);
                sLastException = ex.Message.ToString();
                // Prints the message and records it in sLastException before wrapping it. The
                // caller sees a DBException and never a false result for a failed open.
                throw new DBException (ex, "Exception in EstablishConnection()");
            }
        }

        /// <summary>
        /// Establishes connection object
        /// </summary>
        /// <param name="servername">Database server name</param>
        /// <param name="database">Database name</param>
        /// <param name="userId">SQL User Id</param>
        /// <param name="password">SQL Password</param>
        /// <returns>True if conection object is established successfully</returns>
        public bool EstablishConnection(string servername, string database, string userId, string password)
        {
            string ConnectionString;
            try
            {
                // Uses SQL Server login credentials, placed into the string as given. For example,
                // servername "srv" and database "db" give "Data Source=srv;Initial Catalog=db;User
                // Id=...".
                ConnectionString = "Data Source=" + servername + ";Initial Catalog=" + database + ";User Id=" + userId + ";Password=" + password + ";";
                myConnection = new SqlConnection(ConnectionString);
                myConnection.Open();
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                // Unlike the other overload, this one has no empty-input check and does not set
                // sLastException, so GetLastError keeps its earlier value after this failure.
                throw new DBException(ex, "Exception in EstablishConnection()");
            }
        }


        /// <summary>
        /// Closes SqlConnection object to release the resources
        /// </summary>
        public void CloseConnection()
        {
            // Requires a prior EstablishConnection call, since myConnection is null until then.
            myConnection.Close();
        }
        /// <summary>
        /// Executes a sororage procedure with specified parameters and command timeout
        /// </summary>
        /// <param name="procedureName">Stored Procedure name to be executed with no spaces</param>
        /// <param name="sqlParameterObject">Array of SqlParameter of parameters that are to be pass in stored procedure</param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteProcedure(string procedureName, SqlParameter[] sqlParameterObject)
        {
            SqlCommand oCmd = null;

            DataSet oDs;

            oCmd = new SqlCommand();
            oCmd.Connection = myConnection;

            try
            {
                // A null array means no parameters. A null element throws a plain Exception, which
                // the general catch below rethrows without DBException wrapping.
                if (sqlParameterObject != null)
                    for (int i = 0; i < sqlParameterObject.Length; i++)
                        if (sqlParameterObject[i] != null)
                            oCmd.Parameters.Add(sqlParameterObject[i]);
                        else
                            throw new Exception("Null Data is not allowed in SqlParameter.");
                // The adapter takes oCmd itself as its SelectCommand. CommandText, timeout and
                // type are set afterwards but still apply when Fill runs.
                SqlDataAdapter myAdapter = new SqlDataAdapter(oCmd);
                oCmd.CommandText = procedureName;
                oCmd.CommandTimeout = CommandTimeOut;
                oCmd.CommandType = CommandType.StoredProcedure;
                oDs = new DataSet();
                // Each result set the procedure returns becomes a table in oDs. Fill leaves an
                // already open connection open.
                myAdapter.Fill(oDs);

            }
            catch (SqlException Sex)
            {
                // Both catches print the message and rethrow the original exception. Unlike
                // ExecuteQuery, this method neither records sLastException nor wraps the exception
                // in DBException.
                Console.WriteLine(Sex.Message);
                throw Sex;
            }
            catch (Exception ex)
            {	
Console.WriteLine("Error: " + ex.Message);
                throw ex;
            }
            finally
            {
                oCmd = null;
            }
            return oDs;
        }

        /// <summary>
        /// Executes stored procedure with fixed command timeout
        /// </summary>
        /// <param name="commandObject">SqlCommand with Stored procedure and SqlParameter Collection object</param>
        public void ExecuteProcedure(SqlCommand commandObject)
        {
            // Replaces any connection the caller set on commandObject. The caller must supply
            // CommandText, CommandType, parameters and timeout, because CommandTimeOut is not
            // applied here.
            commandObject.Connection = myConnection;
            try
            {
                // The affected-row count is discarded. Output parameters can still be read from
                // commandObject after the call returns.
                commandObject.ExecuteNonQuery();
            }
            catch (SqlException Sex)
            {
                throw Sex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
        }

        /// <summary>
        /// Executes query and retruns Datastet if SqlParameter object has been passed.
        /// </summary>
        /// <param name="sQuery">Query string to be executed</param>
        /// <param name="sqlParameterObject">SqlParameter array</param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteQuery(string sQuery, SqlParameter[] sqlParameterObject)
        {
            SqlCommand oCmd = null;
            DataSet oDataSet;
            try
            {
                oCmd = new SqlCommand();
                oCmd.Connection = myConnection;
                // CommandType stays at its default, Text, so sQuery runs as an SQL batch rather
                // than as a procedure name.
                oCmd.CommandText = sQuery;
                if (sqlParameterObject != null)
                {
                    for (int i = 0; i < sqlParameterObject.Length; i++)
                    {
                        if (sqlParameterObject[i] != null)
                            oCmd.Parameters.Add(sqlParameterObject[i]);
                        else
                            throw new Exception("Null Data is not allowed in SqlParameter.");
                    }
                }
                oCmd.CommandTimeout = CommandTimeOut;
                SqlDataAdapter myAdapter = new SqlDataAdapter();
                oDataSet = new DataSet();
                myAdapter.SelectCommand = oCmd;
                // Each result set of the query becomes a separate table in oDataSet.
                myAdapter.Fill(oDataSet);
            }
            catch (Exception ex)
            {
                sLastException = ex.Message.ToString();
                // Every failure is wrapped in DBException, including the null-parameter check
                // above.
                throw new DBException(ex, "Exception in ExecuteQuery()");
            }
            finally
            {
                oCmd = null;
            }
            return oDataSet;
        }

        /// <summary>
        /// Executes query and retruns SQLDataReader Object
        /// </summary>
        /// <param name="sQuery">Query string to be executed</param>
        /// <returns>SqlDataReader</returns>
        public SqlDataReader ExecuteReaderCommand(string sQuery, SqlParameter[] sqlParameterObject)
        {
            SqlDataReader myReader;

            SqlCommand oCmd = null;
            try
            {
                oCmd = new SqlCommand();

                oCmd.CommandTimeout = CommandTimeOut;
                oCmd.CommandText = sQuery;
                oCmd.CommandType = CommandType.Text;
                // A second connection is built from the shared connection's ConnectionString. The
                // returned reader can then stay open while the other methods keep using
                // myConnection. This line requires myConnection to be non-null.
                SqlConnection local_myConnection = new SqlConnection(myConnection.ConnectionString.ToString());
                local_myConnection.Open();
                oCmd.Connection = local_myConnection;
                // Both branches call ExecuteReader in the same way. The only difference is whether
                // parameters were added first.
                if (sqlParameterObject != null)
                {
                    for (int i = 0; i < sqlParameterObject.Length; i++)
                    {
                        if (sqlParameterObject[i] != null)
                            oCmd.Parameters.Add(sqlParameterObject[i]);
                        else
                            throw new Exception("Null Data is not allowed in SqlParameter.");
                    }
                    // ExecuteReader is called with CommandBehavior.CloseConnection, so closing
                    // the reader also closes the local connection.
                    myReader = oCmd.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                    myReader = oCmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception Sex)
            {
                sLastException = Sex.Message.ToString();
                // oCmd.Connection is assigned only after Open succeeds. If Open fails, nothing is
                // closed; any later failure closes the local connection opened above.
                if (oCmd != null && oCmd.Connection != null)
                    oCmd.Connection.Close();
                throw new DBException(Sex, "Exception in ExecuteReader()");
            }
            finally
            {
                oCmd = null;
            }
            // The caller must close the reader. Because of CloseConnection behaviour, that is the
            // only point where the local connection is released.
            return myReader;
        }
        /// <summary>
        ///  Executes a non query
        /// </summary>
        /// <param name="sQuery">Query to be executed</param>
        /// <returns>bool</returns>
        public bool ExecuteNonQuery(string sQuery, SqlParameter[] sqlParameterObject)
        {
            SqlCommand oCmd = null;
            // Runs sQuery as text on the shared connection.
            oCmd = new SqlCommand(sQuery, myConnection);
            try
            {
                oCmd.CommandTimeout = CommandTimeOut;
                if (sqlParameterObject != null)
                {
                    for (int i = 0; i < sqlParameterObject.Length; i++)
                    {
                        if (sqlParameterObject[i] != null)
                            oCmd.Parameters.Add(sqlParameterObject[i]);
                        else
                            throw new Exception("Null Data is not allowed in SqlParameter.");
                    }
                }
                oCmd.ExecuteNonQuery();
                // The affected-row count is ignored. True comes back whenever no exception occurs,
                // and failures throw DBException instead of returning false.
                return true;
            }
            catch (Exception ex)
            {
                sLastException = ex.Message.ToString();
                throw new DBException(ex, "Exception in ExecuteNonQuery()");
            }
            finally
            {
                oCmd = null;
            }

        }


        /// <summary>
        /// Executes scalar query
        /// </summary>
        /// <param name="sQuery">SQL Query to be executed</param>
        /// <returns>Object</returns>
        public object ExecuteScalarQuery(string sQuery, SqlParameter[] sqlParameterObject)
        {
            SqlCommand oCmd = null;

            oCmd = new SqlCommand(sQuery, myConnection);
            oCmd.CommandTimeout = CommandTimeOut;
            // This placeholder is always replaced when ExecuteScalar succeeds. That call returns
            // the first column of the first row, null when there are no rows, or DBNull.Value when
            // that cell is NULL.
            object oObject = new object();
            try
            {

                if (sqlParameterObject != null)
                {
                    for (int i = 0; i < sqlParameterObject.Length; i++)
                    {
                        if (sqlParameterObject[i] != null)
                            oCmd.Parameters.Add(sqlParameterObject[i]);
                        else
                            throw new Exception("Null Data is not allowed in SqlParameter.");
                    }
                    oObject = oCmd.ExecuteScalar();
                }
                else
                {
                    oObject = oCmd.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                sLastException = ex.Message.ToString();
                throw new DBException(ex, "Exception in ExecuteScalarQuery()");
            }
            finally
            {
                oCmd = null;
            }
            return oObject;
        }


        /// <summary>
        /// Executes DataSet Updation process with current DataAdapter
        /// </summary>
        /// <param name="myDataSet">DataSet with changes</param>
        /// <param name="TableName">Table name of the Dataset to be updated</param>
        /// <returns>True if updation successfullly commits</returns>
        public bool Update(DataSet myDataSet, string TableName)
        {
            SqlDataAdapter myAdapter = null;
            SqlCommand oCmd = null;
            // The always-false condition returns only the table's schema, no rows. The command
            // builder derives INSERT, UPDATE and DELETE commands from it, and it needs a primary
            // key to build UPDATE and DELETE.
            oCmd = new SqlCommand("Select * from " + TableName + " Where 1 != 1", myConnection);
            SqlCommandBuilder myBuilder ;
            myAdapter = new SqlDataAdapter();
            myAdapter.SelectCommand = oCmd;
            myBuilder = new SqlCommandBuilder(myAdapter);
            
            try
            {
                // Update(DataSet) works on the DataTable mapped to the adapter's default source
                // table name, "Table". TableName only shapes the SELECT from which the commands
                // are generated.
                myAdapter.Update(myDataSet);
            }
            catch (Exception Ex)
            {
                sLastException = Ex.Message.ToString();
                throw new DBException(Ex, "Exception in Update()");
            }
            finally
            {
                oCmd = null;
            }
            // Reached only when Update raised no exception. The number of rows changed is not
            // checked.
            return true;
        }

    }

}
