/*
 * Restricts a WinForms TextBox to numeric text by hooking its key, text-change and validation
 * events. KeyPress saves the text from before each edit, and TextChanged then checks the new text
 * against that copy through IsValidInput. IsValidInput checks each character with
 * CheckSpreadValidation or CheckValidationWhenSpecified; if the text is rejected, TextChanged
 * writes back the saved text or a shortened version of it. The m_isTextBoxLeave flag marks that
 * write-back, so the TextChanged it raises is not checked again. When focus leaves, Validating
 * strips a lone minus or a trailing dot, and Validated clamps the value to its type's range or
 * clears the text.
 */
namespace ControlLibrary
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class NumericalInputDecorator : IDecorator, IDisposable
    {
        /// <summary>
        /// The decorated text box. Every handler and the Text and TextAlign properties act on it,
        /// and Dispose sets it to null.
        /// </summary>
        protected System.Windows.Forms.TextBox NITextBox;
        protected ControlLibrary.AllowedInputTypes m_InputType;
        /// <summary>
        /// Most digits allowed after the dot. -1 means no limit in the checks.
        /// </summary>
        private int m_MaxPrecisionLength = 1;
        private bool m_AllowBlankValue;
        /// <summary>
        /// Most characters allowed before the dot, or in the whole text when there is no dot. -1
        /// means no limit.
        /// </summary>
        private int m_MaxSignificantDigits = -1;
        /// <summary>
        /// The next four fields hold two limit sets, absolute and per. ValueSpecifierChanged copies
        /// one of these sets into the active pair above.
        /// </summary>
        private int m_OriginalPrecision = -1;
        private int m_OriginalMaxSigDigits = -1;
        private int m_PerPrecision = -1;
        private int m_PerMaxSigDigits = -1;
        /// <summary>
        /// Starts true, so the first constructor activates the absolute set. Setting it later does
        /// not switch limits.
        /// </summary>
        private bool m_IsValueAbsolute = true;
        private bool m_AllowCopyPaste;
        /// <summary>
        /// The text from before the current key press. TextChanged writes it back when input is
        /// rejected, and IsValidInput may first replace it with a shortened version of the rejected
        /// text.
        /// </summary>
        private string m_backupValue = string.Empty;
        /// <summary>
        /// Backs IsSpread. It selects CheckSpreadValidation, which also accepts '-' and lets
        /// NUMERIC take a dot.
        /// </summary>
        public bool m_IsSpread;
        /// <summary>
        /// The text as of the latest TextChanged. Both check methods read this field rather than
        /// taking the text as an argument.
        /// </summary>
        protected string m_LatestValue = string.Empty;
        /// <summary>
        /// True when the change came from a key other than backspace or Ctrl+V. In that case only
        /// the one changed character is judged; otherwise the whole text is scanned.
        /// </summary>
        private bool m_IsKeyFirstPress;
        /// <summary>
        /// Set just before the rejected text is replaced, so the TextChanged raised by that
        /// replacement skips validation.
        /// </summary>
        private bool m_isTextBoxLeave;
        private int planNoleng;
        private string m_Mask;

        /// <summary>
        /// A masked edit checks its input by its own mask, so no key handlers are attached.
        /// </summary>
        public NumericalInputDecorator()
        {
        }

        public NumericalInputDecorator(Infragistics.Win.UltraWinMaskedEdit.MaskedEdit edit, bool allowNegatives, bool allowZero)
        {
        }

        /// <summary>
        /// The input mask in the masked edit's notation ('n' a digit).
        /// </summary>
        public string Mask
        {
            get
            {
                return this.m_Mask;
            }
            set
            {
                this.m_Mask = value;
            }
        }

        /// <summary>
        /// Takes the absolute and per limit pairs. Because m_IsValueAbsolute starts true,
        /// ValueSpecifierChanged activates the absolute pair before the handlers are attached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumericalInputDecorator(System.Windows.Forms.TextBox textbox, ControlLibrary.AllowedInputTypes inputType, int absPrecision, int absSig, int perPrecision, int perSig, bool allowBlankValue)
        {
            this.NITextBox = textbox;
            this.m_InputType = inputType;
            this.m_AllowBlankValue = allowBlankValue;
            this.m_OriginalPrecision = absPrecision;
            this.m_OriginalMaxSigDigits = absSig;
            this.m_PerPrecision = perPrecision;
            this.m_PerMaxSigDigits = perSig;
            this.ValueSpecifierChanged(this.m_IsValueAbsolute);
            this.OnIntialization();
        }

        /// <summary>
        /// Significant digits stay at -1 (unlimited) in both sets, because m_MaxSignificantDigits
        /// still holds its initial -1 when it is copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumericalInputDecorator(System.Windows.Forms.TextBox textbox, ControlLibrary.AllowedInputTypes inputType, int maxPrecisionLength, bool allowBlankValue)
        {
            this.NITextBox = textbox;
            this.m_InputType = inputType;
            this.m_MaxPrecisionLength = maxPrecisionLength;
            this.m_AllowBlankValue = allowBlankValue;
            this.m_OriginalPrecision = maxPrecisionLength;
            this.m_OriginalMaxSigDigits = this.m_MaxSignificantDigits;
            this.m_PerPrecision = maxPrecisionLength;
            this.m_PerMaxSigDigits = this.m_MaxSignificantDigits;
            this.OnIntialization();
        }

        /// <summary>
        /// Both limit sets get the same values, so a later call to ValueSpecifierChanged does not
        /// change the active limits.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NumericalInputDecorator(System.Windows.Forms.TextBox textbox, ControlLibrary.AllowedInputTypes inputType, int maxPrecisionLength, bool allowBlankValue, int maxSigDigits)
        {
            this.NITextBox = textbox;
            this.m_InputType = inputType;
            this.m_MaxPrecisionLength = maxPrecisionLength;
            this.m_AllowBlankValue = allowBlankValue;
            this.m_MaxSignificantDigits = maxSigDigits;
            this.m_OriginalPrecision = maxPrecisionLength;
            this.m_OriginalMaxSigDigits = maxSigDigits;
            this.m_PerPrecision = maxPrecisionLength;
            this.m_PerMaxSigDigits = maxSigDigits;
            this.OnIntialization();
        }

        /// <summary>
        /// Judges one character, keyValue, against the whole of m_LatestValue. A rejected character
        /// with validNumSize left at -1 means only that character is dropped. A validNumSize set by
        /// a limit means the text should be kept up to that many characters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckValidationWhenSpecified(int previousDotIndex, int dotIndex, int position, char keyValue, out int validNumSize)
        {
            validNumSize = -1;
            if (char.IsControl(keyValue))
            {
                return false;
            }
            if (!char.IsDigit(keyValue) && (keyValue != '.'))
            {
                return false;
            }
            // Unlike the spread check, NUMERIC also takes no dot here.
            if ((keyValue == '.') && ((this.m_InputType == ControlLibrary.AllowedInputTypes.SHORT) || (this.m_InputType == ControlLibrary.AllowedInputTypes.INT) || (this.m_InputType == ControlLibrary.AllowedInputTypes.LONG) || (this.m_InputType == ControlLibrary.AllowedInputTypes.NUMERIC)))
            {
                return false;
            }
            // previousDotIndex is the dot that existed before this character, so a second dot is
            // rejected.
            if ((previousDotIndex >= 0) && (keyValue == '.'))
            {
                return false;
            }
            if (dotIndex >= 0)
            {
                // The part after the dot is measured over the whole text. For example, with
                // precision 2 and "1.234", dotIndex is 1, so validNumSize = 1 + 1 + 2 = 4, which
                // keeps "1.23".
                if ((this.MaxPrecisionLength != -1) && (this.m_LatestValue.Substring(dotIndex + 1).Length > this.MaxPrecisionLength))
                {
                    validNumSize = (dotIndex + 1) + this.MaxPrecisionLength;
                    return false;
                }
                // dotIndex equals the count of characters before the dot. For example, "12345.6"
                // with a limit of 4 gives 5 > 4, so validNumSize is 4.
                if ((this.MaxSignificantDigits != -1) && (dotIndex > this.MaxSignificantDigits))
                {
                    validNumSize = this.MaxSignificantDigits;
                    return false;
                }
                return true;
            }
            // With no dot, Split returns the whole text, so its full length is compared with the
            // limit.
            if ((this.MaxSignificantDigits != -1) && (this.m_LatestValue.Split(new char[] { '.' })[0].Length > this.MaxSignificantDigits))
            {
                validNumSize = this.MaxSignificantDigits;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Attaches the five handlers and right-aligns the text. Each text box constructor calls
        /// this once. A second call would attach duplicates, so every event would run twice.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void OnIntialization()
        {
            this.NITextBox.Validating += new CancelEventHandler(this.NITextBox_Validating);
            this.NITextBox.Validated += new EventHandler(this.NITextBox_Validated);
            this.NITextBox.TextChanged += new EventHandler(this.NITextBox_TextChanged);
            this.NITextBox.KeyDown += new KeyEventHandler(this.NITextBox_KeyDown);
            this.NITextBox.KeyPress += new KeyPressEventHandler(this.NITextBox_KeyPress);
            this.NITextBox.TextAlign = HorizontalAlignment.Right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NITextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Without AllowCopyPaste, Shift+Insert (paste) and Ctrl+Insert (copy) are blocked here
            // because they produce no KeyPress character to catch. The key code is compared, as
            // Mono's KeyValue carries the modifiers.
            if (!this.m_AllowCopyPaste && e.Shift && (e.KeyCode == Keys.Insert))
            {
                e.Handled = true;
            }
            if (!this.m_AllowCopyPaste && e.Control && (e.KeyCode == Keys.Insert))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Switches the active limits between the absolute and per sets. It does not update
        /// m_IsValueAbsolute and does not check the current text again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ValueSpecifierChanged(bool isAbsolute)
        {
            if (isAbsolute)
            {
                this.m_MaxPrecisionLength = this.m_OriginalPrecision;
                this.m_MaxSignificantDigits = this.m_OriginalMaxSigDigits;
            }
            else
            {
                this.m_MaxPrecisionLength = this.m_PerPrecision;
                this.m_MaxSignificantDigits = this.m_PerMaxSigDigits;
            }
        }

        /// <summary>
        /// Runs before the character is inserted, so the Text read here is the text from before the
        /// edit. '\x0016' is Ctrl+V. Both Ctrl+V and backspace clear m_IsKeyFirstPress, so the next
        /// TextChanged scans the whole text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NITextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Cleared first, so a swallowed paste leaves an empty backup rather than one from an
            // earlier key press.
            this.m_backupValue = string.Empty;
            if ((e.KeyChar == '\x0016') || (e.KeyChar == '\b'))
            {
                this.m_IsKeyFirstPress = false;
                if (!this.AllowCopyPaste && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                this.m_IsKeyFirstPress = true;
            }
            System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox) sender;
            // The backup is what TextChanged writes back if the resulting text is rejected.
            this.m_backupValue = textBox.Text;
            this.planNoleng = textBox.SelectionStart;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NITextBox_TextChanged(object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox) sender;
            // Any exception raised while checking or restoring is swallowed, and the box keeps
            // whatever text it holds.
            try
            {
                this.m_LatestValue = string.Empty;
                this.m_LatestValue = textBox.Text;
                // This TextChanged came from the write-back below. The flag is used up here, and
                // no check is made.
                if (this.m_isTextBoxLeave)
                {
                    this.m_isTextBoxLeave = false;
                    this.m_IsKeyFirstPress = false;
                }
                else
                {
                    // IsValidInput may shorten m_backupValue before it is written back, for
                    // example trimming excess fraction digits instead of undoing the whole edit.
                    bool isValid = this.IsValidInput(textBox);
                    this.m_IsKeyFirstPress = false;
                    if (!isValid)
                    {
                        this.m_isTextBoxLeave = true;
                        textBox.Text = this.m_backupValue;
                        // The caret is placed at the end, because the restored text may be shorter
                        // than the caret position.
                        textBox.SelectionStart = textBox.Text.Length;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs when focus leaves. It drops a lone "-" and one trailing dot, so "12." becomes "12"
        /// before Validated parses it. The event is never cancelled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NITextBox_Validating(object sender, CancelEventArgs e)
        {
            if ((this.NITextBox.Text == "-") && (this.NITextBox.Text.Length == 1))
            {
                this.NITextBox.Text = string.Empty;
            }
            if ((this.NITextBox.Text != null) && this.NITextBox.Text.EndsWith("."))
            {
                this.NITextBox.Text = this.NITextBox.Text.Substring(0, this.NITextBox.Text.Length - 1);
            }
        }

        /// <summary>
        /// Leaves empty text alone. Otherwise it replaces an out-of-range value with its type's
        /// bound; for example, SHORT "40000" becomes "32767". A value that fails to parse, such as
        /// one too large for long, throws and lands in the catch, which clears the text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NITextBox_Validated(object sender, EventArgs e)
        {
            System.Windows.Forms.TextBox textBox = (System.Windows.Forms.TextBox) sender;
            if (textBox.Text.Length == 0)
            {
                return;
            }
            try
            {
                double value;
                switch (this.m_InputType)
                {
                    case ControlLibrary.AllowedInputTypes.SHORT:
                        // sender is NITextBox, so the second line parses the text that the first
                        // line may already have clamped.
                        this.NITextBox.Text = (long.Parse(textBox.Text) < -32768L) ? short.MinValue.ToString() : textBox.Text;
                        this.NITextBox.Text = (long.Parse(textBox.Text) > 32767L) ? 0x7fff.ToString() : textBox.Text;
                        return;

                    case ControlLibrary.AllowedInputTypes.INT:
                        this.NITextBox.Text = (long.Parse(textBox.Text) < -2147483648L) ? int.MinValue.ToString() : textBox.Text;
                        this.NITextBox.Text = (long.Parse(textBox.Text) > 0x7fffffffL) ? 0x7fffffff.ToString() : textBox.Text;
                        return;

                    case ControlLibrary.AllowedInputTypes.LONG:
                    {
                        long longValue = long.Parse(textBox.Text);
                        this.NITextBox.Text = (long.Parse(textBox.Text) < -9223372036854775808L) ? long.MinValue.ToString() : textBox.Text;
                        this.NITextBox.Text = (longValue > long.MaxValue) ? long.MaxValue.ToString() : textBox.Text;
                        return;
                    }
                    case ControlLibrary.AllowedInputTypes.FLOAT:
                        // The literal is float.MaxValue widened to double, so a FLOAT entry is
                        // clamped to float's range.
                        this.NITextBox.Text = (double.Parse(textBox.Text) < -3.4028234663852886E+38) ? float.MinValue.ToString() : textBox.Text;
                        this.NITextBox.Text = (double.Parse(textBox.Text) > 3.4028234663852886E+38) ? float.MaxValue.ToString() : textBox.Text;
                        return;

                    case ControlLibrary.AllowedInputTypes.DOUBLE:
                        this.NITextBox.Text = (double.Parse(textBox.Text) < double.MinValue) ? double.MinValue.ToString() : textBox.Text;
                        this.NITextBox.Text = (double.Parse(textBox.Text) > double.MaxValue) ? double.MaxValue.ToString() : textBox.Text;
                        return;

                    case ControlLibrary.AllowedInputTypes.DECIMAL:
                        // A decimal with all 96 mantissa bits set and scale 0 is decimal.MinValue
                        // or decimal.MaxValue, depending on the sign flag.
                        this.NITextBox.Text = (decimal.Parse(textBox.Text) < new decimal(-1, -1, -1, true, 0)) ? new decimal(-1, -1, -1, true, 0).ToString() : textBox.Text;
                        this.NITextBox.Text = (decimal.Parse(textBox.Text) > new decimal(-1, -1, -1, false, 0)) ? new decimal(-1, -1, -1, false, 0).ToString() : textBox.Text;
                        return;

                    // NUMERIC only needs to parse as a double, and the text is cleared otherwise.
                    // Types handled by the default case are left unchanged.
                    case ControlLibrary.AllowedInputTypes.NUMERIC:
                        value = 0.0;
                        break;

                    default:
                        return;
                }
                if (!double.TryParse(this.NITextBox.Text, out value))
                {
                    this.NITextBox.Text = string.Empty;
                }
            }
            catch
            {
                this.NITextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Returning false makes TextChanged write back m_backupValue. This method may first
        /// shorten that value, so only the offending characters are lost.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsValidInput(System.Windows.Forms.TextBox textBox)
        {
            int validNumSize;
            bool isValid;
            // With no dot, a text longer than the digit limit is rejected here before anything
            // else. m_backupValue keeps the text from before the edit.
            if ((this.m_LatestValue.IndexOf('.') < 0) && (this.MaxSignificantDigits != -1) && (this.MaxSignificantDigits < this.m_LatestValue.Length))
            {
                return false;
            }
            if (this.m_IsKeyFirstPress)
            {
                if (string.IsNullOrEmpty(this.m_LatestValue))
                {
                    return true;
                }
                int position = -1;
                char keyValue = '\0';
                // Finds the typed character as the first index where the new and old texts differ.
                // For example, "12" becoming "132" gives position 1 and key '3'.
                int commonLength = Math.Min(this.m_LatestValue.Length, this.m_backupValue.Length);
                for (int i = 0; i < commonLength; i++)
                {
                    if (this.m_LatestValue[i] != this.m_backupValue[i])
                    {
                        position = i;
                        keyValue = this.m_LatestValue[i];
                        break;
                    }
                }
                // No difference within the common length means the change is at the end. Text that
                // grew gives the appended character; for example, "12" becoming "123" gives
                // position 2.
                if (position == -1)
                {
                    if (this.m_LatestValue.Length > this.m_backupValue.Length)
                    {
                        position = this.m_backupValue.Length;
                    }
                    else
                    {
                        position = this.m_LatestValue.Length - 1;
                    }
                    keyValue = this.m_LatestValue[position];
                }
                int minusIndex = this.m_LatestValue.LastIndexOf('-');
                // A minus after the first position is removed from the restored text. For example,
                // "12-" restores "12".
                if (minusIndex > 0)
                {
                    this.m_backupValue = this.m_LatestValue.Remove(minusIndex, 1);
                    return false;
                }
                int dotIndex = this.m_LatestValue.IndexOf('.');
                int previousDotIndex = this.m_backupValue.IndexOf('.');
                if (this.IsSpread)
                {
                    isValid = this.CheckSpreadValidation(previousDotIndex, dotIndex, position, keyValue, this.IsSpread, out validNumSize);
                }
                else
                {
                    isValid = this.CheckValidationWhenSpecified(previousDotIndex, dotIndex, position, keyValue, out validNumSize);
                }
                // When a limit was exceeded, only the typed character is dropped. For example,
                // precision 2 and "1.23" becoming "1.234" restores "1.23".
                if (validNumSize != -1)
                {
                    this.m_backupValue = this.m_LatestValue.Remove(position, 1);
                }
                return isValid;
            }
            // Paste, backspace and programmatic changes are accepted unchecked unless
            // AllowCopyPaste is on.
            if (!this.m_AllowCopyPaste)
            {
                return true;
            }
            string text = this.m_LatestValue;
            int firstDotIndex = -1;
            int dotPosition = -1;
            // Scans the whole text, tracking the dots. firstDotIndex is set only after a dot's own
            // check, so the first dot is not counted as a duplicate of itself, while any later dot
            // is rejected.
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '.')
                {
                    dotPosition = i;
                }
                if (this.IsSpread)
                {
                    isValid = this.CheckSpreadValidation(firstDotIndex, dotPosition, i, ch, this.IsSpread, out validNumSize);
                }
                else
                {
                    isValid = this.CheckValidationWhenSpecified(firstDotIndex, dotPosition, i, ch, out validNumSize);
                }
                if ((ch == '.') && (firstDotIndex == -1))
                {
                    firstDotIndex = this.m_LatestValue.IndexOf('.');
                }
                // Keeps the prefix before the first bad character. When a limit set validNumSize,
                // the kept part extends up to that size but stops at the first non-digit or extra
                // dot. For example, precision 2 and a pasted "1.2345" fail at the dot with
                // validNumSize 4, which keeps "1.23".
                if (!isValid)
                {
                    int length = i;
                    if (validNumSize != -1)
                    {
                        length = validNumSize;
                        for (int j = i; j < validNumSize; j++)
                        {
                            char current = this.m_LatestValue[j];
                            if (char.IsDigit(current) || ((current == '.') && ((firstDotIndex == -1) || (j == firstDotIndex))))
                            {
                                continue;
                            }
                            length = j;
                            break;
                        }
                    }
                    this.m_backupValue = this.m_LatestValue.Substring(0, length);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Follows CheckValidationWhenSpecified, except that it accepts '-' and lets NUMERIC take a
        /// dot.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool CheckSpreadValidation(int previousDotIndex, int dotIndex, int position, char keyValue, bool isSpread, out int validNumSize)
        {
            validNumSize = -1;
            if (char.IsControl(keyValue))
            {
                return false;
            }
            if (!char.IsDigit(keyValue) && (keyValue != '.'))
            {
                // A '-' is accepted at once, before any limit checks. Its position is checked only
                // in IsValidInput's key-press path.
                return (keyValue == '-');
            }
            if ((keyValue == '.') && ((this.m_InputType == ControlLibrary.AllowedInputTypes.SHORT) || (this.m_InputType == ControlLibrary.AllowedInputTypes.INT) || (this.m_InputType == ControlLibrary.AllowedInputTypes.LONG)))
            {
                return false;
            }
            if ((previousDotIndex >= 0) && (keyValue == '.'))
            {
                return false;
            }
            if (dotIndex >= 0)
            {
                if ((this.MaxPrecisionLength != -1) && (this.m_LatestValue.Substring(dotIndex + 1).Length > this.MaxPrecisionLength))
                {
                    validNumSize = (dotIndex + 1) + this.MaxPrecisionLength;
                    return false;
                }
                if ((this.MaxSignificantDigits != -1) && (dotIndex > this.MaxSignificantDigits))
                {
                    validNumSize = this.MaxSignificantDigits;
                    return false;
                }
                return true;
            }
            if ((this.MaxSignificantDigits != -1) && (this.m_LatestValue.Split(new char[] { '.' })[0].Length > this.MaxSignificantDigits))
            {
                validNumSize = this.MaxSignificantDigits;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Setting this raises TextChanged, which takes the whole-text path. The new text is kept
        /// as set unless AllowCopyPaste is on.
        /// </summary>
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this.NITextBox.Text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this.NITextBox.Text = value;
            }
        }

        /// <summary>
        /// Removes the handlers by creating equal delegates, since delegates on the same target and
        /// method compare equal. NITextBox is null afterwards, so Dispose, Text and TextAlign throw
        /// if used again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.NITextBox.Validating -= new CancelEventHandler(this.NITextBox_Validating);
            this.NITextBox.Validated -= new EventHandler(this.NITextBox_Validated);
            this.NITextBox.TextChanged -= new EventHandler(this.NITextBox_TextChanged);
            this.NITextBox.KeyDown -= new KeyEventHandler(this.NITextBox_KeyDown);
            this.NITextBox.KeyPress -= new KeyPressEventHandler(this.NITextBox_KeyPress);
            this.NITextBox = null;
        }

        public bool AllowBlankValue
        {
            get
            {
                return this.m_AllowBlankValue;
            }
            set
            {
                this.m_AllowBlankValue = value;
            }
        }

        public bool AllowCopyPaste
        {
            get
            {
                return this.m_AllowCopyPaste;
            }
            set
            {
                this.m_AllowCopyPaste = value;
            }
        }

        /// <summary>
        /// Always false, and the setter ignores its value.
        /// </summary>
        public bool AllowSpace
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always false, and the setter ignores its value.
        /// </summary>
        public bool AllowSpecialChars
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads and writes the same field as AllowBlankValue.
        /// </summary>
        public bool AllowBlanks
        {
            get
            {
                return this.m_AllowBlankValue;
            }
            set
            {
                this.m_AllowBlankValue = value;
            }
        }

        /// <summary>
        /// Changing the type after construction does not reclamp the current precision.
        /// </summary>
        public ControlLibrary.AllowedInputTypes InputType
        {
            get
            {
                return this.m_InputType;
            }
            set
            {
                this.m_InputType = value;
            }
        }

        /// <summary>
        /// The same field as InputType.
        /// </summary>
        public ControlLibrary.AllowedInputTypes InputTypes
        {
            get
            {
                return this.m_InputType;
            }
            set
            {
                this.m_InputType = value;
            }
        }

        public bool IsSpread
        {
            get
            {
                return this.m_IsSpread;
            }
            set
            {
                this.m_IsSpread = value;
            }
        }

        /// <summary>
        /// The setter does not call ValueSpecifierChanged, so the active limits stay as they are.
        /// </summary>
        public bool IsValueAbsolute
        {
            get
            {
                return this.m_IsValueAbsolute;
            }
            set
            {
                this.m_IsValueAbsolute = value;
            }
        }

        /// <summary>
        /// Sets the limit on digits before the dot, shared with MaxSignificantDigits, rather than a
        /// total length. It writes only the active value, which ValueSpecifierChanged overwrites.
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this.m_MaxSignificantDigits;
            }
            set
            {
                this.m_MaxSignificantDigits = value;
            }
        }

        /// <summary>
        /// The setter caps the value by type: FLOAT at 7, DOUBLE at 16 and DECIMAL at 28. Every
        /// other type is forced to 1; for example, INT with 5 stores 1. For the three capped types,
        /// -1 passes through as "no limit".
        /// </summary>
        public int MaxPrecisionLength
        {
            get
            {
                return this.m_MaxPrecisionLength;
            }
            set
            {
                switch (this.m_InputType)
                {
                    case ControlLibrary.AllowedInputTypes.FLOAT:
                        this.m_MaxPrecisionLength = (value > 7) ? 7 : value;
                        return;

                    case ControlLibrary.AllowedInputTypes.DOUBLE:
                        this.m_MaxPrecisionLength = (value > 0x10) ? 0x10 : value;
                        return;

                    case ControlLibrary.AllowedInputTypes.DECIMAL:
                        this.m_MaxPrecisionLength = (value > 0x1c) ? 0x1c : value;
                        return;
                }
                this.m_MaxPrecisionLength = 1;
            }
        }

        public int MaxSignificantDigits
        {
            get
            {
                return this.m_MaxSignificantDigits;
            }
            set
            {
                this.m_MaxSignificantDigits = value;
            }
        }

        /// <summary>
        /// Writes the same field as MaxPrecisionLength, but with no cap by input type.
        /// </summary>
        public int Precision
        {
            get
            {
                return this.m_MaxPrecisionLength;
            }
            set
            {
                this.m_MaxPrecisionLength = value;
            }
        }

        /// <summary>
        /// OnIntialization sets this to Right, and setting it here overrides that.
        /// </summary>
        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            get
            {
                return this.NITextBox.TextAlign;
            }
            set
            {
                this.NITextBox.TextAlign = value;
            }
        }
    }
}
