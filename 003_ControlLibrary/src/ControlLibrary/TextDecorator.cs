namespace ControlLibrary
{
    using System;
    using System.Windows.Forms;
    using System.Security.Permissions;
    /// <summary>
    /// TextDecorator class can be used to decorate a Windows TextBox or a C1 TextBox
    /// as a specific input type. Input such as Integer, Float, Alphabet 
    /// Alphanumeric can be accepted and invalid characters will be ignored. 
    /// using this class.
    /// On every such decorated TextBox the MAXLIMIT property can also be used 
    /// to restrict the size of the string thats can be entered in the TextBox
    /// whereas the property ALLOWBLANK can be used to stop the TextBox from 
    /// accepting a null value
    /// </summary>
    public class TextDecorator : IDecorator, IDisposable
    {
        protected TextBoxBase NITextBox = null;
        #region Private variables
        /// <summary>
        /// allowBlank is a private variable that helps in checking for blank value 
        /// in the textbox the AllowBlank property is associated with it
        /// </summary>
        private bool allowBlank;
        private char[] allowedSpecialChars = null;
        /// <summary>
        /// -1 means no length limit. Both the KeyPress and TextChanged checks apply only when the
        /// value is 0 or more.
        /// </summary>
        private int maxLength = -1;
        private bool specialCharsAllowed = true;
        private bool spaceAllowed = true;
        private bool copyPasteAllowed = false;
        private bool numericCharsAllowed = true;
        private bool keyDownHandled = false;
        /// <summary>
        /// This is the last text that passed the checks in TextBox_TextChanged. It starts empty, so
        /// a forbidden character in the first change clears the box.
        /// </summary>
        private string previousText = string.Empty;
        #endregion
        #region Delegates
        public bool AllowNumericChars
        {
            get { return numericCharsAllowed; }
            set { numericCharsAllowed = value; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// TextDecorator class constructor used for initializing the class with a 
        /// Textbox that needs to be decorated and value for allowing blank entries 
        /// it is necessary to pass the Textbox and allow blank parameters
        /// while using a generic textbox.
        /// </summary>
        /// <param name="textbox">pass a Textbox</param>
        /// <param name="allowBlankValue">if true then the blank entries will be allowed 
        /// and not if false</param>
        public TextDecorator(TextBoxBase textbox, bool allowBlankValue)
        {
            this.NITextBox = textbox;
            allowBlank = allowBlankValue;
            this.OnIntialization();
        }

        /// <summary>
        /// TextDecorator class constructor used for initializing the class with a 
        /// Textbox that needs to be decorated and value for allowing blank entries
        /// and maximum length for the text to be entered. 
        /// it is necessary to pass the Textbox and allow blank parameters
        /// while using a generic textbox but a max length is optional.
        /// </summary>
        /// <param name="textbox">pass a Textbox</param>
        /// <param name="allowBlankValue">if true then the blank entries will be allowed 
        /// and not if false</param>
        /// <param name="maxSize">pass the maximum size of the text that will be in this
        /// textbox after all the entries</param>
        public TextDecorator(TextBoxBase textbox, bool allowBlankValue, int maxSize)
        {
            this.NITextBox = textbox;
            this.maxLength = maxSize;
            this.allowBlank = allowBlankValue;
            this.OnIntialization();
        }
        /// <summary>
        /// TextDecorator class constructor used for initializing the class with a 
        /// Textbox that needs to be decorated and value for allowing blank entries
        /// maximum length for the text to be entered, allowing or preventing special 
        /// characters and spaces.
        /// it is necessary to pass the Textbox and allow blank parameters
        /// while using a generic textbox but a max length, special char and space
        /// usage parameters are optional.
        /// </summary>
        /// <param name="textbox">pass a Textbox</param>
        /// <param name="allowBlankValue">if true then the blank entries will be allowed 
        /// and not if false</param>
        /// <param name="maxSize">pass the maximum size of the text that will be in this
        /// textbox after all the entries</param>
        /// <param name="allowSpecialCharacters">if true then allow special characters
        /// if false then doesnt allow special characters</param>
        /// <param name="allowSpace">if true then allow spaces, if false then doesnt allow
        /// spaces</param>
        public TextDecorator(TextBoxBase textbox, bool allowBlankValue, int maxSize,
            bool allowSpecialCharacters, bool allowSpace)
        {
            this.NITextBox = textbox;
            this.allowBlank = allowBlankValue;
            this.maxLength = maxSize;
            specialCharsAllowed = allowSpecialCharacters;
            spaceAllowed = allowSpace;
            this.OnIntialization();
        }
        /// <summary>
        /// TextDecorator class constructor used for initializing the class with a 
        /// Textbox that needs to be decorated and value for allowing blank entries
        /// maximum length for the text to be entered, allowing or preventing special 
        /// characters and spaces.
        /// it is necessary to pass the Textbox and allow blank parameters
        /// while using a generic textbox but a max length, special char and space
        /// usage parameters are optional.
        /// </summary>
        /// <param name="textbox">pass a Textbox</param>
        /// <param name="allowBlankValue">if true then the blank entries will be allowed 
        /// and not if false</param>
        /// <param name="maxSize">pass the maximum size of the text that will be in this
        /// textbox after all the entries</param>
        /// <param name="allowSpecialCharacters">if true then allow special characters
        /// if false then doesnt allow special characters</param>
        /// <param name="allowSpace">if true then allow spaces, if false then doesnt allow
        /// spaces</param>
        /// <param name="allowCopyPaste">true to allow copy-paste else to block copy-paste</param>
        public TextDecorator(TextBoxBase textbox, bool allowBlankValue, int maxSize,
            bool allowSpecialCharacters, bool allowSpace, bool allowCopyPaste)
        {
            this.NITextBox = textbox;
            specialCharsAllowed = allowSpecialCharacters;
            spaceAllowed = allowSpace;
            this.maxLength = maxSize;
            allowBlank = allowBlankValue;
            copyPasteAllowed = allowCopyPaste;
            this.OnIntialization();
        }
        #endregion

        #region properties
        /// <summary>
        /// set to true to allow blank entries and set to false to 
        /// disable the blank entries in the associated textbox
        /// </summary>
        /// <value>True or False</value>
        public bool AllowBlankValue
        {
            get { return allowBlank; }
            set { allowBlank = value; }
        }
        /// <summary>
        /// get/set the alignment of the text inside the Framework branded TextBox
        /// </summary>
        public HorizontalAlignment TextAlign
        {
            get
            {
                // Other TextBoxBase types, such as RichTextBox, have no TextAlign here. They
                // report Left, and setting the value is ignored.
                TextBox tb = NITextBox as TextBox;
                if (tb != null) return tb.TextAlign;
                return HorizontalAlignment.Left;
            }
            set
            {
                TextBox tb = NITextBox as TextBox;
                if (tb != null)
                {
                    tb.TextAlign = value;
                }
            }
        }
        /// <summary>
        /// set to true to allow copy-paste entries and set to false to 
        /// disable the copy-paste entries in the associated textbox
        /// </summary>
        /// <value>True or False</value>
        public bool AllowCopyPaste
        {
            get { return copyPasteAllowed; }
            set { copyPasteAllowed = value; }
        }
        #endregion
        #region functions
        /// <summary>
        /// private function called by the constructor to initialize the events of 
        /// the Textbox
        /// </summary>
        protected void OnIntialization()
        {
            TextBox textBox = NITextBox as TextBox;
            if (textBox != null)
            {
                // Every decorated TextBox starts left-aligned, overriding any alignment set before
                // construction.
                textBox.TextAlign = HorizontalAlignment.Left;
            }
            // Handlers are attached once per decorator. Two decorators on the same box would each
            // filter every key.
            NITextBox.KeyPress += new
                                  KeyPressEventHandler(TextBox_KeyPress);
            NITextBox.KeyDown += new KeyEventHandler(TextBox_KeyDown);
            NITextBox.TextChanged += new EventHandler(TextBox_TextChanged);
            // The list starts as the shared GenericMethods array. ExcludedSpecialChars builds a
            // new array, so it leaves the shared one untouched. The AllowedSpecialChars setter
            // stores whatever reference it is given.
            allowedSpecialChars = Common.GenericMethods.Instance.CharArray;
        }

        /// <summary>
        /// Private function called by the OnIntialization to handle the KeyDown event.
        /// this function blocks the copy and paste key-combinations when 
        /// copy-paste is not allowed.
        /// </summary>
        /// <param name="sender">the textbox</param>
        /// <param name="e">KeyDown event parameter</param>
        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Reset on every key so a block from an earlier key never carries over to the next
            // KeyPress.
            keyDownHandled = false;
            if (copyPasteAllowed == false)
            {
                // The key codes C, V and Insert are compared (Mono's KeyValue carries the
                // modifiers). Together with the Shift+Insert branch they block Ctrl+C, Ctrl+V, Ctrl+Insert and Shift+Insert when
                // copy-paste is off. Right-click menu paste is not caught here and is only
                // filtered later in TextBox_TextChanged.
                if ((e.Control) && (e.KeyCode == Keys.C))
                {
                    e.Handled = true;
                }
                else if ((e.Control) && (e.KeyCode == Keys.V))
                {
                    e.Handled = true;
                }
                else if ((e.Control) && (e.KeyCode == Keys.Insert))
                {
                    e.Handled = true;
                }
                else if ((e.Shift) && (e.KeyCode == Keys.Insert))
                {
                    e.Handled = true;
                }
            }
            // KeyDown fires before KeyPress for the same key. The flag carries this key's blocked
            // state over so that TextBox_KeyPress can also drop the character that the blocked
            // combination would produce.
            keyDownHandled = e.Handled;
        }

        /// <summary>
        /// Text property gets or sets the text in the decorated textbox
        /// </summary>
        /// <value>String Value</value>
        public string Text
        {
            get
            {
                return NITextBox.Text;
            }
            set
            {
                NITextBox.Text = value;
            }
        }

        /// <summary>
        /// Private function called by the OnIntialization to handle the KeyPress event.
        /// this function checks for text masking properties
        /// </summary>
        /// <param name="sender">the textbox</param>
        /// <param name="e">key press event parameters</param>
        private void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (keyDownHandled)
            {
                e.Handled = true;
                return;
            }
            bool canPaste = true;
            TextBoxBase textBox = (TextBoxBase)sender;
            // Character 22 is the control character that Ctrl+V produces. This is a second barrier
            // in case KeyDown did not mark the paste as handled.
            if (e.KeyChar == 22)
            {
                canPaste = copyPasteAllowed;
            }
            if (!canPaste)
            {
                e.Handled = true;
                return;
            }
            string validChars = e.KeyChar.ToString();
            int keyCode = e.KeyChar;
            // Printable ASCII runs from 32 to 126. Outside that range, control characters such as
            // backspace pass through. DEL (127), 30, 31 and every non-control character (for
            // example an accented letter) are blocked, and validChars is emptied so the
            // special-character test below cannot match.
            if ((keyCode < 32) || (keyCode > 126))
            {
                if ((keyCode == 127) || (keyCode == 30) || (keyCode == 31) ||
                    !char.IsControl(e.KeyChar))
                {
                    validChars = string.Empty;
                    e.Handled = true;
                }
            }
            // validChars holds at most one character, so this tests whether the typed key is in
            // the allowed-special list. The method returns on a match in either case, so special
            // characters skip the digit, space and length checks.
            if (validChars.IndexOfAny(this.allowedSpecialChars, 0, validChars.Length) > -1)
            {
                if (specialCharsAllowed == false)
                {
                    e.Handled = true;
                }
                return;
            }
            // When digits are blocked, a digit is refused here; other keys go on to the space,
            // backspace and length checks below.
            if (numericCharsAllowed == false)
            {
                // Don't allow digits as per the Allow Numbers property
                if (Char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                    return;
                }
            }
            // Spaces return before the length check, so with spaces allowed they are accepted even
            // at MaxLength. TextBox_TextChanged then trims the text back to the limit.
            if (e.KeyChar == ' ')
            {
                // a blank character is getting typed
                // the AllowSpace bool decides whether to allow it or not
                if (spaceAllowed == false)
                {
                    e.Handled = true;
                }
                // return because we dont want to check for
                // whether the length is getting exceeded by this new character
                return;
            }
            // Backspace only shortens the text, so it skips the length check.
            if (e.KeyChar == 8)
            {
                return;
            }
            // checks for any exceptions with the length of the characters
            if (MaxLength > -1)
            {
                // Replacing a selection frees its characters. For example, with Text of 10 chars,
                // 3 selected and MaxLength 8, 10 - 3 = 7 < 8, so the key is accepted. With nothing
                // selected and 8 chars, it is blocked.
                if ((textBox.Text.Length - textBox.SelectedText.Length) >= MaxLength)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Private function called by the OnIntialization to handle the TextChanged event.
        /// this function checks for text masking properties
        /// </summary>
        /// <param name="sender">the textbox</param>
        /// <param name="e">text changed event parameters</param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // This local shadows the field of the same name and refers to the box that raised the
            // event.
            TextBoxBase NITextBox = (TextBoxBase)sender;
            // This is captured before any trimming, so the special-character test below looks at
            // the untrimmed text.
            string specialChars = NITextBox.Text;

            if (maxLength > -1)
            {
                if (NITextBox.Text.Length > maxLength)
                {
                    // This catches text that bypasses KeyPress, such as pasted or programmatic
                    // text. For example, 12 chars with maxLength 10 keeps the first 10. Assigning
                    // Text raises TextChanged again, and that nested call sees text within the
                    // limit.
                    NITextBox.Text = NITextBox.Text.Substring(0, maxLength);

                    // The caret is placed at the end of the trimmed text, since assigning Text
                    // moves it.
                    NITextBox.Select((NITextBox.TextLength - 0), 0);
                }
            }
            if ((specialChars.IndexOfAny(this.allowedSpecialChars, 0, specialChars.Length)
                    > -1))
            {
                if (specialCharsAllowed == false)
                {
                    // Any forbidden character in the whole text restores the last accepted text
                    // rather than removing just that character. The assignment re-enters this
                    // handler, which then records the restored text as previousText.
                    NITextBox.Text = previousText;
                }
            }
            // The text that survived all checks becomes the fallback for the next revert.
            previousText = NITextBox.Text;
        }
        #endregion functions

        #region Dispose
        /// <summary>
        /// Dispose function is used to destory an object or to set it null 
        /// and to dispose unused memory.
        /// </summary>
        public void Dispose()
        {
            // A new delegate with the same target and method compares equal, so this removes the
            // handlers added in OnIntialization.
            NITextBox.KeyDown -= new KeyEventHandler(this.TextBox_KeyDown);
            NITextBox.KeyPress -= new KeyPressEventHandler(TextBox_KeyPress);
            NITextBox.TextChanged -= new EventHandler(this.TextBox_TextChanged);
            // After Dispose, the Text property and the TextAlign setter no longer have a box to
            // act on.
            NITextBox = null;
        }
        #endregion
        /// <summary>
        /// This removes every character in value from the allowed-special list. For example,
        /// allowed {'#','@','$'} with value {'@'} leaves {'#','$'}. value must not be null.
        /// Characters in value that are not in the list are ignored, and repeats are harmless.
        /// </summary>
        public char[] ExcludedSpecialChars
        {
            set
            {
                // a temporary array that will contain all the values of the special characters
                // that remain allowed once the excluded characters are taken out
                char[] NIExcludedChars;
                // temporary variables used as counters
                int excludedIndex = 0;
                int NITempCount = 0;
                int NIVCount;
                bool isExcluded = false;
                // iterate all the allowd special characters to exlude all
                // excludable special characters
                NIExcludedChars = new char[allowedSpecialChars.Length];
                {
                    NITempCount = 0;
                    for (NIVCount = 0; (NIVCount <
                            allowedSpecialChars.Length); NIVCount++)
                    {
                        isExcluded = false;
                        // iterate all the excluded special characters to check
                        // whether its allowed
                        for (excludedIndex = 0; (excludedIndex <
                                value.Length); excludedIndex++)
                        {
                            if (allowedSpecialChars[NIVCount] == value[excludedIndex])
                            {
                                isExcluded = true;
                                break;
                            }
                        }
                        if (isExcluded == false)
                        {
                            NIExcludedChars[NITempCount] =
                                allowedSpecialChars[NIVCount];
                            NITempCount++;
                        }
                    }
                }
                // Trims the unused tail, so that IndexOfAny never matches the '\0' padding.
                Array.Resize(ref NIExcludedChars, NITempCount);
                allowedSpecialChars = NIExcludedChars;
            }
        }
        #region Decorator implementation
        /// <summary>
        /// get/set the  maximum number of characters allowed in the TextBox
        /// </summary>
        public int MaxLength
        {
            get
            {
                return this.maxLength;
            }
            set
            {
                // The new limit is checked against future key presses and text changes only. Text
                // already in the box is not trimmed here.
                this.maxLength = value;
            }
        }
        public int Precision
        {
            // This decorator has no decimal handling, so Precision is fixed at -1 and the setter
            // is ignored.
            get { return -1; }
            set { }
        }
        /// <summary>
        ///  get/set wether the TextBox is allowed blank or not
        /// </summary>
        public bool AllowBlanks
        {
            get
            {
                return this.allowBlank;
            }
            set
            {
                this.allowBlank = value;
            }
        }
        /// <summary>
        /// get the allowed input type in the TextBox, always FLOAT.
        /// </summary>
        public AllowedInputTypes InputTypes
        {
            get
            {
                // The setter is ignored, and the reported type stays FLOAT whatever input rules
                // are set.
                return AllowedInputTypes.FLOAT;
            }
            set
            {
            }
        }
        /// <summary>
        /// get/set the allowed special characters the TextBox can accept
        /// </summary>
        ///<param name="array">a character array of special chars</param>
        public char[] AllowedSpecialChars
        {
            get
            {
                return this.allowedSpecialChars;
            }
            set
            {
                this.allowedSpecialChars = value;
            }
        }
        /// <summary>
        /// get/set wether special characters are allowed in the TextBox
        /// </summary>
        /// <value>True or False</value>
        public bool AllowSpecialChars
        {
            get
            {
                return specialCharsAllowed;
            }
            set
            {
                specialCharsAllowed = value;
            }
        }
        /// <summary>
        /// get/set wether Space characters are allowed in the TextBox
        /// </summary>
        /// <value>True or False</value>
        public bool AllowSpace
        {
            get
            {
                return spaceAllowed;
            }
            set
            {
                spaceAllowed = value;
            }
        }
        #endregion
    }
}
