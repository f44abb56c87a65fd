/*
 * Contract for an object that takes one command message to serve.
 */
using DataTypes;

namespace Interfaces
{
    public interface ICommandProcessor
    {
        void Serve(Message command);
    }
}
