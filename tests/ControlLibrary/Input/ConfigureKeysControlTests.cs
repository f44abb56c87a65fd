/*
 * Tests for ConfigureKeysControl, which is given a file path and a MenuStrip. It lists the menus
 * in a tree, loads the selected item's shortcut into its combo boxes and check boxes, and writes
 * shortcuts back to the menu items through Assign and Remove. Save writes them to an XML file, and
 * a new control built on the same file applies the stored keys to a fresh strip. The inner
 * controls are reached by name through Find.
 */
using System.IO;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class ConfigureKeysControlTests
    {
        /// <summary>&amp;File: &amp;Open, a separator, E&amp;xit; &amp;Edit: Copy.</summary>
        private static MenuStrip Menus()
        {
            // A separator sits between Open and Exit, and Exit starts with Alt+F4, so a saved
            // empty key can be told apart from the item's own key.
            MenuStrip strip = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File") { Name = "fileMenu" };
            file.DropDownItems.Add(new ToolStripMenuItem("&Open") { Name = "openItem" });
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit") { Name = "exitItem", ShortcutKeys = Keys.Alt | Keys.F4 });
            ToolStripMenuItem edit = new ToolStripMenuItem("&Edit") { Name = "editMenu" };
            edit.DropDownItems.Add(new ToolStripMenuItem("Copy") { Name = "copyItem" });
            strip.Items.Add(file);
            strip.Items.Add(edit);
            return strip;
        }

        /// <summary>
        /// Searches nested controls; with no match the empty result makes the [0] index throw.
        /// </summary>
        private static T Find<T>(Control c, string name) where T : Control
        {
            return (T)c.Controls.Find(name, true)[0];
        }

        private static ToolStripMenuItem Item(MenuStrip strip, string name)
        {
            // Only looks one level below the top menus and returns null when no item has the name.
            foreach (ToolStripMenuItem top in strip.Items)
                foreach (ToolStripItem i in top.DropDownItems)
                    if (i.Name == name) return (ToolStripMenuItem)i;
            return null;
        }

        [Fact]
        public void AppliedKeysSetTheMenuItemAndASavedFileAppliesThemOnTheNextLoad()
        {
            // A unique temporary file per run, removed in finally whether or not the asserts pass.
            string file = Path.Combine(Path.GetTempPath(), "keys-" + System.Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                MenuStrip strip = Menus();
                ConfigureKeysControl keys = new ConfigureKeysControl(file, strip);
                using (new InputHost(null, strip, keys))
                {
                    TreeView tree = Find<TreeView>(keys, "_tvConfigureKeysTreeView");
                    // The tree shows the menu text without the ampersand ("&File" reads "File"),
                    // and the separator gets no node, so Exit is the second child.
                    Assert.Equal("File,Edit", tree.Nodes[0].Text + "," + tree.Nodes[1].Text);
                    Assert.Equal("Open,Exit", tree.Nodes[0].Nodes[0].Text + "," + tree.Nodes[0].Nodes[1].Text);
                    ComboBox key = Find<ComboBox>(keys, "_cmbLinkedMenuStripItems");
                    Assert.Equal(36, key.Items.Count);
                    // With no node selected, Assign and Remove must not throw.
                    tree.SelectedNode = null;
                    Find<Button>(keys, "_btnAssign").PerformClick();
                    Find<Button>(keys, "_btnRemove").PerformClick();

                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    // Alt+F4 is split into the Alt modifier and the key F4, which is selected in
                    // the key list.
                    Assert.Equal("Alt+F4", Find<ComboBox>(keys, "_cmbShortcut").Text);
                    Assert.Equal("F4", key.SelectedItem);

                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Find<CheckBox>(keys, "_chkControl").Checked = true;
                    Find<CheckBox>(keys, "_chkShift").Checked = true;
                    key.SelectedItem = "O";
                    // The composed shortcut is checked only after the key box has taken focus and
                    // then left it, with messages pumped after each move.
                    key.Focus();
                    Application.DoEvents();
                    tree.Focus();
                    Application.DoEvents();
                    Assert.Equal("Ctrl+Shift+O", Find<ComboBox>(keys, "_cmbShortcut").Text);
                    Find<Button>(keys, "_btnAssign").PerformClick();
                    Assert.Equal(Keys.Control | Keys.Shift | Keys.O, Item(strip, "openItem").ShortcutKeys);

                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    // Remove clears Exit's shortcut on the menu item to Keys.None.
                    Find<Button>(keys, "_btnRemove").PerformClick();
                    Assert.Equal(Keys.None, Item(strip, "exitItem").ShortcutKeys);
                    keys.Save();
                }
                string xml = File.ReadAllText(file);
                // Each item is saved as an element named after its node text, with shortcutkey and
                // name attributes; the removed key is stored as an empty string.
                Assert.Contains("<Open shortcutkey=\"Ctrl+Shift+O\" name=\"openItem\" />", xml);
                Assert.Contains("<Exit shortcutkey=\"\" name=\"exitItem\" />", xml);

                // A new strip starts with the built-in keys, so Open's Ctrl+Shift+O can only come
                // from the file.
                MenuStrip again = Menus();
                using (new InputHost(null, again, new ConfigureKeysControl(file, again)))
                {
                    Assert.Equal(Keys.Control | Keys.Shift | Keys.O, Item(again, "openItem").ShortcutKeys);
                    // An empty stored key leaves the item's own key.
                    Assert.Equal(Keys.Alt | Keys.F4, Item(again, "exitItem").ShortcutKeys);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AFileWithoutTheShortcutRootLoadsAnEmptyTree()
        {
            string file = Path.Combine(Path.GetTempPath(), "keys-" + System.Guid.NewGuid().ToString("N") + ".xml");
            // A file whose root is not the shortcut root gives no tree nodes; reading a file that
            // does not exist returns an empty result.
            File.WriteAllText(file, "<other />");
            try
            {
                MenuStrip strip = Menus();
                ConfigureKeysControl keys = new ConfigureKeysControl(file, strip);
                using (new InputHost(null, strip, keys))
                {
                    Assert.Empty(Find<TreeView>(keys, "_tvConfigureKeysTreeView").Nodes);
                    Assert.Empty(keys.ReadShortCutKeyFile(file + ".missing"));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
