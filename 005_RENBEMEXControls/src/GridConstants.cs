/*
 * Holds one shared default column width of 100, public and writable by any caller.
 */
namespace RENBEMEX.Controls
{
    public class GridConstants
    {
        public static int COLUMN_DEFAULT_WIDTH = 100;
    }
}
