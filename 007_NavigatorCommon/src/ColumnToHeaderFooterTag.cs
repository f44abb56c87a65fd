/*
 * Adds nothing to ColumnToStaticTag; the constructor only forwards the tag.
 */
namespace Navigator.Common
{
    public class ColumnToHeaderFooterTag : ColumnToStaticTag
    {
        public ColumnToHeaderFooterTag(Tag tag)
            : base(tag)
        {
        }
    }
}
