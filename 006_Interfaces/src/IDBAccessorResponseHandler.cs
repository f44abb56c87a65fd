/*
 * Contract for receiving executor response info; request info and IDatabaseAccessor.Execute take
 * this type as the sender.
 */
namespace Interfaces
{
    public interface IDBAccessorResponseHandler
    {
        void ProcessDBExecutorResponse(IDBExecutorResponseInfo responseInfo);
    }
}
