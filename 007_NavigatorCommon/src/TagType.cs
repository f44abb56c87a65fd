namespace Navigator.Common
{
    /// <summary>
    /// The kind of a template tag. The names are the template's "Type" text (Helper.ReadTag).
    /// </summary>
    public enum TagType
    {
        Static,
        Content,
        ContentOptional,
        ValueBased,
        OptionalDependingOnOther,
        HeaderFooter
    }
}
