/*
 * Binds the generic DataBaseLayer to the ODBC provider types. Rolling back to a savepoint and
 * creating one are both unavailable and throw.
 */
using System;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;


namespace Common
{
    public class OdbcDataBase :
           DataBaseLayer<OdbcParameter, OdbcDataReader, OdbcConnection, OdbcTransaction, OdbcDataAdapter, OdbcCommand>
    {
        public override bool RollBackTransaction(string SavePointName)
        {
            throw new Exception("Not Applicable");
        }

        public override bool SaveTransactionPoint(string SavePointName)
        {
            throw new Exception("Not Applicable");
        }

    }
}
