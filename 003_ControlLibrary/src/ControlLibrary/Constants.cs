namespace ControlLibrary
{
    public class Constants
    {
        /// <summary>
        /// Thrown by PageNavigator when it pages before NavigatorSource is set.
        /// </summary>
        public const string PAGE_NAV_NS_ERROR = "The page navigator has no navigator source.";
    }
}
