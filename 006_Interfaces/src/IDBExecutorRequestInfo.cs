/*
 * Describes one database execution: the stored procedure name and parameter values, query and
 * return types, flags for response, caching and direct stored procedure use, and a sender of the
 * response-handler type.
 */
using DataTypes;

namespace Interfaces
{
    public interface IDBExecutorRequestInfo
    {        
        object       CustomData          {get; set;}
        /// <summary>
        /// ID and CustomData have same-named counterparts on IDBExecutorResponseInfo.
        /// </summary>
        int          ID                  {get; set;}
        bool         IsResponseRequired  {get; set;}
        bool         IsReturnCachedResult {get; set;}
        bool         IsUseDirectStoredProc{get; set;}
        Message      Message             {get; set;}
        object[]     ParamValues         {get; set;}
        SQLQueryType QueryType           {get; set;}
        RETURN_TYPE  ReturnType          {get; set;}
        IDBAccessorResponseHandler Sender{get; set;}
        string       StoredProcName      {get; set;}
    }
}
