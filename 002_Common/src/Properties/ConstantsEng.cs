namespace Common.Properties
{
    /// <summary>
    /// English texts of the Common library.
    /// </summary>
    internal static class ConstantsEng
    {
        internal const string List_Item = " List Item(s)";
    }
}
