namespace Common
{
    /// <summary>
    /// Marks a value type that serves as a unique key.
    /// </summary>
    public interface IUniqueKey
    {
    }
}
