using System.Resources;

/// <summary>
/// The part's resource table (Resources.resx), read by DATATYPECONSTANTS for the system base date.
/// </summary>
internal static class Resources
{
    internal static readonly ResourceManager ResourceManager = new ResourceManager("DataTypes.Resources", typeof(Resources).Assembly);
}
