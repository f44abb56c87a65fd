/*
 * A status bar panel that shows an image by laying a PictureBox over its area. Setting Image to a
 * non-null value creates the box on first use, switches the panel to owner drawing and adds the
 * box to the parent status bar's controls. Setting Image to null hides the box. The IsImageSet
 * flag gates both the tooltip handling and the layout work. RenderPictureBox takes draw-item event
 * data, moves and sizes the box to those bounds, and reapplies the tooltip.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ControlLibrary
{
    public partial class CustomStatusBarPanel : StatusBarPanel
    {
        /// <summary>
        /// Stays null until the Image setter receives its first non-null image.
        /// </summary>
        public PictureBox m_ImageBox;
        public ToolTip m_tip;

        public CustomStatusBarPanel()
        {
            m_tip = new ToolTip();
        }

        bool _IsImageSet = false;
        public bool IsImageSet
        {
            get
            {
                return _IsImageSet;
            }
            set
            {
                _IsImageSet = value;
            }
        }

        /// <summary>
        /// Held as object, but the setter casts it to System.Drawing.Image, so a non-null value of
        /// any other type throws InvalidCastException.
        /// </summary>
        object oImage = null;
        public object Image
        {
            get
            {
                return oImage;
            }
            set
            {
                oImage = value;
                if (oImage == null)
                {
                    // Clearing also resets Icon and only hides the box, so a later image reuses
                    // the same PictureBox.
                    this.Icon = null;
                    if (m_ImageBox != null)
                    {
                        m_ImageBox.Image = null;
                        m_ImageBox.Hide();
                    }
                    IsImageSet = false;
                    return;
                }
                if (m_ImageBox == null)
                {
                    m_ImageBox = new PictureBox();
                    m_ImageBox.SizeMode = PictureBoxSizeMode.CenterImage;
                    this.Style = StatusBarPanelStyle.OwnerDraw;
                    // Parent must already be a StatusBar when the first image is set.
                    StatusBar imageParent = (StatusBar)this.Parent;
                    imageParent.Controls.Add(m_ImageBox);
                }
                m_ImageBox.Image = (System.Drawing.Image)oImage;
                m_ImageBox.Show();
                IsImageSet = true;
            }
        }

        public void SetToolTip(string text)
        {
            this.ToolTipText = text;
            // The text is always stored on the panel, but it reaches the picture box only once an
            // image is set.
            if (IsImageSet)
            {
                if (m_ImageBox != null)
                {
                    m_tip.SetToolTip(m_ImageBox, this.ToolTipText);
                }
            }
        }

        public void ShowToolTip(string message, int interval)
        {
        }

        public void RenderPictureBox(StatusBarDrawItemEventArgs sbdevent)
        {
            if (IsImageSet)
            {
                if (m_ImageBox != null)
                {
                    m_tip.SetToolTip(m_ImageBox, this.ToolTipText);
                }
                // With event bounds of (100, 2, 50, 20), the box is placed at 100,2 and sized 50
                // by 20, covering the panel.
                m_ImageBox.Location = new Point(sbdevent.Bounds.X, sbdevent.Bounds.Y);
                m_ImageBox.Size = new Size(sbdevent.Bounds.Width, sbdevent.Bounds.Height);
            }
        }
    }
}
