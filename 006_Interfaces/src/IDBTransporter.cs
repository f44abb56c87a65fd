using DataTypes;

namespace Interfaces
{
    /// <summary>
    /// Summary description for IDBTransporter.
    /// </summary>
    public interface IDBTransporter
    {
        Message Message{get;}
        object  CustomData{get;}
        /// <summary>
        /// Handler to receive the outcome of the write.
        /// </summary>
        IDBAccessorResponseHandler ResponseHandler{get;}
    }
}
