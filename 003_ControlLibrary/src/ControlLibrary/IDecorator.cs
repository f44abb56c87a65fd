/*
 * Declares the input settings a disposable decorator exposes: length and precision limits, blank
 * and character rules, accepted input types, text and alignment, and copy-paste permission.
 */
namespace ControlLibrary 
{
    using System;
    using System.Windows.Forms;

    public interface IDecorator : IDisposable
    {
        int MaxLength { get; set; }
        int Precision { get; set; }
        bool AllowBlanks { get; set; }
        AllowedInputTypes InputTypes { get; set; }
        bool AllowSpecialChars { get; set; }
        bool AllowSpace { get; set; }
        string Text { get; set; }
        HorizontalAlignment TextAlign { get; set; }
        bool AllowBlankValue { get; set; }
        bool AllowCopyPaste { get; set; } 
    }
}
