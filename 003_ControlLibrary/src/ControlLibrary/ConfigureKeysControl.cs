/*
 * Lets the user view and change the keyboard shortcuts of a MenuStrip's menu items, keeping them
 * in an XML file. On Load the control reads the file; if the file does not exist, it first writes
 * the menu hierarchy to it and then reads it back. Reading builds the tree view and a dictionary
 * keyed by the node path, and stored shortcuts are then applied to the live menu items found by
 * Name. Apply and Clear change the dictionary entry, the in-memory XML attribute and the live menu
 * item together. Save writes the in-memory document back to disk.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using System.Linq;
using System.Text;
using System.Xml.XPath;
using System.Xml;


namespace ControlLibrary
{
    public class ConfigureKeysControl : UserControl
    {
        /// <summary>
        /// The same key names that PopulateMenuItems adds to the key combo box, joined into one
        /// string.
        /// </summary>
        public const System.String SPECIAL_CHARACTERS_STRING = "ABCDEFGHIJKLMNOPQRSTUVWXYZF1F2F3F4F5F6F7F8F9F10";

        #region CLASS FIELDS DEFINITIONS

        /// <summary>
        /// Navigator over _XmlDocument. Assign and Remove move it to the root before selecting a
        /// node by absolute path, so its previous position doesn't matter.
        /// </summary>
        private XPathNavigator _xpathNavigator;

        /// <summary>
        /// In-memory copy of the shortcut file. Edits made by Assign and Remove reach disk only
        /// when Save is called.
        /// </summary>
        private XmlDocument _XmlDocument;

        /// <summary>
        /// Keyed by "shortcut\" plus the backslash-joined element names, e.g. "shortcut\File\Open".
        /// A selected tree node's FullPath prefixed with "shortcut\" produces the same key.
        /// </summary>
        private IDictionary<string, ShortCutKeyConfiguration> _menuItemKeyList = 
            new Dictionary<string, ShortCutKeyConfiguration>();

        private string _fileName;

        private MenuStrip _strip;

        private ShortCutKeyConfiguration _selectedNodeConfiguration;

        private bool _fileLoaded;

        /// <summary>
        /// Used only while _WriteMenuItems generates a new file, and closed when it finishes.
        /// </summary>
        private XmlTextWriter _stripWriter;

        private ArrayList _addedMenuStripItems = new ArrayList();
        
        private ArrayList _isMDIChildActiveArray = new ArrayList();

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button _btnRemove;

        private System.Windows.Forms.ComboBox _cmbLinkedMenuStripItems;

        private System.Windows.Forms.Label _lblKey;

        private System.Windows.Forms.CheckBox _chkControl;

        private System.Windows.Forms.Button _btnAssign;

        private System.Windows.Forms.Label _lblKeyCombination;

        private System.Windows.Forms.Panel _pnlKeySelection;

        private System.Windows.Forms.ComboBox _cmbShortcut;

        private System.Windows.Forms.Label _lblShortcut;

        private System.Windows.Forms.Label _lblMenu;

        private System.Windows.Forms.TreeView _tvConfigureKeysTreeView;

        private System.Windows.Forms.CheckBox _chkShift;

        #endregion

        #region LOCAL PROPERTIES
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        /// <summary>
        /// Set-only. It takes effect only if set before Load; otherwise Load takes the MDI parent's
        /// main menu strip.
        /// </summary>
        public MenuStrip TargetMenuStrip
        {
            set { _strip = value; }
        }
        #endregion
        
        #region LOCAL API DEFINITIONS
        /// <summary>
        /// Uses "ShortcutKeys.xml" and no strip, so Load must find the strip through the parent
        /// form's MDI parent.
        /// </summary>
        public ConfigureKeysControl()
        {
            InitializeComponent();

			_fileName = "ShortcutKeys.xml";
        }

        public ConfigureKeysControl(string fileName,
            MenuStrip strip)
        {
			this.InitializeComponent();
			
			_fileName = fileName;
			
			_strip = strip;
        }

        #region ConfigureKeyboardControl eventhandlers
        /// <summary>
        /// Applies the shortcut text to the selected node. Text that KeysConverter can't parse, or
        /// a combination ToolStripManager rejects (such as a plain letter with no modifier),
        /// returns before anything is changed.
        /// </summary>
        private void _btnAssign_Click(object sender, EventArgs e)
        {
            TreeNode _TreeNode = (TreeNode)_tvConfigureKeysTreeView.SelectedNode;
            
            if (_TreeNode == null)
            {
                return;
            }
            
            string key = string.Empty;
            
            ShortCutKeyConfiguration item;
            
            XPathNavigator nav;

			// TreeView's default path separator is a backslash, so this matches the identifiers
			// built in TraverseMenuStripItems.
			key = "shortcut\\" + _TreeNode.FullPath;
			
			if (_menuItemKeyList.ContainsKey(key))
			{
				item = _menuItemKeyList[key];
				
				if (item == null)
				{
					return;
				}
				
				Keys newShortcut = Keys.None;
				
				// Blank text leaves newShortcut as Keys.None. The dictionary entry and the XML
				// attribute are still cleared below, but the live menu item is left unchanged.
				if (_cmbShortcut.Text.Trim() != string.Empty)
				{
					try
					{
						newShortcut = (Keys)new KeysConverter().ConvertFromString(_cmbShortcut.Text);
					}
					catch (Exception)
					{
						return;
					}
					
					if (newShortcut != Keys.None && !ToolStripManager.IsValidShortcut(newShortcut))
					{
						return;
					}
				}
				
				// Turns "shortcut\File\Open" into the XPath "shortcut/File/Open", which selects
				// the matching element from the document root.
				key = key.Replace("\\", "/");
				
				_xpathNavigator.MoveToRoot();
				
				_xpathNavigator.Compile(key);
				
				item.AssignedShortcut = _cmbShortcut.Text.Trim();
				
				nav = _xpathNavigator.SelectSingleNode(key);
				
				// Moves onto the shortcutkey attribute so that SetValue replaces its value rather
				// than the element's content.
				nav.MoveToAttribute("shortcutkey", string.Empty);
				
				nav.SetValue(_cmbShortcut.Text);
				
				ToolStripMenuItem tmp = GetMenuItemNode(item.MenuItem.ToString());
				
				if (tmp == null)
				{
					return;
				}
				
				// Top-level items of the strip have no OwnerItem, so only items inside a drop-down
				// get a live shortcut.
				if (tmp.OwnerItem != null && _cmbShortcut.Text.Trim() != string.Empty)
				{
					tmp.ShortcutKeys = newShortcut;
				}
			}
        }

        /// <summary>
        /// Searches by the item's Name, not its Text, because the "name" attribute stores Name.
        /// Separators and other non-menu items are skipped.
        /// </summary>
        private ToolStripMenuItem GetMenuItemNode(string item)
        {
			// Depth-first search that returns the first item in menu order whose Name matches.
			foreach (ToolStripItem i in _strip.Items.OfType<ToolStripMenuItem>())
			{
				ToolStripMenuItem t = (ToolStripMenuItem)i;

                if (t.Name == item)
				{
					return t;
				}

                if (t.HasDropDownItems)
				{
					ToolStripMenuItem tp = Recurse(t, item);

                    if (tp != null)
					{
						return tp;
					}
				}
			}


			return null;

        }

        /// <summary>
        /// Searches the drop-down items below root depth-first, so a match in an earlier branch
        /// wins over one in a later branch.
        /// </summary>
        private ToolStripMenuItem Recurse(ToolStripMenuItem root, string text)
        {
            foreach (ToolStripMenuItem item in root.DropDownItems.OfType<ToolStripMenuItem>())
			{
                if (item.Name == text)
				{
					return item;
				}

                if (item.HasDropDownItems)
				{
					ToolStripMenuItem _subitem = Recurse(item, text);
					if (_subitem != null)
					{
						return _subitem;
					}
				}
			}

			return null;
        }

        public void ConfigureKeysControl_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, where there is no parent form or file to work with.
            if (!this.DesignMode)
            {
                if (this._strip == null)
                {
                    // Requires the parent to be a Form whose MdiParent is set; otherwise the casts
                    // or member access throw.
                    this._strip = (MenuStrip)((Form)this.Parent).MdiParent.MainMenuStrip;
                }

                if (this._fileName.Trim() == string.Empty)
                {
                    this._fileName = "MenuStripShortCut.xml";
                }

                _selectedNodeConfiguration = new ShortCutKeyConfiguration();
                
                // Order matters. Reading fills the tree and dictionary. If no file existed, one is
                // generated from the strip and read again. Only then can _SetKeySet apply the
                // stored shortcuts to the menu.
                this.ReadShortCutKeyFile(this._fileName);
                
                // _fileLoaded stays false only when the file was missing, so the dictionary is
                // still empty and the second read can't add duplicate keys.
                if (!this._fileLoaded)
                {
                    this._WriteMenuItems(this._fileName);

                    this.ReadShortCutKeyFile(this._fileName);
                }

                this._SetKeySet();
                
                this.PopulatecmbLinkedMenuStripItems(this._cmbLinkedMenuStripItems);
            }
        }
        #endregion

        /// <summary>
        /// Removes only the first '&amp;' and then every space, e.g. "&amp;Save As" becomes
        /// "SaveAs", which is then used as an XML element name.
        /// </summary>
        private string RemoveMnemonic(string item)
        {
			string str = string.Empty;

			string _tp = string.Empty;

			int iIndexOfMnemonic = 0;

            iIndexOfMnemonic = item.IndexOf('&');
			_tp = item;
			if (iIndexOfMnemonic >= 0)
			{
                _tp = item.Remove(iIndexOfMnemonic, 1);
			}
			for(int i=0;i<_tp.Length;i++)
			{
				if (_tp[i] != ' ')
				{
					str=str+_tp[i].ToString();
				}
			}
			return str;
        }

        /// <summary>
        /// Writes a root "shortcut" element and, below it, one nested element per
        /// ToolStripMenuItem, mirroring the menu hierarchy. Separators and other non-menu items are
        /// skipped by OfType.
        /// </summary>
        private void _WriteMenuItems(string fileName)
        {
            if (!File.Exists(fileName))
            {
                //:- Creating MenuName Identified File if it does not exists
                
                this._stripWriter = new XmlTextWriter(File.Create(fileName), Encoding.ASCII);
			}
            
            this._stripWriter.Formatting = Formatting.Indented;
            
            // Each element's attributes must be written immediately after its start element and
            // before any child element, which is why _WriteItemProperties runs before the children
            // are written.
            this._stripWriter.WriteStartElement("shortcut");
			
			IEnumerator en = this._strip.Items.OfType<ToolStripMenuItem>().GetEnumerator();
			
			while (en.MoveNext())
			{
				ToolStripMenuItem item = (ToolStripMenuItem)en.Current;

				this._stripWriter.WriteStartElement(this.RemoveMnemonic(item.Text), "");
				
				this._WriteItemProperties(this._stripWriter, item);
				
				if (item.HasDropDownItems)
				{
					IEnumerator itemEnumerator = item.DropDownItems.OfType<ToolStripMenuItem>().GetEnumerator();

					while (itemEnumerator.MoveNext())
					{
						ToolStripMenuItem child = (ToolStripMenuItem)itemEnumerator.Current;
						this._RecurseChildMenuItems(child);
					}
				}
				
                
                this._stripWriter.WriteEndElement();
			}
			this._stripWriter.WriteEndElement();
			this._stripWriter.Flush();
			// Closing the writer also releases the file created above, so ReadShortCutKeyFile can
			// open it right afterwards.
			this._stripWriter.Close();
            
        }

        /// <summary>
        /// Writes to the shared _stripWriter. The stored shortcut text comes from _MyNewMethod, so
        /// an item without a shortcut gets "None".
        /// </summary>
        private void _WriteItemProperties(XmlWriter writer, ToolStripMenuItem item)
        {
            this._stripWriter.WriteStartAttribute("shortcutkey");

		    this._stripWriter.WriteValue(_MyNewMethod(item.ShortcutKeys));

		    this._stripWriter.WriteEndAttribute();

            this._stripWriter.WriteStartAttribute("name");
            
            this._stripWriter.WriteValue(item.Name);
            
            this._stripWriter.WriteEndAttribute();
        }

		/// <summary>
		/// Writes one element for the item and then recurses into its menu-item children before
		/// closing it, so the XML nesting matches the menu nesting.
		/// </summary>
		private void _RecurseChildMenuItems(ToolStripMenuItem item)
        {
            this._stripWriter.WriteStartElement(this.RemoveMnemonic(item.Text), "");
            
            this._WriteItemProperties(this._stripWriter, item);
            
            IEnumerator en = item.DropDownItems.OfType<ToolStripMenuItem>().GetEnumerator();
            
            while (en.MoveNext())
            {
                this._RecurseChildMenuItems((ToolStripMenuItem)en.Current);
            }
            
            this._stripWriter.WriteEndElement();
        }

        /// <summary>
        /// Applies every non-blank stored shortcut to the menu item whose Name matches. A stored
        /// "None" converts to Keys.None, and text KeysConverter can't parse throws out of Load.
        /// </summary>
        private void _SetKeySet()
        {
            KeysConverter kc = new KeysConverter();
            ShortCutKeyConfiguration _KeyConfigured;
            ToolStripMenuItem _ConfiguredMenuItem;

            IEnumerator<ShortCutKeyConfiguration> ienum = this._menuItemKeyList.Values.GetEnumerator();
            
            while (ienum.MoveNext())
            {
                _KeyConfigured = ienum.Current;
                
                _ConfiguredMenuItem = this.GetMenuItemNode(_KeyConfigured.MenuItem.ToString());
                
                if (_ConfiguredMenuItem != null)
                {
                    if (_KeyConfigured.AssignedShortcut.Trim() != string.Empty)
                    {
                        _ConfiguredMenuItem.ShortcutKeys = (Keys)kc.ConvertFromString(_KeyConfigured.AssignedShortcut);
                    }
                }
            }
        }

        /// <summary>
        ///  Reads the configured shortcut keys of the menu items from the given file.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public IDictionary<string, ShortCutKeyConfiguration> ReadShortCutKeyFile(string fileName)
        {
            XPathNodeIterator rootNodeIterator;
            XPathNavigator rootNodeNavigator;
            
            if (File.Exists(fileName))
            {
                _XmlDocument = new XmlDocument();

                // With no resolver, external resources referenced by the file are not fetched.
                this._XmlDocument.XmlResolver = null;
                
                this._XmlDocument.Load(fileName);
                
                if (this._XmlDocument == null)
                {
                    return null;
                }

                this._xpathNavigator = this._XmlDocument.CreateNavigator();
                
                // Only children of a top-level "shortcut" element are read. A file with a
                // different root yields an empty tree but still counts as loaded.
                if (this._xpathNavigator.MoveToChild("shortcut", ""))
                {
                    if(this._xpathNavigator.HasChildren)
                    {
                        rootNodeIterator = this._xpathNavigator.SelectChildren(XPathNodeType.Element);
                        
                        while(rootNodeIterator.MoveNext())
                        {
                            rootNodeNavigator = rootNodeIterator.Current;
                            
                            this.TraverseMenuStripItems(rootNodeNavigator,
                                                        null,
                                                        "shortcut");
                        }
                    }
                }
                
                this._fileLoaded = true;
                
                return this._menuItemKeyList;
            }
                
			return new Dictionary<string,ShortCutKeyConfiguration>();
        }

        /// <summary>
        /// Adds one tree node and one dictionary entry for this element, then recurses into its
        /// children with the extended identifier. For example,
        /// &lt;File&gt;&lt;Open/&gt;&lt;/File&gt; gives "shortcut\File" and "shortcut\File\Open".
        /// </summary>
        private void TraverseMenuStripItems(
            XPathNavigator _itemNav, 
            TreeNode _itemNode,
            string _keyCode)
        {
            TreeNode item;

            ShortCutKeyConfiguration nm;

            item = new TreeNode(_itemNav.Name);

            item.Text = _itemNav.Name;

            nm = new ShortCutKeyConfiguration();

            nm.ShortCutIdentitifier = _keyCode + "\\" + _itemNav.Name;

            if (_itemNav.HasAttributes)
            {
                nm.AssignedShortcut = _itemNav.GetAttribute("shortcutkey", String.Empty);

                nm.MenuItem = _itemNav.GetAttribute("name", String.Empty);
            }

            // A null parent node means a top-level menu, which becomes a root node of the tree
            // view.
            if (_itemNode != null)
            {
                _itemNode.Nodes.Add(item);
            }
            else
            {
                this._tvConfigureKeysTreeView.Nodes.Add(item);
            }

            // Two sibling elements with the same name produce the same identifier, and Add throws.
            this._menuItemKeyList.Add(nm.ShortCutIdentitifier, nm);

            if (_itemNav.HasChildren)
            {
                XPathNodeIterator node1Iter = _itemNav.SelectChildren(XPathNodeType.Element);
                
                while (node1Iter.MoveNext())
                {
                    XPathNavigator node1Nav = node1Iter.Current;
                    
                    this.TraverseMenuStripItems(node1Nav, item, nm.ShortCutIdentitifier);
                }
            }
        }

        /// <summary>
        /// Converts a key combination to KeysConverter text, e.g. Control|S gives "Ctrl+S".
        /// Keys.None is written explicitly as "None".
        /// </summary>
        private string _MyNewMethod(Keys item)
        {
            System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();
		    
            string _Key;
		    
            if (item == Keys.None)
		    {
    			return "None";
		    }
           
		    _Key = (string)kc.ConvertToString(item);

			return _Key;
        }

        /// <summary>
        /// Fills the editor from the stored shortcut. For example, "Ctrl+Shift+F5" splits on '+'
        /// into Ctrl, Shift and F5, checks both boxes and selects F5. A last part that is not in
        /// the combo box, such as "None", gives -1 and keeps the previous selection.
        /// </summary>
        private void _TvConfigureKeysTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode treeView;
            ShortCutKeyConfiguration selectedConfiguration;
            string[] splitCollection;
            string trimmedKeyItem = string.Empty;
            string _KeyConfigureIdentifier;
            int selectedIndex;

            treeView = (TreeNode)this._tvConfigureKeysTreeView.SelectedNode;

            _KeyConfigureIdentifier = "shortcut\\" + treeView.FullPath;

            if (this._menuItemKeyList.ContainsKey(_KeyConfigureIdentifier))
            {
                // Both boxes are cleared first so that modifiers from the previously selected node
                // don't carry over.
                this._chkControl.Checked = false;

                this._chkShift.Checked = false;

                selectedConfiguration = this._menuItemKeyList[_KeyConfigureIdentifier];

                this._cmbShortcut.Text = selectedConfiguration.AssignedShortcut.ToString().Replace(',', '|');

                char[] Additions = new char[] { '+' };
                splitCollection = this._cmbShortcut.Text.Split(Additions);

                foreach (string _tr in splitCollection)
                {
                    if (_tr.ToUpper() == "CTRL")
                    {
                        this._chkControl.Checked = true;
                    }
                    else if (_tr.ToUpper() == "SHIFT")
                    {
                        this._chkShift.Checked = true;
                    }
                }

                trimmedKeyItem = splitCollection[splitCollection.Length - 1];
                
                selectedIndex = this._cmbLinkedMenuStripItems.FindStringExact(trimmedKeyItem);
                
                if (selectedIndex >= 0)
                {
                    this._cmbLinkedMenuStripItems.SelectedIndex = selectedIndex;
                }
            }
        }

        private void ResetKeySelection()
        {
            this._chkControl.Checked = false;
            this._chkShift.Checked = false;
            if (this._cmbLinkedMenuStripItems.Items.Count > 0)
            {
                this._cmbLinkedMenuStripItems.SelectedIndex = 0;
            }
        }

        private void _cmbLinkedMenuStripItems_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Combines the checked modifiers with the selected key. For example, Ctrl checked with
        /// "F2" selected gives Control|F2.
        /// </summary>
        private Keys GetSelectedKeys()
        {
            System.Windows.Forms.Keys key = System.Windows.Forms.Keys.None;

            System.Windows.Forms.KeysConverter kc;

            if (this._chkControl.Checked)
            {
                key = System.Windows.Forms.Keys.Control | key;
            }

            if (this._chkShift.Checked)
            {
                key = key | System.Windows.Forms.Keys.Shift;
            }

            kc = new System.Windows.Forms.KeysConverter();

            if(this._cmbLinkedMenuStripItems.SelectedItem != null 
                && this._cmbLinkedMenuStripItems.SelectedItem.ToString() != string.Empty) 
            {
                key |= (Keys)kc.ConvertFromString(this._cmbLinkedMenuStripItems.SelectedItem.ToString());
            }

            return key;
        }

        /// <summary>
        /// Clears the selected node's shortcut in the dictionary and the XML. A blank attribute is
        /// skipped by _SetKeySet on the next load, so the menu item then keeps its default
        /// shortcut.
        /// </summary>
        private void _btnRemove_Click(object sender, EventArgs e)
        {
            TreeNode _TreeNode = (TreeNode)this._tvConfigureKeysTreeView.SelectedNode;
            
            if (_TreeNode == null)
            {
                return;
            }
            
            string key = string.Empty;
            
            ShortCutKeyConfiguration ConfigurationItem;
            
            XPathNavigator nav;

			key = "shortcut\\" + _TreeNode.FullPath;

            if (this._menuItemKeyList.ContainsKey(key))
            {
                ConfigurationItem = this._menuItemKeyList[key];

                if (ConfigurationItem == null)
                    return;

                key = key.Replace("\\", "/");
                
                this._xpathNavigator.MoveToRoot();

                this._xpathNavigator.Compile(key);
                
                ConfigurationItem.AssignedShortcut = string.Empty;
                
                nav = this._xpathNavigator.SelectSingleNode(key);
                
                nav.MoveToAttribute("shortcutkey", string.Empty);
                
                nav.SetValue(string.Empty);
                
                ToolStripMenuItem tmp = this.GetMenuItemNode(ConfigurationItem.MenuItem.ToString());

                if (tmp == null)
                    return;

                // As in Assign, only items inside a drop-down have their live shortcut changed.
                if (tmp.OwnerItem != null)
                {
                    tmp.ShortcutKeys = System.Windows.Forms.Keys.None;
                }

                this._cmbShortcut.Text = string.Empty;
            }
        }

        /// <summary>
        /// Appends 36 key names, A–Z and F1–F10, each time it runs. The combo box is Sorted, so
        /// they are displayed in string order, with F10 right after F1.
        /// </summary>
        private void PopulateMenuItems()
        {
            this._addedMenuStripItems.Add("A");
            this._addedMenuStripItems.Add("B"); 
            this._addedMenuStripItems.Add("C"); 
            this._addedMenuStripItems.Add("D"); 
            this._addedMenuStripItems.Add("E");
            this._addedMenuStripItems.Add("F");
            this._addedMenuStripItems.Add("G");
            this._addedMenuStripItems.Add("H");
            this._addedMenuStripItems.Add("I");
            this._addedMenuStripItems.Add("J"); 
            this._addedMenuStripItems.Add("K"); 
            this._addedMenuStripItems.Add("L"); 
            this._addedMenuStripItems.Add("M");
            this._addedMenuStripItems.Add("N");
            this._addedMenuStripItems.Add("O");
            this._addedMenuStripItems.Add("P");
            this._addedMenuStripItems.Add("Q");
            this._addedMenuStripItems.Add("R"); 
            this._addedMenuStripItems.Add("S"); 
            this._addedMenuStripItems.Add("T"); 
            this._addedMenuStripItems.Add("U");
            this._addedMenuStripItems.Add("V");
            this._addedMenuStripItems.Add("W");
            this._addedMenuStripItems.Add("X"); 
            this._addedMenuStripItems.Add("Y");
            this._addedMenuStripItems.Add("Z");
            this._addedMenuStripItems.Add("F1"); 
            this._addedMenuStripItems.Add("F2");
            this._addedMenuStripItems.Add("F3"); 
            this._addedMenuStripItems.Add("F4");
            this._addedMenuStripItems.Add("F5");
            this._addedMenuStripItems.Add("F6");
            this._addedMenuStripItems.Add("F7");
            this._addedMenuStripItems.Add("F8");
            this._addedMenuStripItems.Add("F9");
            this._addedMenuStripItems.Add("F10");
        }

        private void PopulatecmbLinkedMenuStripItems(ComboBox comboBox)
        {
            this.PopulateMenuItems();

            IEnumerator en = this._addedMenuStripItems.GetEnumerator();

            while (en.MoveNext())
            {
                this._cmbLinkedMenuStripItems.Items.Add(en.Current);
            }

            // Leaves no key selected until a tree node is chosen.
            this._cmbLinkedMenuStripItems.SelectedIndex = -1;
        }

        /// <summary>
        /// Runs when focus leaves the key panel and writes the composed combination into the
        /// shortcut box, e.g. Shift and "K" give "Shift+K". Apply then reads that text.
        /// </summary>
        private void _pnlKeySelection_Leave(object sender, EventArgs e)
        {
            KeysConverter kc = new System.Windows.Forms.KeysConverter();

            Keys selectedKey = Keys.None;

            if (this._chkControl.Checked)
            {
                selectedKey = selectedKey | Keys.Control;
            }

            if (this._chkShift.Checked)
            {
                selectedKey |= Keys.Shift;
            }

            if (this._cmbLinkedMenuStripItems.SelectedItem != null)
            {
                selectedKey = selectedKey | (Keys)kc.ConvertFromString(this._cmbLinkedMenuStripItems.SelectedItem.ToString());
            }

            this._cmbShortcut.Text = kc.ConvertToString(selectedKey);
        }

        private void SaveClicked(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Does nothing before any file has been loaded.
        /// </summary>
        public void Save()
        {
            if (this._XmlDocument != null)
            {
                this._XmlDocument.Save(this._fileName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the events this control relies on: Load, tree selection, leaving the key panel,
        /// Apply and Clear. The key list is a DropDownList, so only listed keys can be chosen
        /// there.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnRemove = new System.Windows.Forms.Button();
            this._cmbLinkedMenuStripItems = new System.Windows.Forms.ComboBox();
            this._lblKey = new System.Windows.Forms.Label();
            this._chkControl = new System.Windows.Forms.CheckBox();
            this._btnAssign = new System.Windows.Forms.Button();
            this._lblKeyCombination = new System.Windows.Forms.Label();
            this._pnlKeySelection = new System.Windows.Forms.Panel();
            this._chkShift = new System.Windows.Forms.CheckBox();
            this._cmbShortcut = new System.Windows.Forms.ComboBox();
            this._lblShortcut = new System.Windows.Forms.Label();
            this._lblMenu = new System.Windows.Forms.Label();
            this._tvConfigureKeysTreeView = new System.Windows.Forms.TreeView();
            this._pnlKeySelection.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnRemove
            // 
            this._btnRemove.AutoEllipsis = true;
            this._btnRemove.Location = new System.Drawing.Point(222, 169);
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(78, 25);
            this._btnRemove.TabIndex = 6;
            this._btnRemove.Text = "Clear";
            this._btnRemove.UseCompatibleTextRendering = true;
            this._btnRemove.UseVisualStyleBackColor = true;
            this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
            // 
            // _cmbLinkedMenuStripItems
            // 
            this._cmbLinkedMenuStripItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cmbLinkedMenuStripItems.FormattingEnabled = true;
            this._cmbLinkedMenuStripItems.Location = new System.Drawing.Point(4, 59);
            this._cmbLinkedMenuStripItems.Name = "_cmbLinkedMenuStripItems";
            this._cmbLinkedMenuStripItems.Size = new System.Drawing.Size(119, 21);
            this._cmbLinkedMenuStripItems.Sorted = true;
            this._cmbLinkedMenuStripItems.TabIndex = 5;
            this._cmbLinkedMenuStripItems.SelectedIndexChanged += new System.EventHandler(this._cmbLinkedMenuStripItems_SelectedIndexChanged);
            // 
            // _lblKey
            // 
            this._lblKey.AutoEllipsis = true;
            this._lblKey.AutoSize = true;
            this._lblKey.Location = new System.Drawing.Point(4, 35);
            this._lblKey.Name = "_lblKey";
            this._lblKey.Size = new System.Drawing.Size(27, 17);
            this._lblKey.TabIndex = 4;
            this._lblKey.Text = "Key";
            this._lblKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblKey.UseCompatibleTextRendering = true;
            // 
            // _chkControl
            // 
            this._chkControl.AutoSize = true;
            this._chkControl.Location = new System.Drawing.Point(4, 13);
            this._chkControl.Name = "_chkControl";
            this._chkControl.Size = new System.Drawing.Size(41, 18);
            this._chkControl.TabIndex = 0;
            this._chkControl.Text = "Ctrl";
            this._chkControl.UseCompatibleTextRendering = true;
            this._chkControl.UseVisualStyleBackColor = true;
            // 
            // _btnAssign
            // 
            this._btnAssign.AutoEllipsis = true;
            this._btnAssign.Location = new System.Drawing.Point(148, 169);
            this._btnAssign.Name = "_btnAssign";
            this._btnAssign.Size = new System.Drawing.Size(68, 25);
            this._btnAssign.TabIndex = 28;
            this._btnAssign.Text = "Apply";
            this._btnAssign.UseCompatibleTextRendering = true;
            this._btnAssign.UseVisualStyleBackColor = true;
            this._btnAssign.Click += new System.EventHandler(this._btnAssign_Click);
            // 
            // _lblKeyCombination
            // 
            this._lblKeyCombination.AutoEllipsis = true;
            this._lblKeyCombination.AutoSize = true;
            this._lblKeyCombination.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblKeyCombination.Location = new System.Drawing.Point(145, 49);
            this._lblKeyCombination.Name = "_lblKeyCombination";
            this._lblKeyCombination.Size = new System.Drawing.Size(102, 17);
            this._lblKeyCombination.TabIndex = 24;
            this._lblKeyCombination.Text = "Key combination";
            this._lblKeyCombination.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblKeyCombination.UseCompatibleTextRendering = true;
            // 
            // _pnlKeySelection
            // 
            this._pnlKeySelection.BackColor = System.Drawing.Color.White;
            this._pnlKeySelection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._pnlKeySelection.Controls.Add(this._cmbLinkedMenuStripItems);
            this._pnlKeySelection.Controls.Add(this._lblKey);
            this._pnlKeySelection.Controls.Add(this._chkShift);
            this._pnlKeySelection.Controls.Add(this._chkControl);
            this._pnlKeySelection.Location = new System.Drawing.Point(148, 69);
            this._pnlKeySelection.Name = "_pnlKeySelection";
            this._pnlKeySelection.Size = new System.Drawing.Size(155, 94);
            this._pnlKeySelection.TabIndex = 25;
            this._pnlKeySelection.Leave += new System.EventHandler(this._pnlKeySelection_Leave);
            // 
            // _chkShift
            // 
            this._chkShift.AutoSize = true;
            this._chkShift.Location = new System.Drawing.Point(49, 13);
            this._chkShift.Name = "_chkShift";
            this._chkShift.Size = new System.Drawing.Size(46, 18);
            this._chkShift.TabIndex = 2;
            this._chkShift.Text = "Shift";
            this._chkShift.UseCompatibleTextRendering = true;
            this._chkShift.UseVisualStyleBackColor = true;
            // 
            // _cmbShortcut
            // 
            this._cmbShortcut.FormattingEnabled = true;
            this._cmbShortcut.Location = new System.Drawing.Point(145, 24);
            this._cmbShortcut.Name = "_cmbShortcut";
            this._cmbShortcut.Size = new System.Drawing.Size(158, 21);
            this._cmbShortcut.TabIndex = 23;
            // 
            // _lblShortcut
            // 
            this._lblShortcut.AutoEllipsis = true;
            this._lblShortcut.AutoSize = true;
            this._lblShortcut.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblShortcut.Location = new System.Drawing.Point(143, 3);
            this._lblShortcut.Name = "_lblShortcut";
            this._lblShortcut.Size = new System.Drawing.Size(123, 17);
            this._lblShortcut.TabIndex = 22;
            this._lblShortcut.Text = "Current shortcut";
            this._lblShortcut.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblShortcut.UseCompatibleTextRendering = true;
            // 
            // _lblMenu
            // 
            this._lblMenu.AutoEllipsis = true;
            this._lblMenu.AutoSize = true;
            this._lblMenu.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblMenu.Location = new System.Drawing.Point(15, -22);
            this._lblMenu.Name = "_lblMenu";
            this._lblMenu.Size = new System.Drawing.Size(46, 17);
            this._lblMenu.TabIndex = 21;
            this._lblMenu.Text = "Menu";
            this._lblMenu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._lblMenu.UseCompatibleTextRendering = true;
            // 
            // _tvConfigureKeysTreeView
            // 
            this._tvConfigureKeysTreeView.HideSelection = false;
            this._tvConfigureKeysTreeView.Location = new System.Drawing.Point(15, 6);
            this._tvConfigureKeysTreeView.Name = "_tvConfigureKeysTreeView";
            this._tvConfigureKeysTreeView.Size = new System.Drawing.Size(127, 272);
            this._tvConfigureKeysTreeView.TabIndex = 20;
            this._tvConfigureKeysTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this._TvConfigureKeysTreeView_AfterSelect);
            // 
            // ConfigureKeysControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._btnRemove);
            this.Controls.Add(this._btnAssign);
            this.Controls.Add(this._lblKeyCombination);
            this.Controls.Add(this._pnlKeySelection);
            this.Controls.Add(this._cmbShortcut);
            this.Controls.Add(this._lblShortcut);
            this.Controls.Add(this._lblMenu);
            this.Controls.Add(this._tvConfigureKeysTreeView);
            this.Name = "ConfigureKeysControl";
            this.Size = new System.Drawing.Size(317, 288);
            this.Load += new System.EventHandler(this.ConfigureKeysControl_Load);
            this._pnlKeySelection.ResumeLayout(false);
            this._pnlKeySelection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
#pragma warning restore
