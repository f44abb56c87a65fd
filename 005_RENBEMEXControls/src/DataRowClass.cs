/*
 * Declares an empty public class with no fields, properties or methods.
 */
namespace RENBEMEX.Controls
{
    public class DataRowClass
    {
    }
}
