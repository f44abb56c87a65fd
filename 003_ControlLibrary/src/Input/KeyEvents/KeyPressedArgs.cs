/*
 * Event data pairing a key with an integer index; both properties store and return values
 * unchecked, so any Keys value or integer, negative included, passes through.
 */
using System;
using System.Windows.Forms;

namespace Input.KeyEvents
{
    internal class KeyPressedArgs : EventArgs
    {
        #region Fields
        private int _RowIndex;
        private Keys _Key;
        #endregion

        #region Public Properties
        /// <summary>
        /// Exposed as Index but backed by _RowIndex.
        /// </summary>
        public int Index
        {
            get
            {
                return this._RowIndex;
            }
            set
            {
                this._RowIndex = value;
            }
        }
        public Keys Key
        {
            get
            {
                return this._Key;
            }
            set
            {
                this._Key = value;
            }
        }
        #endregion
    }
}
