/*
 * Interface form of the callback signature: operation result, request message, response message.
 */
using DataTypes;

namespace Interfaces
{
    public interface ICallBackHandler
    {
        void HandleCallBack(Common.IOperationResult result,  Message requestMessage, Message response);
    }
}
