using DataTypes;

namespace Interfaces
{
    /// <summary>
    /// Summary description for IQuerySolver.
    /// </summary>
    public interface IQuerySolver
    {
        /// <summary>
        /// Handles a request message and reports the outcome through the handler.
        /// </summary>
        void ProcessRequest(Message message, ICallBackHandler handler);
    }
}
