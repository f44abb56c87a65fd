/*
 * A serializable record of four strings that pair a menu item and its parent with an assigned
 * shortcut and an identifier, each exposed as a read-write property over a private field.
 */
using System;
using System.Xml.Serialization;

namespace ControlLibrary
{
    [Serializable()]
    public class ShortCutKeyConfiguration
    {
        string mMenuItem;
        string mAssignedShortcut;
        string mParent;
        string mShortCutIdentitifier;

        public string MenuItem { get { return mMenuItem; } set { mMenuItem = value; } }
        public string ShortCutIdentitifier { get { return mShortCutIdentitifier; } set { mShortCutIdentitifier = value; } }
        public string AssignedShortcut { get { return mAssignedShortcut; } set { mAssignedShortcut = value; } }
        public string Parent { get { return mParent; } set { mParent = value; } }

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances before it
        /// fills the properties.
        /// </summary>
        public ShortCutKeyConfiguration()
        {
        }

        public ShortCutKeyConfiguration(string Action, string ShortcutKey, string Item, string Parent)
        {
            // Sets the properties, not the fields directly.
            this.Parent = Parent;
            
            {
                MenuItem = Item;
            }
            {
                AssignedShortcut = ShortcutKey;
            }
        }
    }
}
