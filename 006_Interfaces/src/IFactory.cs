using DataTypes;

namespace Interfaces
{
    /// <summary>
    /// Summary description for IFactory.
    /// </summary>
    public interface IFactory
    {
        /// <summary>
        /// Builds a message of the given type.
        /// </summary>
        Message GetMessage(MessageType messageType);
    }
}
