/*
 * Checks the decorative status bar, whose first panel shows timestamped messages and whose second
 * shows a status icon, and also the colour provider. BarHost gives the bar three separate small
 * bitmaps as its success, failure and busy icons, so each can be recognised by reference. Drawn
 * paints one panel onto a white bitmap and reports whether a given colour appears.
 */
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    public class StatusBarTests
    {
        private class BarHost : Form
        {
            public readonly DecorativeStatusBarControl Bar = new DecorativeStatusBarControl { Dock = DockStyle.Bottom };
            public readonly Bitmap Ok = new Bitmap(4, 4), Bad = new Bitmap(4, 4), Busy = new Bitmap(4, 4);

            public BarHost()
            {
                Bar.STATUS_SUCCESS_ICON = Ok;
                Bar.STATUS_FAILURE_ICON = Bad;
                Bar.REFRESH_IN_PROGRESS_ICON = Busy;
                Controls.Add(Bar);
                Show();
            }

            public CustomStatusBarPanel Message { get { return (CustomStatusBarPanel)Bar.Panels[0]; } }
            public CustomStatusBarPanel Icon { get { return (CustomStatusBarPanel)Bar.Panels[1]; } }

            /// <summary>Paints the panel through the bar's DrawItem and tells whether the colour was used.</summary>
            public bool Drawn(CustomStatusBarPanel panel, Color color)
            {
                using (Bitmap bmp = new Bitmap(300, 20))
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    Rectangle r = new Rectangle(0, 0, 300, 20);
                    // The method is looked up on StatusBar, but Invoke dispatches virtually, so
                    // the bar's own OnDrawItem override runs for the given panel.
                    GridKit.Call(typeof(StatusBar), Bar, "OnDrawItem", new StatusBarDrawItemEventArgs(g, Font, r, 0, DrawItemState.None, panel));
                    for (int x = 0; x < bmp.Width; x++)
                        for (int y = 0; y < bmp.Height; y++)
                            if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) return true;
                    return false;
                }
            }
        }

        /// <summary>
        /// Each message starts with a four-digit year, a two-digit month and day, and a time to the
        /// second, followed by a semicolon and a space.
        /// </summary>
        private const string Stamp = @"^\d{4}/\d\d/\d\d \d\d:\d\d:\d\d; ";

        [Fact]
        public void StatusBarShowsStampedMessagesWithIconsAndStatusColours()
        {
            using (BarHost f = new BarHost())
            {
                // On success the stamped text goes to the message panel, and the success icon with
                // empty text goes to the icon panel.
                f.Bar.UpdateAfterUpdate(true, "Saved", 0);
                Assert.Matches(Stamp + "Saved$", f.Message.Text);
                Assert.Equal(new object[] { f.Ok, "" }, new object[] { f.Icon.Image, f.Icon.Text });
                Assert.True(f.Drawn(f.Message, Color.Green));

                f.Bar.UpdateAfterUpdate(false, "Refused", 0);
                // Failure sets FailureOccured and swaps in the failure icon, and the message is
                // then painted red.
                Assert.Equal(new object[] { true, f.Bad }, new object[] { f.Bar.FailureOccured, f.Icon.Image });
                Assert.True(f.Drawn(f.Message, Color.Red));

                f.Bar.ShowRefreshingIcon(true);
                Assert.Equal(new object[] { f.Busy, "Please wait..." }, new object[] { f.Icon.Image, f.Icon.Text });
                Assert.True(f.Drawn(f.Icon, Color.Black));
                // The busy icon's image box sits at the top-left corner of the panel.
                Assert.Equal(Point.Empty, f.Icon.m_ImageBox.Location);

                f.Bar.ResetMessagePanelText();
                // Resetting clears the message text and hides the image box.
                Assert.Equal(new object[] { "", false }, new object[] { f.Message.Text, f.Icon.m_ImageBox.Visible });
                f.Close();
            }
        }

        [Fact]
        public void RefreshedInfoKeepsTheCallersTextAndSetImageFillsTheGivenPanel()
        {
            using (BarHost f = new BarHost())
            {
                // Refreshed info goes to the icon panel rather than the message panel, and the
                // same text becomes the message panel's tooltip.
                f.Bar.UpdateAfterRefreshedInfo(true, "Loaded", 0);
                Assert.Matches(Stamp + "Loaded$", f.Icon.Text);
                Assert.Equal(new object[] { f.Icon.Text, f.Ok, false }, new object[] { f.Message.ToolTipText, f.Icon.Image, f.Bar.FailureOccured });
                string shown = f.Icon.Text;
                // An empty text on failure keeps the last shown text, while the icon and the
                // failure flag still change.
                f.Bar.UpdateAfterRefreshedInfo(false, "", 0);
                Assert.Equal(new object[] { shown, f.Bad, true }, new object[] { f.Icon.Text, f.Icon.Image, f.Bar.FailureOccured });

                // SetImage puts the image on whichever panel it is given, here the message panel.
                f.Bar.SetImage(f.Busy, f.Message, 0);
                Assert.Same(f.Busy, f.Message.Image);
                f.Close();
            }
        }

        [Fact]
        public void APanelOutsideABarCannotTakeAnImage()
        {
            Assert.Throws<System.NullReferenceException>(() => new CustomStatusBarPanel().Image = new Bitmap(2, 2));
        }

        [Fact]
        public void ColourProviderAlternatesSkippingEqualColoursAndFallsBackToBlack()
        {
            StatusBarColorProvider standard = new StatusBarColorProvider();
            StatusBarColorProvider own = new StatusBarColorProvider(new[] { Color.Red, Color.Red, Color.Blue });
            // The default colours alternate between black and dim gray.
            Assert.Equal(new[] { Color.Black, Color.DimGray, Color.Black }, new[] { standard.GetColor(), standard.GetColor(), standard.GetColor() });
            // With Red, Red, Blue, the repeated Red is skipped, so the calls give Red, Blue, then
            // Red again.
            Assert.Equal(new[] { Color.Red, Color.Blue, Color.Red }, new[] { own.GetColor(), own.GetColor(), own.GetColor() });
            // An empty colour list falls back to black.
            Assert.Equal(Color.Black, new StatusBarColorProvider(new Color[0]).GetColor());
        }
    }
}
