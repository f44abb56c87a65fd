namespace Interfaces
{
    /// <summary>
    /// Summary description for IDataSubscription.
    /// </summary>
    public interface IDataSubscription
    {
        /// <summary>
        /// Callback that receives data for this subscription.
        /// </summary>
        IDataCallBack Subscribe{get;}    
    }
}
