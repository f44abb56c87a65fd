namespace Interfaces
{
    /// <summary>
    /// Summary description for IDataCallBack.
    /// </summary>
    public interface IDataCallBack
    {
        /// <summary>
        /// Receives subscribed data together with the object that sent it.
        /// </summary>
        void Process(object sender, object data);    
    }
}
