/*
 * A dropdown picker for a recess value that offers five images standing for 0, 2, 3, 4 and 5.
 * Clicking an image stores its value in the shared index field and asks the editor service to
 * close the dropdown. Recess then exposes the chosen value. OnPaint draws a dotted gray frame
 * around the image matching index, and left or right key releases step index through the same five
 * values and repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;

namespace ControlLibrary
{
  [ToolboxItem(false)]
  public class RecessEditorControl : UserControl
  {
    #region Private Data
    /// <summary>
    /// Starts at 2, so a new control frames the second image until Recess is set.
    /// </summary>
    private int index = 2;
    /// <summary>
    /// Assigned only by the second constructor; every click handler calls CloseDropDown on it.
    /// </summary>
    private IWindowsFormsEditorService editorService = null;

    #endregion

    #region Constructors
    public RecessEditorControl()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RecessEditorControl"/> class.
    /// </summary>
    /// <param name="editorService">The editor service.</param>
    public RecessEditorControl( IWindowsFormsEditorService editorService )
    {
      InitializeComponent();
      this.editorService = editorService;
    }
    #endregion

    #region Properties
    public int Recess
    {
      get { return index; }
      // No range check: a value such as 1 or 9 is stored as given, and OnPaint then draws no
      // frame.
      set { index = value; }
    }
    #endregion

    #region Event Function
    /// <summary>
    /// Event Function: selects no recess and closes the dropdown
    /// </summary>
    /// <param name="sender">picturebox</param>
    /// <param name="e">Eventarg</param>
    private void No_recess( object sender, EventArgs e )
    {
      index = 0;
      editorService.CloseDropDown();
    }

    /// <summary>
    /// Event Function: selects recess 2 and closes the dropdown
    /// </summary>
    /// <param name="sender">picturebox</param>
    /// <param name="e">Eventarg</param>
    private void hl_recess( object sender, EventArgs e )
    {
      index = 2;
      editorService.CloseDropDown();
    }

    /// <summary>
    /// Event Function: selects recess 3 and closes the dropdown
    /// </summary>
    /// <param name="sender">picturebox</param>
    /// <param name="e">Eventarg</param>
    private void hc_recess( object sender, EventArgs e )
    {
      index = 3;
      editorService.CloseDropDown();
    }

    /// <summary>
    /// Event Function: selects recess 4 and closes the dropdown
    /// </summary>
    /// <param name="sender">picturebox</param>
    /// <param name="e">Eventarg</param>
    private void hl_back_hc( object sender, EventArgs e )
    {
      index = 4;
      editorService.CloseDropDown();
    }

    /// <summary>
    /// Event Function: selects recess 5 and closes the dropdown
    /// </summary>
    /// <param name="sender">picturebox</param>
    /// <param name="e">Eventarg</param>
    private void hc_back_hl( object sender, EventArgs e )
    {
      index = 5;
      editorService.CloseDropDown();
    }


    /// <summary>Event Function for Paint</summary>
    /// <param name="pe">PaintEventArgs</param>
    protected override void OnPaint( PaintEventArgs pe )
    {
      base.OnPaint( pe );
      // Replaced by one of the five images unless fg is set, and fg marks an index with no image
      // to frame.
      PictureBox rcs = new PictureBox();

      bool fg = false;
      // Maps 0 to the leftmost image and 2 to 5 to the next four images from left to right,
      // following their x positions 4, 50, 96, 142 and 188.
      switch( index )
      {
        case 0:
          rcs = noRecessPictureBox;
          break;
        case 1:
          fg = true;
          break;
        case 2:
          rcs = hlRecessPictureBox;
          break;
        case 3:
          rcs = hcRecessPictureBox;
          break;
        case 4:
          rcs = hlBackHcPictureBox;
          break;
        case 5:
          rcs = hcBackHlPictureBox;
          break;
        default:
          fg = true;
          break;
      }

      if( !fg )
      {
        Graphics g = pe.Graphics;
        Pen p = new Pen( Color.Gray, 1 );
        try
        {
          p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
          // The frame sits 2 pixels outside the image on each side, so the image at (50,4) sized
          // 40x40 gets a rectangle at (48,2) sized 44x44.
          Rectangle rc = new Rectangle( new Point( rcs.Left - 2, rcs.Top - 2 ), new Size( rcs.Width + 4, rcs.Height + 4 ) );
          g.DrawRectangle( p, rc );
        }
        finally
        {
          // The pen is disposed after every paint so that each repaint does not leave a GDI pen
          // open.
          if( p != null )
            (( IDisposable )p).Dispose();
        }
      }
    }
    /// <summary>Event handler for when key is
    /// released: uses keyboard navigation</summary>
    /// <param name="sender">control</param>
    /// <param name="e">KeyEventArgs</param>
    private void OnKeyDown( object sender, KeyEventArgs e )
    {

      // Wired to KeyUp, so it runs on key release. Left skips 1, so 2 goes to 0, and it wraps from
      // 0 through -1 to 5.
      if( e.KeyCode == Keys.Left )
      {
        index--;
        if( index == 1 )
        {
          index = 0;
        }
        else if( index == -1 )
        {
          index = 5;
        }

      }
      else if( e.KeyCode == Keys.Right )
      {
        // Right also skips 1 (0 to 1 to 2) and wraps from 5 through 6 to 0. A start value outside
        // 0 to 5 just moves by one.
        index++;
        if( index == 1 )
        {
          index = 2;
        }
        else if( index == 6 )
        {
          index = 0;
        }
      }
      else
      {
        return;
      }

      // Repaints only so the frame follows index; the dropdown stays open until an image is
      // clicked.
      Invalidate();
      return;
    }
    #endregion

    #region Dispose
    /// <summary>The dispose method</summary>
    /// <param name="disposing">disposing flag</param>
    protected override void Dispose( bool disposing )
    {
      // The components container is released only on an explicit dispose, and the base class
      // handles the child controls.
      if( disposing )
      {
        if( ( null != this.components ) )
          this.components.Dispose();
      }

      base.Dispose( disposing );
    }
    #endregion


    #region Designer
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager( typeof( RecessEditorControl ) );
      this.hcRecessPictureBox = new System.Windows.Forms.PictureBox();
      this.noRecessPictureBox = new System.Windows.Forms.PictureBox();
      this.hlRecessPictureBox = new System.Windows.Forms.PictureBox();
      this.hlBackHcPictureBox = new System.Windows.Forms.PictureBox();
      this.hcBackHlPictureBox = new System.Windows.Forms.PictureBox();
      ( ( System.ComponentModel.ISupportInitialize )( this.hcRecessPictureBox ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.noRecessPictureBox ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.hlRecessPictureBox ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.hlBackHcPictureBox ) ).BeginInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.hcBackHlPictureBox ) ).BeginInit();
      this.SuspendLayout();
      // 
      // hcRecessPictureBox
      // 
      this.hcRecessPictureBox.Image = ( ( System.Drawing.Image )( resources.GetObject( "hGY6wcKM7S.Image" ) ) );
      this.hcRecessPictureBox.Location = new System.Drawing.Point( 96, 4 );
      this.hcRecessPictureBox.Name = "hGY6wcKM7S";
      this.hcRecessPictureBox.Size = new System.Drawing.Size( 40, 40 );
      this.hcRecessPictureBox.TabIndex = 2;
      this.hcRecessPictureBox.TabStop = false;
      this.hcRecessPictureBox.Click += new System.EventHandler( this.hc_recess );
      // 
      // noRecessPictureBox
      // 
      this.noRecessPictureBox.Image = ( ( System.Drawing.Image )( resources.GetObject( "cqq6B3Fqcf.Image" ) ) );
      this.noRecessPictureBox.Location = new System.Drawing.Point( 4, 4 );
      this.noRecessPictureBox.Name = "cqq6B3Fqcf";
      this.noRecessPictureBox.Size = new System.Drawing.Size( 40, 40 );
      this.noRecessPictureBox.TabIndex = 0;
      this.noRecessPictureBox.TabStop = false;
      this.noRecessPictureBox.Click += new System.EventHandler( this.No_recess );
      // 
      // hlRecessPictureBox
      // 
      this.hlRecessPictureBox.Image = ( ( System.Drawing.Image )( resources.GetObject( "RN26IiKARl.Image" ) ) );
      this.hlRecessPictureBox.Location = new System.Drawing.Point( 50, 4 );
      this.hlRecessPictureBox.Name = "RN26IiKARl";
      this.hlRecessPictureBox.Size = new System.Drawing.Size( 40, 40 );
      this.hlRecessPictureBox.TabIndex = 1;
      this.hlRecessPictureBox.TabStop = false;
      this.hlRecessPictureBox.Click += new System.EventHandler( this.hl_recess );
      // 
      // hlBackHcPictureBox
      // 
      this.hlBackHcPictureBox.Image = ( ( System.Drawing.Image )( resources.GetObject( "wVD6KyvAx3.Image" ) ) );
      this.hlBackHcPictureBox.Location = new System.Drawing.Point( 142, 4 );
      this.hlBackHcPictureBox.Name = "wVD6KyvAx3";
      this.hlBackHcPictureBox.Size = new System.Drawing.Size( 40, 40 );
      this.hlBackHcPictureBox.TabIndex = 3;
      this.hlBackHcPictureBox.TabStop = false;
      this.hlBackHcPictureBox.Click += new System.EventHandler( this.hl_back_hc );
      // 
      // hcBackHlPictureBox
      // 
      this.hcBackHlPictureBox.Image = ( ( System.Drawing.Image )( resources.GetObject( "MSi62t4Nb7.Image" ) ) );
      this.hcBackHlPictureBox.Location = new System.Drawing.Point( 188, 4 );
      this.hcBackHlPictureBox.Name = "MSi62t4Nb7";
      this.hcBackHlPictureBox.Size = new System.Drawing.Size( 40, 40 );
      this.hcBackHlPictureBox.TabIndex = 4;
      this.hcBackHlPictureBox.TabStop = false;
      this.hcBackHlPictureBox.Click += new System.EventHandler( this.hc_back_hl );
      // 
      // RecessEditorControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.Control;
      this.Controls.Add( this.hcBackHlPictureBox );
      this.Controls.Add( this.hlBackHcPictureBox );
      this.Controls.Add( this.hcRecessPictureBox );
      this.Controls.Add( this.hlRecessPictureBox );
      this.Controls.Add( this.noRecessPictureBox );
      this.Name = "RecessEditorControl";
      this.Size = new System.Drawing.Size( 234, 49 );
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
      ( ( System.ComponentModel.ISupportInitialize )( this.hcRecessPictureBox ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.noRecessPictureBox ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.hlRecessPictureBox ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.hlBackHcPictureBox ) ).EndInit();
      ( ( System.ComponentModel.ISupportInitialize )( this.hcBackHlPictureBox ) ).EndInit();
      this.ResumeLayout( false );

    }
    #endregion

    #region Private Members
    private IContainer components;
    private PictureBox noRecessPictureBox;
    private PictureBox hlRecessPictureBox;
    private PictureBox hcRecessPictureBox;
    private PictureBox hlBackHcPictureBox;
    private PictureBox hcBackHlPictureBox;
    #endregion




  }
}
