/*
 * Delegate signature pairing an operation result with request and response messages.
 */
using DataTypes;

namespace Interfaces
{
    public delegate void CallBackEventHandler(Common.IOperationResult result,  Message requestMessage, Message response);
}
