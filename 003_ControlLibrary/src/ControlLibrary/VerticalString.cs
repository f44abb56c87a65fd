using System;
using System.Drawing;


namespace ControlLibrary
{
    /// <summary>
    /// Represent the vertical string
    /// </summary>
    public class VerticalString
    {
        /// <summary>
        /// Where the extra spacing of a character is applied
        /// </summary>
        private enum CharacterPosition
        {
            Before = 0,
            After = 1,
            Both = 2
        }

        //characters that get extra space before them
        private const string SpacedBeforeWords = "";

        private double fTextSpread = 0.75;
        /// <summary>
        /// Get and set the text spread
        /// </summary>
        public double TextSpread
        {
            get
            {
                return this.fTextSpread;
            }
            set
            {
                this.fTextSpread = value;
            }
        }
        /// <summary>
        /// Initial the VerticalString
        /// </summary>
        [System.ComponentModel.Description("VerticalString Constructor")]
        public VerticalString()
        {
            this.fTextSpread = 0.75;
        }
        [System.ComponentModel.Description("Draw Method 1 - draw string in top left of rectangle" +
        ".Calls Method 3")]
        /// <summary>
        /// Draw string
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="stringRect"></param>
        public void Draw(Graphics g, string text, Font font, Brush brush, Rectangle stringRect)
        {
            this.Draw(g, text, font, brush, stringRect.X, stringRect.Y);
        }

        [System.ComponentModel.Description("Draw Method 2 - draw string in rectangle according to A" +
            "lignment and LineAlignmentCalls Method 3")]
        /// <summary>
        /// Draw string
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="stringRect"></param>
        /// <param name="stringStrFmt"></param>
        public void Draw(Graphics g, string text, Font font, Brush brush, Rectangle stringRect, StringFormat stringStrFmt)
        {
            int x = 0;
            int y = 0;
            int vertLength = 0;
            StringAlignment tempAlignment = stringStrFmt.Alignment;
            //set the position of string
            switch(tempAlignment)
            {
                case StringAlignment.Center:
                    // Centers a column about one font size wide, e.g. width 100 and size 10 gives
                    // x = 50 - 5 - 2 = 43.
                    x = stringRect.Width / 2 - (int)(font.Size / 2f) - 0x2;
                    break;

                case StringAlignment.Far:
                    // Right-aligns the column with a 2 pixel margin, e.g. width 100 and size 10
                    // gives x = 88.
                    x = (stringRect.Width - ((int)font.Size)) - 2;
                    break;

                default:
                    x = 0;
                    break;
            }
            //get the vertical length of the string
            vertLength = this.Length(text, font);
            //set the position of string
            switch (stringStrFmt.LineAlignment)
            {
                case StringAlignment.Center:
                    // Can go negative when the text is taller than the rectangle, so the text
                    // starts above its top edge.
                    y = (stringRect.Height / 2) - (int)(vertLength / 2.0);
                    break;

                case StringAlignment.Far:
                    // Bottom-aligns with a 2 pixel margin, e.g. height 200 and length 150 gives y
                    // = 48.
                    y = (stringRect.Height - vertLength) - 2;
                    break;

                default:
                    y = 0;
                    break;
            }
            //draw the string
            this.Draw(g, text, font, brush, stringRect.X + x, stringRect.Y + y);
        }

        [System.ComponentModel.Description("Draw Method 3 - draw string at coordinates x, y")]
        /// <summary>
        /// Draw string
        /// </summary>
        /// <param name="g"></param>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="brush"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public void Draw(Graphics g, string text, Font font, Brush brush, int x, int y)
        {
            char[] textAry;
            StringFormat horiStrFmt;
            Rectangle rect;
            int i;
            //conver string to char array
            textAry = text.ToCharArray();
            //set string format
            horiStrFmt = new StringFormat();
            // Centers each character horizontally inside a rectangle 1.5 times the font size wide,
            // so glyphs of different widths share one axis.
            horiStrFmt.Alignment = StringAlignment.Center;
            //set the rectangle
            rect = new Rectangle(x, y, (int)(font.Size * 1.5), font.Height);
            // An empty string draws nothing.
            for (i = 0; i < textAry.Length; i++)
            {
                //shift rectangle by the space before the char
                rect.Offset(0, this.CharHeight(CharacterPosition.Before, textAry[i], font));
                //draw each char of string
                g.DrawString(((char)textAry[i]).ToString(), font, brush, (Rectangle)rect, (StringFormat)horiStrFmt);
                //shift rectangle
                rect.Offset(0, (int)(font.Height * this.fTextSpread));
                //shift rectangle by the space after the char
                rect.Offset(0, this.CharHeight(CharacterPosition.After, textAry[i], font));
            }
        }
        [System.ComponentModel.Description("Length Method - returns vertical length of string")]
        /// <summary>
        /// Get the length of string
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <returns></returns>
        public int Length(string text, Font font)
        {
            char[] textAry;
            int length = 0;
            //convert string to char array
            textAry = text.ToCharArray();
            //calculate the length of string
            for (int i = 0; i < textAry.Length; length += this.CharHeight(CharacterPosition.Both, (char)textAry[i], font), ++i)
            {
                // Sums the same per-character step as the drawing loop, so 4 characters at height
                // 20 and spread 0.75 give 60 plus extra spacing.
                length += (int)(font.Height * this.fTextSpread);
            }
            return length;
        }
        private int CharHeight(CharacterPosition position, char ch, Font font)
        {
            int height = 0;
            // At a spread of 1.0 or more no character gets extra spacing.
            if (fTextSpread >= 1.0)
            {
                return 0;
            }
            if ((position == CharacterPosition.Before) || (position == CharacterPosition.Both))
            {
                if (IsSpacedBeforeWord(ch))
                {
                    // Extra spacing is a fifth of the font height, truncated, e.g. height 20 gives
                    // 4 pixels.
                    height += (int)(font.Height * 0.2);
                }
            }
            if ((position == CharacterPosition.After) || (position == CharacterPosition.Both))
            {
                if (IsInXinYWord(ch))
                {
                    height += (int)(font.Height * 0.2);
                }
            }
            return height;   
        }
        private bool IsSpacedBeforeWord(char ch)
        {
            bool result = false;
            // IndexOf returns -1 when the character is absent, so with an empty list this is
            // always false; a match at index 0 is not counted either.
            if (SpacedBeforeWords.IndexOf(ch) > 0x0)
            {
                result = true;
            }
            return result;
        }
        private bool IsInXinYWord(char ch)
        {
            bool result = false;
            // A match at index 0 is not counted, so only characters after the first in this list
            // get extra space after them.
            if ("\x51b3\x76d8\x65b9\x5411".IndexOf(ch) > 0x0)
            {
                result = true;
            }
            return result;
        }

    }
}
