using System.Data.Common;

namespace Common
{
    /// <summary>
    /// Generic database layer over one ADO.NET provider's types; each binding overrides its transaction savepoints.
    /// </summary>
    public abstract class DataBaseLayer<TParameter, TDataReader, TConnection, TTransaction, TDataAdapter, TCommand>
        where TParameter : DbParameter
        where TDataReader : DbDataReader
        where TConnection : DbConnection
        where TTransaction : DbTransaction
        where TDataAdapter : DbDataAdapter
        where TCommand : DbCommand
    {
        public abstract bool RollBackTransaction(string SavePointName);

        public abstract bool SaveTransactionPoint(string SavePointName);
    }
}
