/*
 * Tests for RENBEMEXTextBox and PortTextBox. PromptBox counts prompt paints, which shows that the
 * trimmed PromptText is drawn only while the box is empty and unfocused. Other tests check the
 * default TextDecorator's filter, the hover ToolTip, how a right click is handled with and without
 * AllowCopyPaste, the PriceDecorator limits and the port range rule. Field and HoverTip read
 * private framework state by reflection to find the ToolTip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class RENBEMEXTextBoxTests
    {
        /// <summary>
        /// Counts each DrawTextPrompt call so the tests can see when the prompt is painted.
        /// </summary>
        private sealed class PromptBox : RENBEMEXTextBox
        {
            public int Prompts;
            protected override void DrawTextPrompt(Graphics g) { Prompts++; base.DrawTextPrompt(g); }
        }

        /// <summary>
        /// Tries the field name with a leading underscore first, then the plain name; if neither
        /// exists, GetValue is called on null and throws.
        /// </summary>
        private static object Field(object o, string name)
        {
            const System.Reflection.BindingFlags any = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            return (o.GetType().GetField("_" + name, any) ?? o.GetType().GetField(name, any)).GetValue(o);
        }

        /// <summary>The ToolTip a hover left registered on the control (found among its event handlers).</summary>
        private static ToolTip HoverTip(Control c)
        {
            // Walks the component's event list entry by entry through its head, next and handler
            // fields, and returns the first handler whose target is a ToolTip, or null.
            object events = typeof(System.ComponentModel.Component).GetProperty("Events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(c);
            for (object entry = Field(events, "head"); entry != null; entry = Field(entry, "next"))
                foreach (Delegate one in ((Delegate)Field(entry, "handler"))?.GetInvocationList() ?? new Delegate[0])
                    if (one.Target is ToolTip) return (ToolTip)one.Target;
            return null;
        }

        [Fact]
        public void ThePromptShowsWhileEmptyAndUnfocusedAndTheDecoratorFiltersInput()
        {
            PromptBox box = new PromptBox();
            TextBox other = new TextBox();
            box.PromptText = "  Search  ";
            using (new InputHost(null, other, box))
            {
                // The prompt text is stored trimmed.
                Assert.Equal("Search", box.PromptText);
                box.Refresh();
                Assert.True(box.Prompts > 0);
                box.Focus();
                Application.DoEvents();
                int shown = box.Prompts;
                box.Refresh();
                // While the box has focus, a repaint draws no prompt.
                Assert.Equal(shown, box.Prompts);
                other.Focus();
                Application.DoEvents();
                box.Refresh();
                Assert.True(box.Prompts > shown);

                // The default text decorator: ten characters, no spaces or special characters.
                Assert.IsType<TextDecorator>(box.DecoratorInUse);
                InputHost.Type(box, "ab c#123456789");
                // The space and '#' are refused, and only ten characters are kept, so "abc1234567"
                // remains.
                Assert.Equal("abc1234567", box.Text);
                shown = box.Prompts;
                box.Refresh();
                // With text in the box, no prompt is drawn.
                Assert.Equal(shown, box.Prompts);

                Assert.Null(HoverTip(box));
                InputHost.Raise(box, "OnMouseHover", EventArgs.Empty);
                Assert.Equal("abc1234567", HoverTip(box).GetToolTip(box));
            }
        }

        [Fact]
        public void RightClickIsSwallowedUnlessCopyPasteIsAllowed()
        {
            RENBEMEXTextBox box = new RENBEMEXTextBox();
            int downs = 0;
            box.MouseDown += delegate (object s, MouseEventArgs e) { if (e.Button == MouseButtons.Right) downs++; };
            using (new InputHost(null, box))
            {
                // A right-button down message (0x204) with the right button flag in wParam and x =
                // 5, y = 5 packed into lParam.
                Message m = Message.Create(box.Handle, 0x204, (IntPtr)2, (IntPtr)0x00050005);
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { m });
                // The message never reaches MouseDown while copy/paste is off.
                Assert.Equal(0, downs);
                box.AllowCopyPaste = true;
                Assert.Null(box.ContextMenu);
                m = Message.Create(box.Handle, 0x204, (IntPtr)2, (IntPtr)0x00050005);
                typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { m });
                Assert.Equal(1, downs);
                Assert.True(box.DecoratorInUse.AllowCopyPaste);
                box.AllowCopyPaste = false;
                // Allowing copy/paste mirrors the setting to the decorator and leaves no context
                // menu; turning it off again sets an empty one.
                Assert.Empty(box.ContextMenu.MenuItems);
            }
        }

        [Fact]
        public void ThePriceDecoratorTakesDecimalsWithTheGivenPrecisionAndLength()
        {
            RENBEMEXTextBox box = new RENBEMEXTextBox();
            // Six integer digits and two decimals for the PriceDecorator.
            box.MaxCharLength = 6;
            box.Precision = 2;
            box.Decorator = DecoratorType.PriceDecorator;
            using (new InputHost(null, box))
            {
                Assert.IsType<PriceDecorator>(box.DecoratorInUse);
                // The box's own InputTypes (INT unless set) is pushed onto the decorator.
                InputHost.Type(box, "12.5");
                Assert.Equal("125", box.Text);
                box.InputTypes = AllowedInputTypes.DECIMAL;
                box.Text = "";
                // "1234567.899" keeps six integer digits and two decimals, giving "123456.89".
                InputHost.Type(box, "1234567.899");
                Assert.Equal("123456.89", box.Text);
            }
        }

        [Fact]
        public void APortIsRequiredNumericAndFromZeroTo65535()
        {
            PortTextBox box = new PortTextBox();
            using (new InputHost(null, box))
            {
                Assert.Equal("Port is required.", box.IsValid().Message);
                InputHost.Type(box, "0");
                Assert.True(box.IsValid().Success);
                foreach (string text in new[] { "65536", "8o80" })
                {
                    // The text is set in code, so "8o80" gets past key filtering and IsValid gives
                    // it the same range message as 65536.
                    box.Text = text;
                    Common.IOperationResult r = box.IsValid();
                    Assert.False(r.Success);
                    Assert.Equal("Port must be a value between 0 and 65535.", r.Message);
                }
                box.Text = "65535";
                Assert.True(box.IsValid().Success);
            }
        }
    }
}
