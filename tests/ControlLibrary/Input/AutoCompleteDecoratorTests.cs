/*
 * Tests for AutoCompleteDecorator on combo boxes built by Fruit. Each test attaches the decorator,
 * shows the box on an InputHost form and types keys into the box's WndProc as key down, character
 * and key up. It then checks SelectedItem, SelectedIndex and Text to show how typed prefixes pick
 * items, how unmatched text is handled, and how callbacks, modes and validation change that.
 */
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class AutoCompleteDecoratorTests
    {
        /// <summary>
        /// Five fixed items in the given style; Banana and Blueberry share the letter B, so a
        /// second key is needed to tell them apart.
        /// </summary>
        private static ComboBox Fruit(ComboBoxStyle style)
        {
            ComboBox c = new ComboBox();
            c.DropDownStyle = style;
            c.Items.AddRange(new object[] { "Apple", "Banana", "Blueberry", "Cherry", "Sun" });
            return c;
        }

        [Fact]
        public void TypingSelectsTheFirstMatchAndUnmatchedTextIsKeptAsNew()
        {
            ComboBox c = Fruit(ComboBoxStyle.DropDown);
            AutoCompleteDecorator d = new AutoCompleteDecorator();
            d.AddComboBox(c, false);
            using (new InputHost(null, c))
            {
                // "b" matches both B items, and Banana wins because it comes first in item order;
                // the next key makes the prefix "bl", which only Blueberry matches.
                InputHost.Type(c, "b");
                Assert.Equal("Banana", c.SelectedItem);
                InputHost.Type(c, "l");
                Assert.Equal("Blueberry", c.SelectedItem);
                d.AllowOnlyCaps = true;
                InputHost.Type(c, "x");
                Assert.Equal(-1, c.SelectedIndex);
                // The text is the typed prefix plus the new key, not the full item text, and
                // AllowOnlyCaps turns it to capitals: "bl" + "x" becomes "BLX" with no item
                // selected.
                Assert.Equal("BLX", c.Text);
                // Each key marker (S126, S132) hides a key the handler lets pass untouched; typed
                // 'S' is such a key and selects nothing.
                c.Text = "";
                InputHost.Type(c, "S");
                Assert.Equal(-1, c.SelectedIndex);
                Assert.Equal("", c.Text);

                d.RemoveCombo(c);
                // A selection is set first, so the plain key must replace it for the asserts below
                // to pass.
                c.SelectedIndex = 0;
                // Without the handlers the box takes the key as plain text.
                InputHost.Type(c, "c");
                Assert.Equal(-1, c.SelectedIndex);
                Assert.Equal("c", c.Text);
            }
        }

        [Fact]
        public void UnmatchedInputFallsBackToTheLastValidChoiceWhenWordsAreSuppressed()
        {
            ComboBox c = Fruit(ComboBoxStyle.DropDownList);
            AutoCompleteDecorator d = new AutoCompleteDecorator();
            d.AddComboBox(c, false);
            // In a DropDownList with NoSupressWords false, a key that matches nothing ("cz")
            // leaves the last match selected rather than clearing it.
            d.NoSupressWords = false;
            using (new InputHost(null, c))
            {
                InputHost.Type(c, "c");
                Assert.Equal("Cherry", c.SelectedItem);
                InputHost.Type(c, "z");
                Assert.Equal("Cherry", c.SelectedItem);
            }
        }

        [Fact]
        public void AKeyDownCallbackCanRefuseTheKeyThroughValidInteraction()
        {
            ComboBox c = Fruit(ComboBoxStyle.DropDown);
            AutoCompleteDecorator d = new AutoCompleteDecorator();
            d.AddComboBox(c, false);
            object seen = null;
            // The callback gets the key boxed as a char and sets ValidInteraction for that key; it
            // runs again for 'a' and sets it back to true, so only 'c' is refused.
            d.CallBackEventHandler = delegate (object key, System.EventArgs e) { seen = key; d.ValidInteraction = (char)key != 'c'; };
            using (new InputHost(null, c))
            {
                InputHost.Type(c, "c");
                Assert.Equal('c', seen);
                Assert.Equal(-1, c.SelectedIndex);
                InputHost.Type(c, "a");
                Assert.Equal("Apple", c.SelectedItem);
            }
        }

        [Fact]
        public void OnlyExistingEntriesCanBeChosenAndValidatingRestoresTheLastValidChoice()
        {
            ComboBox list = Fruit(ComboBoxStyle.DropDown), free = Fruit(ComboBoxStyle.DropDown);
            AutoCompleteDecorator d = new AutoCompleteDecorator();
            // AllowOnlyExisting switches the box to DropDownList, as the assert below shows; the
            // second box uses the overload without a mode.
            d.AddComboBox(list, TextUpdateMode.AllowOnlyExisting);
            d.AddComboBox(free);
            using (InputHost host = new InputHost(null, list, free))
            {
                Assert.Equal(ComboBoxStyle.DropDownList, list.DropDownStyle);
                InputHost.Type(list, "ch");
                Assert.Equal("Cherry", list.SelectedItem);
                // "chq" matches nothing, so Cherry stays selected.
                InputHost.Type(list, "q");
                Assert.Equal("Cherry", list.SelectedItem);

                free.SelectedItem = "Banana";
                // Text set in code that matches no item; ValidateChildren returns true, so
                // validation is not cancelled, and the last valid item, Banana, comes back.
                free.Text = "Bxq";
                Assert.True(host.Form.ValidateChildren());
                Assert.Equal("Banana", free.SelectedItem);
                // With SupressMessage set, validation leaves the unmatched text in the box.
                d.SupressMessage = true;
                free.Text = "Bxq";
                host.Form.ValidateChildren();
                Assert.Equal("Bxq", free.Text);
            }
        }
    }
}
