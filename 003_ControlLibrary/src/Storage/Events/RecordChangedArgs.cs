/*
 * Event data naming a changed record by an integer index and a name string.
 */
using System;

namespace Storage.Events
{
    internal class RecordChangedArgs : EventArgs
    {
        #region Fields
        private int _RowIndex;
        /// <summary>
        /// Declared as object, but only ever assigned through the string setter of Name, so the
        /// cast back to string in the getter holds, and null reads back as null.
        /// </summary>
        private object _Name;
        #endregion
        
        #region Public Properties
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
        public string Name
        {
            get
            {
                return (string)this._Name;
            }
            set
            {
                this._Name = value;
            }
        }
        #endregion
    }
}
