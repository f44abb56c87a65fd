using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
namespace ControlLibrary
{
    /// <summary>
    /// Here we are overriding the text box class to provide our own type of text boxes
    /// </summary>
    public class RENBEMEXTextBox : System.Windows.Forms.TextBox
    {

		/// <summary>
		/// These are the standard Win32 message numbers for focus gain, focus loss, paint and
		/// background erase.
		/// </summary>
		private const int WM_SETFOCUS = 7;
		private const int WM_KILLFOCUS = 8;
		private const int WM_PAINT = 0xf;
		private const int WM_ERASEBKGND = 14;
		//variable to check if the prompt is active
		private bool mPrompted = true;

        #region Variable Declarations
        //Component container
        private System.ComponentModel.IContainer components;
        //tooltip shared by every hover
        private ToolTip mToolTip = null;
		//variables for prompt
        private bool showingPrompt = true;
        private string mPromptText = "";
        private Color mPromptForeColor = SystemColors.GrayText;
        private Font mPromptFont;

        //Decoartor type and instance
        private DecoratorType _Decorator;
        private IDecorator objDecorator = null;
        //variables to hold the attributes
        private bool _AllowCopyPaste = false;
        private bool _SelectTextOnEnter = false;
        private bool _AllowBlanks = true;
        /// <summary>
        /// Defaults give an integer box of at most 10 characters with a precision of 2, blanks
        /// allowed and no spaces or special characters.
        /// </summary>
        private int _MaxCharLength = 10;
        private int _Precision = 2;
        private AllowedInputTypes _InputTypes = AllowedInputTypes.INT;
        private bool _AllowSpecialChars = false;
        private bool _AllowSpace = false;
        #endregion


        /// <summary>
        /// Dispose method for the control to dispose any managed or unmanaged resources attached to it.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is disposed here; the decorator is disposed only when
            // SetDecorator replaces it.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #region "Constructor Etc."
        /// <summary>
        /// Constructor
        /// </summary>
        public RENBEMEXTextBox()
        {          
            // The hint font starts as the control's own font; setting PromptFont later replaces
            // it.
            this.PromptFont = this.Font;
            //
            // This call is required by the Windows Form Designer.
            //
            InitializeComponent();
            // The decorator is built in the constructor because every property setter writes
            // through objDecorator and would throw if it were null.
            this.SetDecorator();
        }
        #endregion
        #region "Properties"
        /// <summary>
        /// GETS/SETS the decoartor type to use 
        /// </summary>
        [Browsable(true)]
        [Description("This will decide the decorator attached to the text box, Text decoraot, Numerical decorator or Price decorator")]
        public DecoratorType Decorator
        {
            get
            {
                return _Decorator;
            }
            set
            {
                this._Decorator = value;
                this.SetDecorator();
            }
        }
        /// <summary>
        /// GET/SET the property to set if copy allowed on the text box
        /// </summary>
        [Browsable(true)]
        [Description("Whether to allow copy paste or not")]
        public bool AllowCopyPaste
        {
            get { return _AllowCopyPaste; }
            set
            {
                _AllowCopyPaste = value;
                // The decorator is updated before the context menu so both hold the same
                // copy/paste setting.
                objDecorator.AllowCopyPaste = value;
                //An empty context menu hides the default copy paste menu
                if (_AllowCopyPaste)
                    this.ContextMenu = null;
                else
                    this.ContextMenu = new ContextMenu();
            }
        }
        /// <summary>
        /// Gets/Sets the property to allow select the text in the text boxon entering
        /// </summary>
        [Browsable(true)]
        [Description("Select the text in the text box when the focus enters the textbox.")]
        public bool SelectTextOnEnter
        {
            get { return _SelectTextOnEnter; }
            set { _SelectTextOnEnter = value; }
        }
        /// <summary>
        /// Gets/Sets the property to allow blank on the text box
        /// </summary>
        [Browsable(true)]
        [Description("Allow blank value in the text box.")]
        public bool AllowBlanks
        {
            get
            {
                return _AllowBlanks;
            }
            set
            {
                _AllowBlanks = value;
                objDecorator.AllowBlanks = _AllowBlanks;
            }
        }
        /// <summary>
        /// Gets/Sets the property of max length of the text box.
        /// </summary>
        [Browsable(true)]
        [Description("Max length.")]
        public int MaxCharLength
        {
            get
            {
                return _MaxCharLength;
            }
            set
            {
                _MaxCharLength = value;
                objDecorator.MaxLength = _MaxCharLength;
            }
        }
        /// <summary>
        /// Gets/Sets the property of allowed fraction precision to be allowed in the text box. Not used in case 
        /// of Text decorator.
        /// </summary>
        [Browsable(true)]
        [Description("The precision of the text box, not used in case of Text decorator.")]
        public int Precision
        {
            get
            {
                return _Precision;
            }
            set
            {
                _Precision = value;
                objDecorator.Precision = _Precision;
            }
        }
        /// <summary>
        /// Gets/Sets the property to allow number, decimal or both. Not used in case of Text decorator.
        /// </summary>
        [Browsable(true)]
        [Description("The input type, Not used in case of Text decorator.")]
        public AllowedInputTypes InputTypes
        {
            get
            {
                return _InputTypes;
            }
            set
            {
                _InputTypes = value;
                objDecorator.InputTypes = _InputTypes;
            }
        }
        /// <summary>
        /// Get/Set the property to allow the special characters in the text box.
        /// </summary>
        [Browsable(true)]
        [Description("True to allow special characters.")]
        public bool AllowSpecialChars
        {
            get
            {
                return _AllowSpecialChars;
            }
            set
            {
                _AllowSpecialChars = value;
                objDecorator.AllowSpecialChars = _AllowSpecialChars;
            }
        }
        /// <summary>
        /// Gets/Sets the property for allow space in the text box.
        /// </summary>
        [Browsable(true)]
        [Description("True to allow spaces in the text box.")]
        public bool AllowSpace
        {
            get
            {
                return _AllowSpace;
            }
            set
            {
                _AllowSpace = value;
                objDecorator.AllowSpace = _AllowSpace;
            }
        }
        /// <summary>
        /// Gets/Sets the property for custom prompt text for the text box.
        /// </summary>
        [Category("Appearance"), Browsable(true), 
        Description("The prompt text to display when there is nothing in the Text property."), 
        EditorBrowsable(EditorBrowsableState.Always),
        ]
        public string PromptText
        {
            get
            {
                return mPromptText;
            }
            set
            {
                // Trim throws on null, so PromptText cannot be set to null; surrounding spaces are
                // removed before drawing.
                mPromptText = value.Trim();
                // If your app is doing its own painting, make sure to call Invalidate() at the end of this property!
                this.Invalidate();
            }
        }
        /// <summary>
        /// Prompt foreground color
        /// </summary>
        [Category("Appearance"), Browsable(true), 
        Description("The ForeColor to use when displaying the PromptText."), 
        EditorBrowsable(EditorBrowsableState.Always)]
        public Color PromptForeColor
        {
            get
            {
                return mPromptForeColor;
            }
            set
            {
                mPromptForeColor = value;
                // If your app is doing its own painting, make sure to call Invalidate() at the end of this property!
                this.Invalidate();
            }
        }
        /// <summary>
        /// The prompt font.
        /// </summary>
        [Category("Appearance"), Browsable(true), 
        Description("The Font to use when displaying the PromptText."), 
        EditorBrowsable(EditorBrowsableState.Always),
        ]
        public Font PromptFont
        {
            get
            {
                return mPromptFont;
            }
            set
            {
                mPromptFont = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Gets the decorator instance attached to the text box.
        /// </summary>
        public IDecorator DecoratorInUse
        {
            get
            {
                return objDecorator;
            }
        }

        #endregion
        #region "Overrides"
        /// <summary>
        /// This event handler is to show the text of the text box as ToolTip, if the mouse cursor hovers inside 
        /// and there is text available.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseHover(EventArgs e)
        {
            // One ToolTip is reused for every hover with text; an empty box shows no tooltip.
            if (this.Text != string.Empty)
            {
                if (mToolTip == null)
                {
                    if (components == null)
                        components = new Container();
                    mToolTip = new ToolTip(components);
                }
                mToolTip.SetToolTip(this, this.Text);
            }
            base.OnMouseHover(e);
        }
        /// <summary>
        /// This event handler is to select the text in the text box, if the mouse focus comes inside 
        /// the text box and the respective property is true.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            // An empty box is never selected, even when SelectTextOnEnter is true.
            if (this.Text.Length > 0)
            {
                if (_SelectTextOnEnter)
                {
                    SelectAll();
                }
            }
            base.OnEnter(e);
        }
        /// <summary>
        /// At any time if the alignment of the text in the text box is changed, this event handler needs to call the 
        /// text repainting of the pormpt.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextAlignChanged(EventArgs e)
        {
            base.OnTextAlignChanged(e);
            // The prompt's rectangle and flags depend on TextAlign, so a repaint is forced once
            // the alignment changes.
            this.Invalidate();
        }
        /// <summary>
        /// Code to put on the prompt text over the text box whenever needed.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base paint runs first so the prompt is drawn on top of it.
            base.OnPaint(e);
            // If there's no focus and the Text is empty
            if (Text.Length == 0 && mPrompted == true)
            {
                DrawTextPrompt(e.Graphics);
            }
        }

		protected override void WndProc(ref Message m)
		{
			//Swallow the right button down (WM_RBUTTONDOWN) when copy paste is not allowed
			if (!_AllowCopyPaste && m.Msg == 516)
				return;
			switch(m.Msg)
			{
				// The prompt is shown only while the box lacks focus; these flags track focus from
				// the raw messages so the hint vanishes as soon as the caret arrives.
				case WM_SETFOCUS :
					mPrompted = false;
					break;
				case WM_KILLFOCUS :
					mPrompted = true;
					break;
			}
			base.WndProc(ref m);
			// Controls without UserPaint never get OnPaint, so the hint is drawn here after the
			// native paint; drawing it before base.WndProc would let the native paint cover it.
			if (m.Msg == WM_PAINT && mPrompted && this.Text.Length == 0 && !this.GetStyle(ControlStyles.UserPaint))
			{
				DrawTextPrompt();
			}
		}

        /// <summary>
        /// The function to actuall display the text on the screen.
        /// </summary>
        protected virtual void DrawTextPrompt()
        {
            // CreateGraphics is used because the WM_PAINT path has no PaintEventArgs; the using
            // block frees the Graphics after each draw.
            using (Graphics g = this.CreateGraphics())
            {
                this.DrawTextPrompt(g);
            }

        }
        /// <summary>
        /// The funciton to actuall display the text on the screen.
        /// </summary>
        /// <param name="g"></param>
        protected virtual void DrawTextPrompt(Graphics g)
        {
            // EndEllipsis cuts a hint that is too long with "..." rather than wrapping it;
            // NoPadding keeps the offsets below as the only spacing.
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.NoPadding;
            Rectangle rect = this.ClientRectangle;
            // We need to update the drawing rectangle a bit depending on the text alignment
            switch (this.TextAlign)
            {
                // Left-aligned text gets a one-pixel shift right and down so the hint lines up
                // with where typed text starts.
                case HorizontalAlignment.Left:
                    flags = flags;
                    // A little bit of padding on the left side
                    rect.Offset(1, 1);
                    break;
                // Centre and right alignment shift only down by one pixel, since the horizontal
                // spot comes from the flags.
                case HorizontalAlignment.Center:
                    flags |= TextFormatFlags.HorizontalCenter;
                    // A little bit of padding on the top
                    rect.Offset(0, 1);
                    break;
                case HorizontalAlignment.Right:
                    flags |= TextFormatFlags.Right;
                    // A little bit of padding on the top
                    rect.Offset(0, 1);
                    break;
                default:
                    // By this point everything should be okay.
                    break;
            }
            // The control's BackColor is passed as the background so the hint blends with the box
            // instead of drawing a separate block.
            TextRenderer.DrawText(g, mPromptText, mPromptFont, rect, mPromptForeColor, this.BackColor, flags);
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Creates an instance of the decorator to use 
        /// </summary>
        private void SetDecorator()
        {
            // The old decorator is disposed before a new one is made, so only one decorator at a
            // time is attached to this text box.
            if (objDecorator != null)
            {
                ((IDisposable)objDecorator).Dispose();
            }
            // A DecoratorType outside these three cases leaves objDecorator unchanged after
            // disposal, so the property setters below would then write to a disposed instance.
            switch (_Decorator)
            {
                case DecoratorType.TextDecorator:
                    objDecorator = new TextDecorator((TextBox)this, _AllowBlanks, _MaxCharLength, _AllowSpecialChars, _AllowSpace, _AllowCopyPaste);
                    break;
                case DecoratorType.NumericalDecorator:
                    objDecorator = new NumericalInputDecorator((TextBox)this, _InputTypes, _Precision, _AllowBlanks, _MaxCharLength);
                    objDecorator.AllowCopyPaste = _AllowCopyPaste;
                    break;
                case DecoratorType.PriceDecorator:
                    // Convert.ToInt16 throws OverflowException when MaxCharLength is above 32767
                    // or below -32768, so a Price decorator caps the length at the Int16 range.
                    objDecorator = new PriceDecorator((TextBox)this, _Precision, Convert.ToInt16(_MaxCharLength));
                    objDecorator.AllowCopyPaste = _AllowCopyPaste;
                    break;
            }
            // Every stored setting is pushed again after construction, so a decorator always
            // starts with the current values even where its constructor takes fewer arguments.
            if (objDecorator != null)
            {
                objDecorator.AllowBlanks = _AllowBlanks;
                objDecorator.AllowSpace = _AllowSpace;
                objDecorator.AllowSpecialChars = _AllowSpecialChars;
                objDecorator.InputTypes = _InputTypes;
                objDecorator.MaxLength = _MaxCharLength;
                objDecorator.Precision = _Precision;
                // TextAlign is passed on last so the decorator matches the alignment the box has
                // now.
                objDecorator.TextAlign = this.TextAlign;
            }
        }        
        #endregion
    }
}
