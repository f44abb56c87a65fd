using System;

namespace DataTypes
{
    /// <summary>
    /// This class is a helper for marking attributes with the hotkey of the button.
    /// </summary>
    public class ButtonHotKeyAttribute:System.Attribute 
   {   
        //holds the hotkey
        private string hotKey;

        /// <summary>
        /// Returns the hotkey 
        /// </summary>
        public virtual string HotKey
        {
            // Returns the text exactly as given to the constructor, which can be null. No format
            // is checked.
            get { return hotKey; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ButtonHotKeyAttribute (string hotKey)
        {                        
           this.hotKey = hotKey;
       }
   }
}
