/*
 * Tests for VerticalString, which draws text one character under another and measures the column
 * length, and for FilterHelper, which builds filter texts from a shared static ConvertibleType
 * table. The drawing test paints onto a panel, renders it to a bitmap and checks where the dark
 * pixels fall. The filter test registers two types and removes them in finally so the shared table
 * goes back to its earlier state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ControlLibrary;
using Xunit;

namespace Tests
{
    [Collection("WinForms")]
    public class VerticalStringAndFilterHelperTests
    {
        [Fact]
        public void AVerticalStringIsDrawnOneCharacterUnderAnotherAtTheAlignedCorner()
        {
            VerticalString vs = new VerticalString();
            Panel panel = new Panel { Size = new Size(100, 200), BackColor = Color.White };
            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
            using (StringFormat far = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Far })
            using (new InputHost(null, panel))
            {
                panel.Paint += delegate (object s, PaintEventArgs e) { vs.Draw(e.Graphics, "IIII", font, Brushes.Black, panel.ClientRectangle, far); };
                // Each character takes three quarters of the font height, so four characters take
                // four steps.
                int step = (int)(font.Height * 0.75);
                Assert.Equal(4 * step, vs.Length("IIII", font));
                using (Bitmap shot = new Bitmap(100, 200))
                {
                    // Ink gives the bounding box of the drawn text; Far/Far alignment puts it at
                    // the right and bottom of the 100 × 200 panel.
                    panel.DrawToBitmap(shot, new Rectangle(0, 0, 100, 200));
                    Rectangle ink = Ink(shot);
                    // Far/Far: the column starts at width - size - 2 and ends near the bottom.
                    int left = 100 - (int)font.Size - 2;
                    Assert.InRange(ink.Left, left, left + (int)(font.Size * 1.5));
                    Assert.InRange(ink.Top, 200 - 2 - 4 * step, 200 - 2 - 3 * step);
                    // A single column of four I's is much taller than it is wide.
                    Assert.True(ink.Height > 3 * ink.Width);
                }
            }
            // Characters after the first of the list get a fifth of the font height after them,
            // unless the spread is 1 or more.
            using (Font font = new Font(FontFamily.GenericSansSerif, 12f))
            {
                int step = (int)(font.Height * 0.75), extra = (int)(font.Height * 0.2);
                Assert.Equal(2 * step + extra, vs.Length("\x51b3\x76d8", font));
                vs.TextSpread = 1.0;
                // With a spread of 1.0, each character takes a full font height, so two characters
                // take 2 × font.Height.
                Assert.Equal(2 * font.Height, vs.Length("\x51b3\x76d8", font));
            }
        }

        /// <summary>
        /// Bounding box of pixels darker than half brightness; on a blank bitmap the starting
        /// values give a rectangle with negative size.
        /// </summary>
        private static Rectangle Ink(Bitmap b)
        {
            int l = b.Width, t = b.Height, r = -1, bo = -1;
            for (int y = 0; y < b.Height; y++)
                for (int x = 0; x < b.Width; x++)
                    if (b.GetPixel(x, y).GetBrightness() < 0.5f) { l = Math.Min(l, x); r = Math.Max(r, x); t = Math.Min(t, y); bo = Math.Max(bo, y); }
            return Rectangle.FromLTRB(l, t, r + 1, bo + 1);
        }

        [Fact]
        public void FilterTextsFollowTheRegisteredTypeAndItsSymbol()
        {
            // An unregistered type such as int gets a like pattern that holds the name
            // System.String, and its display text is just the column name.
            Assert.Equal("(Name like '%' + 'System.String' + '%')", FilterHelper.GetFilterString("Name", typeof(int)));
            Assert.Equal("Name", FilterHelper.DisplayFilterString("Name", typeof(int)));
            // A type's entry gives the target type and an optional symbol; DateTime's '#' shows as
            // "##" after both the filter and the display text.
            FilterHelper.ConvertibleType[typeof(DateTime)] = new FilterType(typeof(string), '#');
            FilterHelper.ConvertibleType[typeof(decimal)] = new FilterType(typeof(double));
            try
            {
                Assert.Equal("(Day like '%' + 'System.String' + '%')##", FilterHelper.GetFilterString("Day", typeof(DateTime)));
                Assert.Equal("Day##", FilterHelper.DisplayFilterString("Day", typeof(DateTime)));
                Assert.Equal("(Qty like '%' + 'System.Double' + '%')", FilterHelper.GetFilterString("Qty", typeof(decimal)));
                Assert.Equal("Qty", FilterHelper.DisplayFilterString("Qty", typeof(decimal)));
                // A null type throws ArgumentNullException.
                Assert.Throws<ArgumentNullException>(() => FilterHelper.GetFilterString("Qty", null));
            }
            finally
            {
                FilterHelper.ConvertibleType.Remove(typeof(DateTime));
                FilterHelper.ConvertibleType.Remove(typeof(decimal));
            }
        }
    }
}
