/*
 * Immutable event data for one inspection record: an identifying string, an INSPECTION kind, a
 * description and the local time the record was created. The values are set once in the
 * constructor and are only exposed through getters.
 */
using System;

namespace Common
{
    public class InspectEventArgs : EventArgs 
    {
        #region Fields
        private string uniqueness;
        /// <summary>
        /// The DISPLAY and empty-string defaults never survive, because the only constructor
        /// overwrites every field, so a null description passed in stays null.
        /// </summary>
        private INSPECTION inspection = INSPECTION.DISPLAY;
        private DateTime at;
        private string description = string.Empty;
        #endregion Fields
    
        #region Public Properties
        public string Uniqueness
        { get { return uniqueness; } }

        public INSPECTION Inspection
        { get { return inspection; } }

        public DateTime TimeStamp
        { get { return at; } }

        public string Description
        { get { return description; } }
        
        #endregion
     
        #region Public Methods
        public static InspectEventArgs New(string uniqueness, INSPECTION eInspection, string description)
        {
            return new InspectEventArgs(uniqueness, eInspection, description);
        }
        #endregion

        #region Default Constructor
        public InspectEventArgs(string uniqueness, INSPECTION eInspection, string description)
        {
            this.uniqueness = uniqueness;
            this.at = DateTime.Now;
            this.inspection = eInspection;
            this.description = description;
        }
        #endregion
    }
}
