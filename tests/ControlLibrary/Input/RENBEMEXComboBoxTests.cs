/*
 * Tests for RENBEMEXComboBox. DisplayItems fills the list behind a default entry at index 0,
 * sorted by text or by value according to StringSort. That entry reads as a null SelectedItem and
 * raises DefaultValueSelected when chosen. While the list is open the box turns off the Esc-close
 * of its BaseForm, and it consumes Esc and the Apps key.
 */
using System;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class RENBEMEXComboBoxTests
    {
        [Fact]
        public void DisplayItemsAreSortedBehindTheDefaultEntryWhichReadsAsNoSelection()
        {
            // StringSort is on unless cleared, so byText sorts by text.
            RENBEMEXComboBox byText = new RENBEMEXComboBox(), byValue = new RENBEMEXComboBox();
            byValue.StringSort = false;
            int defaults = 0;
            byText.DefaultValueSelected += delegate { defaults++; };
            using (new InputHost(null, byText, byValue))
            {
                byText.DisplayItems = new object[] { "pear", 10, "Apple", 9 };
                byValue.DisplayItems = new object[] { 10, 2, 9 };
                // Sorted as text, "10" comes before "9" and digits come before letters, giving 10,
                // 9, Apple, pear; sorted by value, 2, 9, 10.
                Assert.Equal(new object[] { KeyValues.Key__Select, 10, 9, "Apple", "pear" }, Items(byText));
                Assert.Equal(new object[] { KeyValues.Key__Select, 2, 9, 10 }, Items(byValue));
                // The default entry is selected from the start but reads as no selection.
                Assert.Equal(0, byText.SelectedIndex);
                Assert.Null(byText.SelectedItem);

                byText.SelectedIndex = 3;
                Assert.Equal("Apple", byText.SelectedItem);
                int before = defaults;
                byText.SelectedIndex = 0;
                // Choosing the default entry raises DefaultValueSelected exactly once.
                Assert.Equal(before + 1, defaults);
                Assert.Null(byText.SelectedItem);
                // A cleared selection falls back to the default entry.
                byText.SelectedIndex = -1;
                Assert.Equal(0, byText.SelectedIndex);
                // A list already filled is not replaced by a later hand-over.
                byText.DisplayItems = new object[] { "fig" };
                // The list keeps the default entry plus the first four items, five in all.
                Assert.Equal(5, byText.Items.Count);
            }
        }

        private static object[] Items(ComboBox c)
        {
            object[] all = new object[c.Items.Count];
            c.Items.CopyTo(all, 0);
            return all;
        }

        [Fact]
        public void TheHostFormsEscCloseIsOffOnlyWhileTheListIsOpen()
        {
            BaseForms.BaseForm form = new BaseForms.BaseForm();
            RENBEMEXComboBox combo = new RENBEMEXComboBox();
            Panel panel = new Panel();
            panel.Controls.Add(combo);
            using (new InputHost(form, panel))
            {
                combo.DisplayItems = new object[] { "a", "b" };
                InputHost.Raise(combo, "OnDropDown", EventArgs.Empty);
                // Opening the list finds the host form through the panel and turns its Esc-close
                // off; closing the list turns it back on.
                Assert.False(form.CloseOnEsc);
                Assert.Same(form, combo.ParentForm);
                InputHost.Raise(combo, "OnDropDownClosed", EventArgs.Empty);
                Assert.True(form.CloseOnEsc);

                // Found first on closing, the host form keeps its Esc-close.
                RENBEMEXComboBox late = new RENBEMEXComboBox();
                panel.Controls.Add(late);
                InputHost.Raise(late, "OnDropDownClosed", EventArgs.Empty);
                Assert.Same(form, late.ParentForm);
                Assert.True(form.CloseOnEsc);
                // Esc and the Apps key are consumed by the box.
                Assert.True(InputHost.Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Escape)).Handled);
                Assert.True(InputHost.Raise(combo, "OnKeyDown", new KeyEventArgs(Keys.Apps)).Handled);
                Assert.True(InputHost.Raise(combo, "OnKeyPress", new KeyPressEventArgs((char)27)).Handled);
            }
        }
    }
}
