// Stand-in for Infragistics' masked edit control (Infragistics.Win.UltraWinMaskedEdit, not served),
// see ../../README.md, "Stubs". Only what ControlLibrary's PriceDecorator touches: Mask, PromptChar
// and PromptCharsDisplayMode, over the framework's MaskedTextBox.
namespace Infragistics.Win.UltraWinMaskedEdit
{
    public class MaskedEdit : System.Windows.Forms.MaskedTextBox
    {
        /// <summary>
        /// The mask in Infragistics' notation, where 'n' is an optional digit; the framework's
        /// MaskedTextBox writes an optional digit as '9'.
        /// </summary>
        public new string Mask
        {
            get { return base.Mask.Replace('9', 'n'); }
            set { base.Mask = value.Replace('n', '9'); }
        }

        /// <summary>
        /// Prompt characters shown only while the control has focus are hidden when it loses it.
        /// </summary>
        public PromptCharDisplayMode PromptCharsDisplayMode
        {
            get { return this.promptCharsDisplayMode; }
            set
            {
                this.promptCharsDisplayMode = value;
                this.HidePromptOnLeave = value == PromptCharDisplayMode.ShowWhenControlHasFocus;
            }
        }

        private PromptCharDisplayMode promptCharsDisplayMode;
    }
}
