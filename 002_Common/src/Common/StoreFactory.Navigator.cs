namespace Common
{
    public partial class StoreFactory
    {
        /// <summary>
        /// Name of the store that holds Navigator's 598/54x CSV details.
        /// </summary>
        public const string CSV59854X = "CSV59854X";
    }
}
