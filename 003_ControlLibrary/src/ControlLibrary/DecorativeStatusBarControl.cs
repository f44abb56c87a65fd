using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;

namespace ControlLibrary
{
    /// <summary>
    /// Formats a status bar control.
    /// </summary>
    public class DecorativeStatusBarControl : StatusBar
    {
        #region Variables for holding images

        private PictureBox imageBox = new PictureBox();

        private Color defaultColor = Color.Green;

        private IDictionary mBorderColor = new System.Collections.Specialized.ListDictionary();

        private bool statusChanged = false;
        private bool FailureOccuredBeforeRefresh = false;
        private string toolTip;
        private IContainer components;
        private Image status_success;
        private Image status_failure;
        private Image refresh_failure;
        private Image refresh_success;
        private Image refresh_inprogress;
        StatusBarColorProvider StatsBarColoProvider;
        private CustomStatusBarPanel StatusbarPanelText;
        public string m_pleaseWait = "Please wait...";
        public string m_Refreshed = "Refreshed:";
        private Pen pen = new Pen(Brushes.Transparent);
        #endregion Variables for holding images

        #region Status Bar Color Handler
        /// <summary>
        /// Color to be used for drawing the border when ststus is success.
        /// </summary>
        public Color DefaultColor
        {
            get { return defaultColor; }
            set { defaultColor = value; }
        }

        /// <summary>
        /// Indicates whether a failure occured before the refresh.
        /// </summary>
        [Browsable(false)]
        public bool FailureOccured
        {
            get { return FailureOccuredBeforeRefresh; }
            set { FailureOccuredBeforeRefresh = value; }
        }

        /// <summary>
        /// Indicates whether the status has changed.
        /// </summary>
        [Browsable(false)]
        public bool StatusChanged
        {
            get { return statusChanged; }
            set { statusChanged = value; }
        }

        #endregion

        #region Status bar image properties.

        /// <summary>
        /// Success image.
        /// </summary>
        public Image STATUS_SUCCESS_ICON
        {
            get { return status_success; }
            set { status_success = value; }
        }
        /// <summary>
        /// Failure Image
        /// </summary>
        public Image STATUS_FAILURE_ICON
        {
            get { return status_failure; }
            set { status_failure = value; }
        }
        /// <summary>
        /// Refresh failure image.
        /// </summary>
        public Image REFRESH_FAILURE_ICON
        {
            get { return refresh_failure; }
            set { refresh_failure = value; }
        }
        /// <summary>
        /// Refresh success image.
        /// </summary>
        public Image REFRESH_SUCCESS_ICON
        {
            get { return refresh_success; }
            set { refresh_success = value; }
        }
        /// <summary>
        /// Refresh in progress image.
        /// </summary>
        public Image REFRESH_IN_PROGRESS_ICON
        {
            get { return refresh_inprogress; }
            set { refresh_inprogress = value; }

        }

        #endregion Status bar image properties.

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public DecorativeStatusBarControl()
        {
            InitializeComponent();
            // The panels must exist before any Update or Show method runs, as those methods index
            // Panels[0] and Panels[1].
            this.InitializeStatusBar();
            // The colour provider is created after the panels are set up, and this class does not
            // read it again.
            StatsBarColoProvider = new StatusBarColorProvider();
        }

        #endregion Constructor

        #region Initialize Method
        /// <summary>
        /// Sets up the picture box and the status bar layout.
        /// </summary>
        private void InitializeComponent()
        {
            imageBox.Location = new System.Drawing.Point(64, 192);
            imageBox.Name = "imageBox";
            imageBox.Size = new Size(20, 20);
            imageBox.SizeMode = PictureBoxSizeMode.AutoSize;
            imageBox.TabIndex = 0;
            imageBox.TabStop = false;
            this.Size = new System.Drawing.Size(304, 24);
            this.DrawItem += new StatusBarDrawItemEventHandler(this.OnDrawItem);
        }

        /// <summary>
        /// Initializes the status bar control by adding the panels.
        /// </summary>
        public void InitializeStatusBar()
        {
            this.ShowPanels = true;
            this.SizingGrip = false;
            // Panel 0 is owner-drawn and springs to fill the width, so OnDrawItem paints the
            // message text.
            StatusBarPanel textPanel = new CustomStatusBarPanel();
            textPanel.Style = StatusBarPanelStyle.OwnerDraw;
            textPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            this.Panels.Add(textPanel);
            // Panel 1 is a fixed 25-pixel panel that holds the status or refresh icon.
            StatusBarPanel s = new CustomStatusBarPanel();
            s.Width = 25;
            this.Panels.Add(s);
        }
        #endregion Initialize Method

        #region Dispose Method
        /// <summary>
        /// Dispose the objects.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion Dispose Method

        #region Status bar control.

        /// <summary>
        /// Updates the refresh info in the status bar.
        /// <param name="success">Indicates the status.</param>
        /// <param name="message">Message to show.</param>
        /// <param name="interval">Tool tip interval.</param>
        /// </summary>
        public void UpdateAfterRefresh(bool success, string message, int interval)
        {
            // Panel 1 is the narrow icon panel added in InitializeStatusBar; the cast throws if
            // the panels are not CustomStatusBarPanel.
            CustomStatusBarPanel pnl = (CustomStatusBarPanel)this.Panels[1];
            SetToolTipText(1, Toolip(message), pnl, interval);
            if (success)
            {
                this.SetImage(this.REFRESH_SUCCESS_ICON, 1);
            }
            else
            {
                this.SetImage(this.REFRESH_FAILURE_ICON, 1);
            }
        }


        public void UpdateAfterUpdate(bool success, string message, int interval)
        {
            if (this.Panels.Count > 0)
            {
                CustomStatusBarPanel pnl = (CustomStatusBarPanel)this.Panels[0];
                // The failure flag is set before the text changes so the repaint draws it in the
                // failure colour.
                this.FailureOccured = !success;
                pnl.Text = Toolip(message);
                // Index 1 makes SetToolTipText also write Text and show the balloon, but on the
                // message panel taken above, not on panel 1.
                SetToolTipText(1, pnl.Text, pnl, interval);
                // ShowIcon ends by clearing panel 1's text and tooltip, so the icon panel shows
                // only the image afterwards.
                this.ShowIcon(success);
            }
        }


        string Toolip(string e)
        {
            // Null or empty messages give an empty string with no timestamp, so an empty message
            // clears the panel text rather than showing a bare date.
            if (e == null || e == string.Empty)
            {
                return string.Empty;
            }
            else
            {
                // The toolTip field is prefixed to the stamped text; it is never assigned in this
                // class, so it adds nothing unless set elsewhere.
                return toolTip + FormatRefreshTime(e, DateTime.Now);
            }
        }

        string FormatRefreshTime(string e, DateTime time)
        {
            // The time parameter is not read; the stamp always uses DateTime.Now. "hh" is a
            // 12-hour clock with no AM/PM marker, so 14:05:09 on 3 March 2024 gives "2024/03/03
            // 02:05:09; " followed by the message.
            return DateTime.Now.ToString("yyyy/MM/dd hh:mm:ss") + "; " + e;
        }

        /// Updates the status bar
        /// <param name="text"></param>
        /// <param name="interval"></param>
        public void UpdateStatusBar(string text, int interval)
        {
            if (this.Panels.Count > 0)
            {
                CustomStatusBarPanel pnl = (CustomStatusBarPanel)this.Panels[1];
                if (pnl != null)
                {
                    pnl.Text = Toolip(text);
                    SetToolTipText(1, pnl.Text, interval);
                }
            }
        }

        /// <summary>
        /// Sets the tool tip text.
        /// </summary>
        /// <param name="index">index of the panel.</param>
        /// <param name="text">Text to be shown.</param>
        /// <param name="pnl">Status bar panel.</param>
        /// <param name="interval">Tool tip interval.</param>
        public void SetToolTipText(int index, string text, CustomStatusBarPanel pnl, int interval)
        {
            // The tooltip is set for any index, but the text and balloon are only updated when
            // index is 1.
            pnl.SetToolTip(text);
            if (index == 1)
            {
                pnl.Text = text;
                pnl.ShowToolTip(text, interval);
                pnl.ShowToolTip(text, interval);
            }
        }

        /// <summary>
        /// Sets the tool tip text.
        /// </summary>
        /// <param name="index">index of the panel.</param>
        /// <param name="text">Text to be shown.</param>
        /// <param name="interval">Tool tip interval.</param>
        public void SetToolTipText(int index, string text, int interval)
        {
            // Throws if index is past the panel count; a non-custom panel throws on cast.
            CustomStatusBarPanel pnl = (CustomStatusBarPanel)this.Panels[index];

            pnl.SetToolTip(text);
            if (index == 1)
            {
                pnl.Text = text;
                pnl.ShowToolTip(text, interval);
            }
        }

        /// <summary>
        /// Shows the tool tip.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public void ShowToolTip(string message)
        {
        }

        /// <summary>
        /// Updates the status bar after the information was refreshed.
        /// </summary>
        /// <param name="status">Indicates the status.</param>
        /// <param name="text">Text to be shown.</param>
        /// <param name="interval">Tool tip interval.</param>
        public void UpdateAfterRefreshedInfo(bool status, string text, int interval)
        {
            if (this.Panels.Count > 0)
            {
                // An empty text reuses the current text of the icon panel; any other text is
                // stamped with the time like the other messages.
                if (text == string.Empty)
                {
                    text = (string)((CustomStatusBarPanel)this.Panels[1]).Text;
                }
                else
                {
                    text = Toolip(text);
                }
                // Only the index-1 call also writes the panel text and shows the balloon; the
                // index-0 call just sets the message panel's tooltip.
                this.SetToolTipText(1, text, interval);
                this.SetToolTipText(0, text, interval);
                // Setting this flag changes the colour OnDrawItem picks for the next paint.
                FailureOccuredBeforeRefresh = !status;
                if (status)
                {
                    this.SetImage(this.STATUS_SUCCESS_ICON, 1);
                }
                else
                {
                    this.SetImage(this.STATUS_FAILURE_ICON, 1);
                }
            }
        }

        /// <summary>
        /// Resets the message panel text.
        /// </summary>
        public void ResetMessagePanelText()
        {
            // Indexing Panels throws when fewer than two panels exist, so this method relies on
            // InitializeStatusBar having run.
            if (this.Panels[0] != null)
            {
                this.Panels[0].Text = string.Empty;
                this.SetToolTipText(0, string.Empty, 0);
            }
            if (this.Panels[1] != null)
            {
                if ((this.Panels[1] as CustomStatusBarPanel) != null)
                {
                    // The picture box is only hidden when an image was set, so a panel without one
                    // is left alone.
                    if ((this.Panels[1] as CustomStatusBarPanel).IsImageSet)
                    {
                        (this.Panels[1] as CustomStatusBarPanel).m_ImageBox.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the icon with the specified status.
        /// </summary>
        /// <param name="status">If true, success icon is shown.
        /// If false failure icon.
        /// </param>
        public void ShowIcon(bool status)
        {
            if (this.Panels.Count > 0)
            {
                if (status)
                {
                    this.SetImage(this.STATUS_SUCCESS_ICON, 1);
                }
                else
                {
                    this.SetImage(this.STATUS_FAILURE_ICON, 1);
                }
                // Clearing the text keeps the icon panel free of text next to the image.
                this.SetToolTipText(1, string.Empty, 0);
            }
        }

        /// <summary>
        /// Shows the refreshig icon.
        /// </summary>
        /// <param name="afterUpdate"></param>
        public void ShowRefreshingIcon(bool afterUpdate)
        {
            if (this.Panels.Count > 0)
            {
                this.SetImage(this.REFRESH_IN_PROGRESS_ICON, 1);
                // With afterUpdate true the please-wait text stays, making OnDrawItem draw black;
                // otherwise it is cleared straight away.
                this.SetToolTipText(1, m_pleaseWait, 0);
                if (!afterUpdate)
                {
                    this.SetToolTipText(1, string.Empty, 0);
                }
            }
        }

        /// <summary>
        /// Sets the image for the specified panel.
        /// </summary>
        /// <param name="image">image to be set.</param>
        /// <param name="pnl">Status bar panel.</param>
        /// <param name="position">position</param>
        public void SetImage(object image, CustomStatusBarPanel pnl, int position)
        {
            if (pnl != null)
            {
                pnl.Image = image;
            }
        }

        /// <summary>
        /// Sets the image for the panel at the specified position.
        /// </summary>
        /// <param name="image">image to be set.</param>
        /// <param name="position">position</param>
        public void SetImage(object image, int position)
        {
            CustomStatusBarPanel panel;
            // Using "as" skips panels that are not CustomStatusBarPanel, but an out-of-range
            // position still throws.
            panel = this.Panels[position] as CustomStatusBarPanel;
            if (panel != null)
            {
                panel.Image = image;
            }
        }

        /// <summary>
        /// Draws the panel text with a color based upon its status.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="g"></param>
        private void OnDrawItem(object e, StatusBarDrawItemEventArgs g)
        {
            CustomStatusBarPanel pnl;
            lock (this)
            {
                // The cast assumes every owner-drawn panel is a CustomStatusBarPanel; any other
                // panel type gives null and the next call throws.
                pnl = g.Panel as CustomStatusBarPanel;
                pnl.RenderPictureBox(g);
                // The please-wait check runs first, so an in-progress message is drawn black even
                // when FailureOccuredBeforeRefresh is set.
                if (g.Panel.Text.IndexOf(m_pleaseWait) >= 0)
                {
                    pen = new Pen(Color.Black);
                }
                else if (FailureOccuredBeforeRefresh)
                {
                    // When DefaultColor is black, failure text stays black instead of turning red.
                    if (Color.Black == this.DefaultColor)
                    {
                        pen = new Pen(this.DefaultColor);
                    }
                    else
                    {
                        pen = new Pen(Color.Red);
                    }
                    statusChanged = false;
                }
                else
                {
                    pen = new Pen(this.DefaultColor);
                    statusChanged = false;
                }

                // The brush comes from the pen picked above: black while the text contains the
                // please-wait string, red after a failure (or DefaultColor when that is black),
                // otherwise DefaultColor.
                g.Graphics.DrawString(g.Panel.Text, g.Font, pen.Brush, g.Bounds);
                imageBox.Top = g.Bounds.Top;
                imageBox.Left = g.Bounds.Left;
            }
        }
        #endregion
    }
}
