namespace ControlLibrary
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A round button: a recessed ring, a bevelled rim and a flat or domed face with the icon in its
    /// middle, and a tool tip. Only the round part takes clicks.
    /// </summary>
    public class RoundButton : Button
    {
        private int bevelDepth;
        private int bevelHeight;
        private bool dome;
        private Icon icon;
        private int recessDepth;
        private string toolTipText = string.Empty;
        private ToolTip toolTip = new ToolTip();
        private bool pressed;

        /// <summary>
        /// How far the face and icon sink while the button is pressed, in pixels.
        /// </summary>
        public int BevelDepth
        {
            get { return bevelDepth; }
            set { bevelDepth = value; Invalidate(); }
        }

        /// <summary>
        /// Width of the lit and shaded rim around the face, in pixels.
        /// </summary>
        public int BevelHeight
        {
            get { return bevelHeight; }
            set { bevelHeight = value; Invalidate(); }
        }

        /// <summary>
        /// A domed face is lit in the middle and shaded towards the rim; otherwise it is flat.
        /// </summary>
        public bool Dome
        {
            get { return dome; }
            set { dome = value; Invalidate(); }
        }

        public Icon Icon
        {
            get { return icon; }
            set { icon = value; Invalidate(); }
        }

        /// <summary>
        /// Width of the dark ring the button sits in, in pixels.
        /// </summary>
        public int RecessDepth
        {
            get { return recessDepth; }
            set { recessDepth = value; Invalidate(); }
        }

        public string ToolTipText
        {
            get { return toolTipText; }
            set
            {
                toolTipText = value;
                toolTip.SetToolTip(this, value);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(0, 0, Width, Height);
            this.Region = new Region(path);
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            pressed = (mevent.Button == MouseButtons.Left);
            base.OnMouseDown(mevent);
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            pressed = false;
            base.OnMouseUp(mevent);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            Graphics g = pevent.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Color back = (Parent != null) ? Parent.BackColor : BackColor;
            using (SolidBrush brush = new SolidBrush(back))
            {
                g.FillRectangle(brush, ClientRectangle);
            }
            Rectangle outer = new Rectangle(0, 0, Width - 1, Height - 1);
            using (SolidBrush brush = new SolidBrush(SystemColors.ControlDark))
            {
                g.FillEllipse(brush, outer);
            }
            Rectangle rim = Rectangle.Inflate(outer, -recessDepth, -recessDepth);
            Rectangle face = Rectangle.Inflate(rim, -bevelHeight, -bevelHeight);
            if (rim.Width <= 0 || rim.Height <= 0 || face.Width <= 0 || face.Height <= 0)
            {
                return;
            }
            // The rim is lit from the top left; pressing swaps light and shade.
            Color light = pressed ? SystemColors.ControlDark : SystemColors.ControlLightLight;
            Color shade = pressed ? SystemColors.ControlLightLight : SystemColors.ControlDark;
            using (LinearGradientBrush brush = new LinearGradientBrush(rim, light, shade, 45f))
            {
                g.FillEllipse(brush, rim);
            }
            if (dome)
            {
                using (GraphicsPath path = new GraphicsPath())
                {
                    path.AddEllipse(face);
                    using (PathGradientBrush brush = new PathGradientBrush(path))
                    {
                        brush.CenterColor = SystemColors.ControlLightLight;
                        brush.SurroundColors = new Color[] { SystemColors.Control };
                        g.FillPath(brush, path);
                    }
                }
            }
            else
            {
                using (SolidBrush brush = new SolidBrush(SystemColors.Control))
                {
                    g.FillEllipse(brush, face);
                }
            }
            if (icon != null)
            {
                int sink = pressed ? bevelDepth : 0;
                int x = (Width - icon.Width) / 2 + sink;
                int y = (Height - icon.Height) / 2 + sink;
                if (Enabled)
                {
                    g.DrawIcon(icon, x, y);
                }
                else
                {
                    using (Bitmap bitmap = icon.ToBitmap())
                    {
                        ControlPaint.DrawImageDisabled(g, bitmap, x, y, SystemColors.Control);
                    }
                }
            }
        }
    }
}
