namespace Interfaces
{
    /// <summary>
    /// Summary description for IStoreObject.
    /// </summary>
    public interface IStoreObject
    {
        /// <summary>
        /// Key by which this object is stored.
        /// </summary>
        object KeyObject{get;}
    }
}
