/*
 * Outcome of a database execution: the query result as an object, its return type, and an
 * operation result, plus ID and CustomData matching the request info's.
 */
using DataTypes;
using Common;

namespace Interfaces
{
    public interface IDBExecutorResponseInfo
    {        
        object          CustomData      {get; set;}
        int             ID              {get; set;}
        object          QueryResult     {get; set;}
        RETURN_TYPE     ReturnType      {get; set;}
        IOperationResult OperationResult{get; set;}
    }
}
