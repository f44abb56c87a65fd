using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENBEMEX.Controls;
using DataTypes;

namespace ControlLibrary
{
    /// <summary>
    /// Grid Control To Show a flexGrid With a pageNavigator
    /// </summary>
    public partial class GridControl : UserControlBase
    {
        #region Private Methods

        /// <summary>
        /// Creates and lays out the panels, the grid, the page navigator and the context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GridControl));
            this.panelTop = new System.Windows.Forms.Panel();
            this.gridPanel = new System.Windows.Forms.Panel();
            this.flexDataGrid = new RENBEMEX.Controls.FlexGrid();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.pageNavigator = new PageNavigator();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.firstSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.sortDescendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sortAscendingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearSortMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToggleGrids = new System.Windows.Forms.ToolStripMenuItem();
            this.showAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.secondSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.panelTop.SuspendLayout();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flexDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flexDataGrid.Grid)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.gridPanel);
            this.panelTop.Controls.Add(this.panelBottom);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = HiddenStrings.StringTable.GetString(502);
            this.panelTop.Size = new System.Drawing.Size(436, 312);
            this.panelTop.TabIndex = 0;
            // 
            // gridPanel
            // 
            this.gridPanel.Controls.Add(this.flexDataGrid);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(0, 0);
            this.gridPanel.Name = HiddenStrings.StringTable.GetString(524);
            this.gridPanel.Size = new System.Drawing.Size(436, 259);
            this.gridPanel.TabIndex = 3;
            // 
            // flexDataGrid
            // 
            this.flexDataGrid._AllowAutoSort = false;
            this.flexDataGrid._Redraw = true;
            this.flexDataGrid.AllowDragDrop = true;
            this.flexDataGrid.AllowSearch = true;
            this.flexDataGrid.AllTimeHiddenColumns = null;
            this.flexDataGrid.BackColor = System.Drawing.SystemColors.ControlDark;
            this.flexDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.flexDataGrid.ColSearchName = "";
            this.flexDataGrid.CurrentRow = null;
            this.flexDataGrid.DataSource = null;
            this.flexDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flexDataGrid.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.flexDataGrid.Grid.AllowEditing = false;
            this.flexDataGrid.Grid.AllowMerging = C1.Win.C1FlexGrid.AllowMergingEnum.Nodes;
            this.flexDataGrid.Grid.AllowSorting = C1.Win.C1FlexGrid.AllowSortingEnum.None;
            this.flexDataGrid.Grid.AutoSearch = C1.Win.C1FlexGrid.AutoSearchEnum.FromTop;
            this.flexDataGrid.Grid.BackColor = System.Drawing.Color.White;
            this.flexDataGrid.Grid.BorderStyle = C1.Win.C1FlexGrid.Util.BaseControls.BorderStyleEnum.None;
            this.flexDataGrid.Grid.ColumnInfo = HiddenStrings.StringTable.GetString(554);
            this.flexDataGrid.Grid.Cursor = System.Windows.Forms.Cursors.Default;
            this.flexDataGrid.Grid.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flexDataGrid.Grid.DrawMode = C1.Win.C1FlexGrid.DrawModeEnum.OwnerDraw;
            this.flexDataGrid.Grid.FocusRect = C1.Win.C1FlexGrid.FocusRectEnum.Heavy;
            this.flexDataGrid.Grid.ForeColor = System.Drawing.Color.Black;
            this.flexDataGrid.Grid.HighLight = C1.Win.C1FlexGrid.HighLightEnum.WithFocus;
            this.flexDataGrid.Grid.KeyActionEnter = C1.Win.C1FlexGrid.KeyActionEnum.None;
            this.flexDataGrid.Grid.Location = new System.Drawing.Point(0, 34);
            this.flexDataGrid.Grid.Name = "";
            this.flexDataGrid.Grid.Rows.DefaultSize = 17;
            this.flexDataGrid.Grid.SelectionMode = C1.Win.C1FlexGrid.SelectionModeEnum.Cell;
            this.flexDataGrid.Grid.ShowCursor = true;
            this.flexDataGrid.Grid.Size = new System.Drawing.Size(432, 221);
            this.flexDataGrid.Grid.StyleInfo = resources.GetString(HiddenStrings.StringTable.GetString(628));
            this.flexDataGrid.Grid.TabIndex = 1;
            this.flexDataGrid.Grid.Tree.Style = C1.Win.C1FlexGrid.TreeStyleFlags.Symbols;
            this.flexDataGrid.Groups = ((System.Collections.ArrayList)(resources.GetObject(HiddenStrings.StringTable.GetString(686))));
            this.flexDataGrid.hiddenColumnPrefix = HiddenStrings.StringTable.GetString(728);
            this.flexDataGrid.HiddenColumns = null;
            this.flexDataGrid.HideGroupColumn = false;
            this.flexDataGrid.HookUpWithDoubleClick = true;
            this.flexDataGrid.Image = null;
            this.flexDataGrid.Location = new System.Drawing.Point(0, 0);
            this.flexDataGrid.Name = HiddenStrings.StringTable.GetString(736);
            this.flexDataGrid.SelectedColumnsInfo = null;
            this.flexDataGrid.SelectOnEnter = false;
            this.flexDataGrid.ShowGroups = true;
            this.flexDataGrid.Size = new System.Drawing.Size(436, 259);
            this.flexDataGrid.TabIndex = 0;
            this.flexDataGrid.TabStop = false;
            this.flexDataGrid.ValidateEdit = true;
            this.flexDataGrid.MouseClickHeaderEvent += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDown);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.pageNavigator);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 259);
            this.panelBottom.Name = HiddenStrings.StringTable.GetString(764);
            this.panelBottom.Size = new System.Drawing.Size(436, 53);
            this.panelBottom.TabIndex = 0;
            // 
            // pageNavigator
            // 
            this.pageNavigator.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            this.pageNavigator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pageNavigator.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pageNavigator.Location = new System.Drawing.Point(85, 0);
            this.pageNavigator.Name = HiddenStrings.StringTable.GetString(790);
            this.pageNavigator.Size = new System.Drawing.Size(321, 53);
            this.pageNavigator.TabIndex = 7;
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.firstSeparator,
            this.sortDescendingMenuItem,
            this.sortAscendingMenuItem,
            this.clearSortMenuItem,
            this.filterMenuItem,
            this.clearFilterMenuItem,
            this.tsmiToggleGrids,
            this.showAllMenuItem});
            this.gridContextMenu.Name = HiddenStrings.StringTable.GetString(816);
            this.gridContextMenu.Size = new System.Drawing.Size(204, 164);
            // 
            // firstSeparator
            // 
            this.firstSeparator.Name = HiddenStrings.StringTable.GetString(854);
            this.firstSeparator.Size = new System.Drawing.Size(200, 6);
            // 
            // sortDescendingMenuItem
            // 
            this.sortDescendingMenuItem.Name = HiddenStrings.StringTable.GetString(886);
            this.sortDescendingMenuItem.Size = new System.Drawing.Size(203, 22);
            this.sortDescendingMenuItem.Text = HiddenStrings.StringTable.GetString(928);
            this.sortDescendingMenuItem.Click += new System.EventHandler(this.SuspendAndRefresh);
            // 
            // sortAscendingMenuItem
            // 
            this.sortAscendingMenuItem.Name = HiddenStrings.StringTable.GetString(968);
            this.sortAscendingMenuItem.Size = new System.Drawing.Size(203, 22);
            this.sortAscendingMenuItem.Text = HiddenStrings.StringTable.GetString(1002);
            this.sortAscendingMenuItem.Click += new System.EventHandler(this.ApplyTextFilter);
            // 
            // clearSortMenuItem
            // 
            this.clearSortMenuItem.Name = HiddenStrings.StringTable.GetString(1046);
            this.clearSortMenuItem.Size = new System.Drawing.Size(203, 22);
            this.clearSortMenuItem.Text = HiddenStrings.StringTable.GetString(1094);
            this.clearSortMenuItem.Click += new System.EventHandler(this.ApplyNumberFilter);
            // 
            // filterMenuItem
            // 
            this.filterMenuItem.Name = HiddenStrings.StringTable.GetString(1152);
            this.filterMenuItem.Size = new System.Drawing.Size(203, 22);
            this.filterMenuItem.Text = HiddenStrings.StringTable.GetString(1194);
            this.filterMenuItem.Click += new System.EventHandler(this.OnSortRequested);
            // 
            // clearFilterMenuItem
            // 
            this.clearFilterMenuItem.Name = HiddenStrings.StringTable.GetString(1234);
            this.clearFilterMenuItem.Size = new System.Drawing.Size(203, 22);
            this.clearFilterMenuItem.Text = HiddenStrings.StringTable.GetString(1258);
            this.clearFilterMenuItem.Click += new System.EventHandler(this.OnFilterStateChanged);
            // 
            // tsmiToggleGrids
            // 
            this.tsmiToggleGrids.Name = HiddenStrings.StringTable.GetString(1300);
            this.tsmiToggleGrids.Size = new System.Drawing.Size(203, 22);
            this.tsmiToggleGrids.Text = HiddenStrings.StringTable.GetString(1334);
            this.tsmiToggleGrids.Click += new System.EventHandler(this.OnToggleGridsClick);
            // 
            // showAllMenuItem
            // 
            this.showAllMenuItem.Name = HiddenStrings.StringTable.GetString(1358);
            this.showAllMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F12;
            this.showAllMenuItem.Size = new System.Drawing.Size(203, 22);
            this.showAllMenuItem.Text = HiddenStrings.StringTable.GetString(1414);
            this.showAllMenuItem.Click += new System.EventHandler(this.HandleGridEvent);
            // 
            // secondSeparator
            // 
            this.secondSeparator.Name = HiddenStrings.StringTable.GetString(1442);
            this.secondSeparator.Size = new System.Drawing.Size(6, 6);
            // 
            // GridControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTop);
            this.Name = HiddenStrings.StringTable.GetString(1470);
            this.Size = new System.Drawing.Size(436, 312);
            this.Load += new System.EventHandler(this.InitializeMenu);
            this.panelTop.ResumeLayout(false);
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.flexDataGrid.Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flexDataGrid)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.gridContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
