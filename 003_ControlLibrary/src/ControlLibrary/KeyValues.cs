namespace ControlLibrary
{
    public class KeyValues
    {
        /// <summary>
        /// The default entry RENBEMEXComboBox shows first.
        /// </summary>
        public const string Key__Select = "--Select--";
    }
}
