/*
 * Defines a callback taking a row, column and value, returning an ArrayList.
 */
namespace RENBEMEX.Controls {
    using System.Collections;
    using System.Windows.Forms;
    
    
    public delegate System.Collections.ArrayList delegateGetActions(int row, int col, object colValue);
}
