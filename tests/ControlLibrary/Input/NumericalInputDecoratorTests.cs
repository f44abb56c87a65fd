/*
 * Tests for NumericalInputDecorator on text boxes. Keys are typed into a box and the resulting
 * text shows which characters the decorator refuses by type, integer length, decimal precision and
 * minus-sign rules. Validation and focus changes tidy and clamp the value, the copy/paste keys
 * depend on AllowCopyPaste, and ValueSpecifierChanged and MaxPrecisionLength change the limits.
 */
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class NumericalInputDecoratorTests
    {
        /// <summary>
        /// Clears the box, types the keys and returns what the decorator let through.
        /// </summary>
        private static string Typed(TextBox box, string keys)
        {
            box.Text = "";
            InputHost.Type(box, keys);
            return box.Text;
        }

        [Fact]
        public void TypedCharactersThatBreakTheNumberAreRefusedAndLeavingTidiesAndClampsTheValue()
        {
            TextBox box = new TextBox(), shortBox = new TextBox(), other = new TextBox();
            // Two decimals and four integer digits, as the typed results below show.
            new NumericalInputDecorator(box, AllowedInputTypes.DECIMAL, 2, true, 4);
            NumericalInputDecorator spread = new NumericalInputDecorator(shortBox, AllowedInputTypes.SHORT, 0, true);
            using (InputHost host = new InputHost(null, box, shortBox, other))
            {
                // 'a' is refused and so is the third decimal: "12a.345" becomes "12.34".
                Assert.Equal("12.34", Typed(box, "12a.345"));
                Assert.Equal("1234", Typed(box, "123456"));
                // A second decimal point is refused, so the remaining '3' becomes the second
                // decimal.
                Assert.Equal("1.23", Typed(box, "1.2.3"));
                // Outside a spread a minus is refused everywhere; in a spread only at the front.
                Assert.Equal("15", Typed(box, "-15"));
                spread.IsSpread = true;
                // In a spread the leading minus is kept and the second one refused; the SHORT box
                // with zero decimals also refuses the point in "1.2".
                Assert.Equal("-15", Typed(shortBox, "-1-5"));
                Assert.Equal("12", Typed(shortBox, "1.2"));
                Assert.Equal(HorizontalAlignment.Right, box.TextAlign);

                Typed(box, "12.");
                Typed(shortBox, "99999");
                // Validation removes the trailing point of "12." and clamps 99999 to the short
                // maximum of 32767.
                Assert.True(host.Form.ValidateChildren());
                Assert.Equal("12", box.Text);
                Assert.Equal("32767", shortBox.Text);
                // Leaving the box does the same.
                shortBox.Focus();
                Typed(shortBox, "-");
                other.Focus();
                Application.DoEvents();
                Assert.Equal("", shortBox.Text);
            }
        }

        [Fact]
        public void CopyAndPasteKeysAreBlockedOnlyWithoutAllowCopyPaste()
        {
            TextBox box = new TextBox();
            NumericalInputDecorator d = new NumericalInputDecorator(box, AllowedInputTypes.DECIMAL, 2, true, 4);
            using (new InputHost(null, box))
            {
                // Shift+Insert, Ctrl+Insert and character 0x16 (the Ctrl+V control code) are all
                // marked handled, so they are blocked.
                Assert.True(InputHost.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.Insert)).Handled);
                Assert.True(InputHost.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Insert)).Handled);
                Assert.True(InputHost.Raise(box, "OnKeyPress", new KeyPressEventArgs('\x16')).Handled);
                // A change that is no typed character passes unchecked without copy/paste.
                box.Paste("1.234");
                Assert.Equal("1.234", box.Text);

                d.AllowCopyPaste = true;
                Assert.False(InputHost.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.Insert)).Handled);
                Assert.False(InputHost.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Insert)).Handled);
                Assert.False(InputHost.Raise(box, "OnKeyPress", new KeyPressEventArgs('\x16')).Handled);
                // With copy/paste, pasted text is cut back to its longest valid prefix.
                box.Text = "";
                box.Paste("1.234");
                // "1.234" has three decimals, one over the precision of two, so it is cut to
                // "1.23"; in "12x4" the cut falls at the 'x'.
                Assert.Equal("1.23", box.Text);
                box.Text = "";
                box.Paste("12x4");
                Assert.Equal("12", box.Text);
            }
        }

        [Fact]
        public void ValueSpecifierChangedSwitchesBetweenTheAbsoluteAndPercentageLimits()
        {
            TextBox box = new TextBox();
            NumericalInputDecorator d = new NumericalInputDecorator(box, AllowedInputTypes.DOUBLE, 3, 5, 1, 2, true);
            using (new InputHost(null, box))
            {
                // The seven-argument form starts with the absolute limits.
                Assert.Equal("12345.78", Typed(box, "123456.78"));
                d.ValueSpecifierChanged(true);
                Assert.Equal("123.456", Typed(box, "123.4567"));
                d.ValueSpecifierChanged(false);
                Assert.Equal("12.4", Typed(box, "123.45"));
                // MaxPrecisionLength caps decimals per type; a whole-number type is held at 1.
                d.MaxPrecisionLength = 40;
                // 40 decimals asked for on DOUBLE are held to 16.
                Assert.Equal(16, d.MaxPrecisionLength);
                d.InputType = AllowedInputTypes.INT;
                d.MaxPrecisionLength = 5;
                Assert.Equal(1, d.MaxPrecisionLength);
            }
        }
    }
}
