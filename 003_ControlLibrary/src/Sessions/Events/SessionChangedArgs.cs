/*
 * Event data describing a session change at an integer index, with its state and owner; each
 * property is an unchecked read-write wrapper over its private field, so callers set whatever
 * values they choose.
 */
using System;

namespace Sessions.Events
{
    internal class SessionChangedArgs : EventArgs
    {		
        #region Fields
        private int _RowIndex;
        private SessionState _State;
        private SessionOwner _Owner;
        #endregion
        
        #region Public Properties
        /// <summary>
        /// Backed by _RowIndex; any integer, negative included, is accepted.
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
        public SessionState State
        {
            get
            {
                return this._State;
            }
            set
            {
                this._State = value;
            }
        }
        public SessionOwner Owner
        {
            get
            {
                return this._Owner;
            }
            set
            {
                this._Owner = value;
            }
        }
        #endregion
	}

}
