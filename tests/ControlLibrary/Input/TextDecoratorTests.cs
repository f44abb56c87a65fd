/*
 * Checks how TextDecorator filters a TextBox. Typing goes through InputHost, which sends key-down,
 * character and key-up messages to the box's own WndProc, and key handlers are also raised
 * directly. The third constructor argument acts as the length limit.
 */
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit runs the tests of one collection one after another, never alongside each other.
    /// </summary>
    [Collection("WinForms")]
    public class TextDecoratorTests
    {
        [Fact]
        public void SpecialCharactersSpacesAndTypingPastTheLimitAreRefused()
        {
            TextBox box = new TextBox();
            TextDecorator d = new TextDecorator(box, true, 5, false, false);
            using (new InputHost(null, box))
            {
                // The space, '#' and '.' are dropped, and the limit stops f and g, which leaves
                // "abcde".
                InputHost.Type(box, "ab c#d.efg");
                Assert.Equal("abcde", box.Text);
                // Text that bypasses the keys is cut to the limit; a special character anywhere
                // restores the last accepted text.
                box.Text = "xyz123456";
                Assert.Equal("xyz12", box.Text);
                box.Paste("@");
                Assert.Equal("xyz12", box.Text);

                d.MaxLength = -1;
                d.AllowSpace = true;
                // Excluded special characters are let through: '-' is kept while '!' is still
                // refused.
                d.ExcludedSpecialChars = new[] { '-' };
                box.Text = "";
                InputHost.Type(box, "a-b c!");
                Assert.Equal("a-b c", box.Text);
                d.AllowSpecialChars = true;
                d.AllowNumericChars = false;
                box.Text = "";
                // With numeric characters off, the digits are dropped while '!' now passes.
                InputHost.Type(box, "x1!y2");
                Assert.Equal("x!y", box.Text);
                d.AllowSpace = false;
                box.Text = "";
                InputHost.Type(box, "x1 y");
                Assert.Equal("xy", box.Text);
            }
        }

        [Fact]
        public void CopyAndPasteKeysAreBlockedUnlessAllowed()
        {
            TextBox box = new TextBox();
            TextDecorator d = new TextDecorator(box, true, 10, true, true);
            using (new InputHost(null, box))
            {
                foreach (Keys k in new[] { Keys.Control | Keys.C, Keys.Control | Keys.V, Keys.Control | Keys.Insert, Keys.Shift | Keys.Insert })
                {
                    Assert.True(InputHost.Raise(box, "OnKeyDown", new KeyEventArgs(k)).Handled);
                    // The character the blocked combination makes is dropped as well.
                    Assert.True(InputHost.Raise(box, "OnKeyPress", new KeyPressEventArgs('\x16')).Handled);
                }
                // '\x16' is the character Ctrl+V makes, and it stays dropped while copy and paste
                // are off.
                Assert.True(InputHost.Raise(box, "OnKeyPress", new KeyPressEventArgs('\x16')).Handled);
                d.AllowCopyPaste = true;
                // Once AllowCopyPaste is set, neither the key nor its character is handled.
                Assert.False(InputHost.Raise(box, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.V)).Handled);
                Assert.False(InputHost.Raise(box, "OnKeyPress", new KeyPressEventArgs('\x16')).Handled);
            }
        }
    }
}
