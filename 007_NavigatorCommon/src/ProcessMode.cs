namespace Navigator.Common
{
    /// <summary>
    /// The buttons whose running state Configuration.ChangeProcessMode follows.
    /// </summary>
    public enum Buttons
    {
        Download,
        Upload,
        Skip
    }

    /// <summary>
    /// Whether the process a button started is running or has ended.
    /// </summary>
    public enum Status
    {
        Started,
        Ended
    }
}
