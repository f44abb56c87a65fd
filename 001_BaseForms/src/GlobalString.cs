namespace BaseForms
{
    /// <summary>
    /// Status texts and questions of the interactive base form.
    /// </summary>
    public static class GlobalString
    {
        public const string RefreshingStatus = "Refreshing...";
        public const string SaveQuestion = "Save changes?";
        public const string SavingStatus = "Saving...";
    }
}
