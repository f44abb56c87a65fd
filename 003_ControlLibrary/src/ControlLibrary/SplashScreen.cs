/*
 * Shows a borderless, topmost splash form on its own STA background thread, fading it in and
 * animating a sliding block inside a panel. The caller's thread and the splash thread share static
 * state: the SplashScreenInitialised flag, the m_SplashForm reference and the status text.
 * ShowSplashScreen starts the thread. SetStatus stores text that the timer copies to the label on
 * each tick. CloseForm makes the opacity step negative, so the timer fades the form out and then
 * closes it, which ends the thread's message loop; double-clicking the form or its controls does
 * the same.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Timers;
using Common;

#pragma warning disable 1591

#endregion

namespace ControlLibrary
{
    /// <summary>
    /// This class encapsulates a simple Splash Screen  
    /// </summary>
    public class SplashScreen : System.Windows.Forms.Form
    {
        /// <summary>
        /// ShowSplashScreen sets this true and CloseForm sets it false; ShowForm reads it to detect
        /// a close that came before the form existed.
        /// </summary>
        public static bool SplashScreenInitialised = false;
        /// <summary>
        /// Timer interval in milliseconds; at a 0.05 step, fade-in takes about 20 ticks (about one
        /// second), and at 0.08 fade-out takes about 13 ticks.
        /// </summary>
        private const int CYCLETIME = 50;
        private static SplashScreen m_SplashForm; //reference to the splash form
        private static Thread splashThread;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Panel panel1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Opacity change per tick; a negative value means fading out, set by negating
        /// dblOpacityDecrement.
        /// </summary>
        double dblOpacityIncrement = 0.05;
        private SolidBrush solidGray = new SolidBrush(Color.White);
        double dblOpacityDecrement = 0.08;

        /// <summary>
        /// Any thread can write this through SetStatus; it reaches lblStatus on the next tick, so
        /// updates show within one cycle.
        /// </summary>
        private static string status;
        /// <summary>
        /// OnTimer_Tick computes these and Splash_Paint draws them: an 80-pixel-wide block crossed
        /// by three 3-pixel stripes at offsets 20, 40 and 60.
        /// </summary>
        private Rectangle m_Rect80;
        private Rectangle m_Rect20;
        private Rectangle m_Rect3;
        private Rectangle m_Rect60;
        private int tickCount;
        /// <summary>
        /// Left edge of the block in panel client coordinates; it moves 3 pixels per tick.
        /// </summary>
        private int myInt;

        private static Form mdiForm;

        public SplashScreen()
        {
            InitializeComponent();
            // Uses the image from the shared icon store first, and loads it from the Image folder
            // under the current directory only if the store has none.
            this.BackgroundImage = (Image)((Hashtable)ResourceProvider.Instance.IconStore)["Fenneren_Logo.jpg"];
            if (this.BackgroundImage == null)
            {
                this.BackgroundImage = Image.FromFile(System.IO.Path.Combine(Environment.CurrentDirectory, "Image", "Fenneren_Logo.jpg"));
            }
            this.Opacity = 0;
            // Starts the block just left of the panel so it slides in.
            myInt = panel1.ClientRectangle.X - 3;
            timer1.Interval = CYCLETIME;
            timer1.Start();
            this.ClientSize = this.BackgroundImage.Size;
            ShowInTaskbar = false;
        }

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblStatus = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.lblStatus.BackColor = System.Drawing.Color.Transparent;
            this.lblStatus.Location = new System.Drawing.Point(112, 116);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(279, 14);
            this.lblStatus.TabIndex = 0;
            this.lblStatus.DoubleClick += new System.EventHandler(this.Splash_Close);
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Location = new System.Drawing.Point(118, 145);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(279, 17);
            this.panel1.TabIndex = 1;
            this.panel1.DoubleClick += new System.EventHandler(this.Splash_Close);
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.Splash_Paint);
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Location = new System.Drawing.Point(112, 169);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(279, 16);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = "";
            this.lblTitle.Visible = false;
            this.lblTitle.DoubleClick += new System.EventHandler(this.Splash_Close);
            this.timer1.Tick += new System.EventHandler(this.OnTimer_Tick);
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.LightGray;
            this.ClientSize = new System.Drawing.Size(421, 221);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SplashForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.DoubleClick += new System.EventHandler(this.Splash_Close);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// A static method to create the thread and 
        /// launch the SplashScreen.
        /// </summary>
        public static void ShowSplashScreen(Form mdi)
        {
            SplashScreenInitialised = true;

            // Make sure it is only launched once.
            if (m_SplashForm != null)
                return;
            mdiForm = mdi;
            // Windows Forms needs an STA thread for its own message loop; as a background thread
            // it does not keep the process alive on exit.
            splashThread = new Thread(new ThreadStart(SplashScreen.ShowForm));
            splashThread.IsBackground = true;
            splashThread.ApartmentState = ApartmentState.STA;
            splashThread.Start();
        }

        /// <summary>
        /// A property returning the splash screen instance
        /// </summary>
        public static SplashScreen SplashForm
        {
            get
            {
                return m_SplashForm;
            }
        }

        // A private entry point for the thread.
        private static void ShowForm()
        {
            SplashScreen form = new SplashScreen();
            form.TopMost = true;
            m_SplashForm = form;
            // Publishes the form before the flag is read. With the barrier in CloseForm, a close
            // that races this start is seen by at least one side, so the form still fades out.
            Thread.MemoryBarrier();
            // CloseForm may already have run before the form existed; start fading out at once.
            if (!SplashScreenInitialised)
            {
                form.dblOpacityIncrement = -form.dblOpacityDecrement;
                m_SplashForm = null;
            }

            // Blocks this thread until the form closes.
            Application.Run(form);
        }

        public static void CloseForm()
        {
            SplashScreenInitialised = false;
            Thread.MemoryBarrier();

            if (m_SplashForm != null && m_SplashForm.IsDisposed == false)
            {
                m_SplashForm.dblOpacityIncrement = -m_SplashForm.dblOpacityDecrement; //close picture
            }

            // Clearing the statics lets ShowSplashScreen start a new splash; the old form keeps
            // fading on its own timer.
            splashThread = null;
            m_SplashForm = null;
        }

        public static void SetStatus(string newStatus)
        {
            SetStatus(newStatus, true);
        }


        public static void SetStatus(string newStatus, bool setReference)
        {
            status = newStatus;
        }

        // Timer fades the form and moves the progress bar on the splash screen.
        private void OnTimer_Tick(object sender, EventArgs e)
        {
            lblStatus.Text = status;

            // While fading in, tickCount rises and opacity climbs by 0.05 until it reaches 1.
            if (dblOpacityIncrement > 0)
            {
                tickCount++;
                if (this.Opacity < 1)
                {
                    this.Opacity += dblOpacityIncrement;
                }
            }
            else if (this.Opacity > 0)
            {
                this.Opacity += dblOpacityIncrement;
            }
            else
            {
                // Closing at zero opacity ends Application.Run in ShowForm.
                this.Close();
            }

            int h = panel1.ClientRectangle.Height;
            myInt += 3;
            // With the panel 279 wide, the block wraps when its left edge passes 279. It restarts
            // 80 pixels left of the panel, so it re-enters whole.
            if (myInt > panel1.ClientRectangle.Right)
            {
                myInt = panel1.ClientRectangle.X - 80;
            }

            int w = myInt;
            int x = panel1.ClientRectangle.Y;
            m_Rect80 = new Rectangle(w, x, 80, h);

            m_Rect20 = new Rectangle(w + 20, x, 3, h);

            m_Rect3 = new Rectangle(w + 40, x, 3, h);

            m_Rect60 = new Rectangle(w + 60, x, 3, h);

            // Invalidating the panel makes it repaint through Splash_Paint.
            panel1.Invalidate();
        }

        private void Splash_Paint(object sender, PaintEventArgs e)
        {
            Rectangle clip = e.ClipRectangle;
            // Skips drawing until a few ticks have set the block geometry; tickCount grows only
            // during fade-in.
            if (clip.Width <= 0 || tickCount <= 1 || m_Rect80.Width <= 0 || m_Rect80.Height <= 0)
            {
                return;
            }
            // Both gradient colours are equal, so the block is drawn as a solid fill.
            LinearGradientBrush lrg = new LinearGradientBrush(m_Rect80, Color.FromArgb(58, 96, 151), Color.FromArgb(58, 96, 151), LinearGradientMode.Horizontal);
            e.Graphics.FillRectangle(lrg, m_Rect80);
            e.Graphics.FillRectangle(solidGray, m_Rect20);
            e.Graphics.FillRectangle(solidGray, m_Rect3);
            e.Graphics.FillRectangle(solidGray, m_Rect60);
        }

        private void Splash_Close(object sender, EventArgs e)
        {
            CloseForm();
        }

    }
}
