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
