using DataTypes;

namespace Interfaces
{
    public interface IDBMessageMapper
    {
        //get object that represents data to be executed
        IDBExecutorRequestInfo GetDBExecutorRequest(Message message); 
        /// <summary>
        /// Overload that also names the handler to notify with the response.
        /// </summary>
        IDBExecutorRequestInfo GetDBExecutorRequest(Message message, IDBAccessorResponseHandler notifyResponseTo); 
    }
}
