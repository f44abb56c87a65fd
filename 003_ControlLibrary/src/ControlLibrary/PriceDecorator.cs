namespace ControlLibrary
{
    using Infragistics.Win.UltraWinMaskedEdit;

    public class PriceDecorator : NumericalInputDecorator
    {
        public PriceDecorator()
        {
            // Six whole digits and two decimals; the edit constructor sets the same mask on the
            // control itself.
            base.Mask = "nnnnnn.nn";
        }

        /// <summary>
        /// Decimal input on a TextBox with the given number of decimals and at most maxLength
        /// integer digits.
        /// </summary>
        public PriceDecorator(System.Windows.Forms.TextBox textbox, int precision, short maxLength) : base(textbox, AllowedInputTypes.DECIMAL, precision, false, maxLength)
        {
        }

        public PriceDecorator(MaskedEdit edit, bool allowNegatives = false, bool allowZero = true) : base(edit, allowNegatives, allowZero)
        {
            edit.Mask = "nnnnnn.nn";
            // A space prompt leaves unfilled positions blank instead of showing placeholder
            // characters.
            edit.PromptChar = ' ';
            edit.PromptCharsDisplayMode = PromptCharDisplayMode.ShowWhenControlHasFocus;
        }
    }
}
