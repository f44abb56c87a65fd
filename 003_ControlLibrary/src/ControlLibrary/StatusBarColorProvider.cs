using System.Drawing;

namespace ControlLibrary
{
    /// <summary>
    /// StatusBarColorProvider hands out the next successive statusbar color on each call,
    /// starting again from the first color after a reset
    /// </summary>
    public class StatusBarColorProvider
    {
        private Color[] colors;
        private Color previousColor;
        private Color originalColor;
        private bool resetColour;

        /// <summary>
        /// constructor
        /// </summary>
        public StatusBarColorProvider()
        {
            colors = new[] { Color.Black, Color.DimGray };
            originalColor = Color.Black;
            resetColour = true;

            previousColor = Color.Black;
        }

        /// <summary>
        /// constructor accpeting and array of color to use
        /// </summary>
        /// <param name="colors"></param>
        public StatusBarColorProvider(Color[] colors)
        {
            // Black is the error fallback and the starting previous colour whatever array is
            // passed.
            originalColor = Color.Black;
            this.colors = colors;
            resetColour = true;

            previousColor = Color.Black;
        }

        /// <summary>
        /// method to get the colour
        /// </summary>
        public Color GetColor()
        {
            // A null or empty array throws on colors[0] or in the loop, and the catch returns
            // originalColor, Black, instead.
            try
            {
                //if we are supposed to reset
                if (resetColour == true)
                {
                    //set the color 
                    previousColor = colors[0];
                    // Only the first call after construction takes this branch, because nothing in
                    // this class sets resetColour back to true.
                    resetColour = false;
                }
                else
                {
                    // With two colours this alternates: Black, DimGray, Black. If every entry
                    // equals the previous colour, it stays unchanged.
                    int index = System.Array.IndexOf(colors, previousColor);
                    for (int i = 1; i <= colors.Length; i++)
                    {
                        var color = colors[(index + i) % colors.Length];
                        //use the next theme color after the previous one that differs from it
                        if (previousColor != color)
                        {
                            previousColor = color;
                            break;
                        }
                    }
                }
            }

            catch
            {
                //some exception occured set back to default
                previousColor = originalColor;
            }

            return previousColor;
        }

    }

}
