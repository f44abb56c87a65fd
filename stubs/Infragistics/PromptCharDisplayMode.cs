// Stand-in for Infragistics' PromptCharDisplayMode (Infragistics.Win.UltraWinMaskedEdit, not served),
// see ../../README.md, "Stubs". Only the member ControlLibrary's PriceDecorator uses.
namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum PromptCharDisplayMode
    {
        ShowWhenControlHasFocus
    }
}
