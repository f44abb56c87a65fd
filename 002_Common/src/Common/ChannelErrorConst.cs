namespace Common
{
    /// <summary>
    /// an error code that quants the error.  the first one is no data error.
    /// Which means no record returned from database.
    /// </summary>
    public class ChannelErrorConst
    {
        /// <summary>
        /// Records returned for a query that found no rows use this code.
        /// </summary>
        public const int NoDataErrorCode = -2147467259; 

    }
}
