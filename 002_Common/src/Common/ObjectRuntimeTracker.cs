/*
 * A WinForms window that shows a live object graph as a tree and lets the user browse it by
 * reflection. Inspect puts the object at the root and runs the form. Selecting a node reads that
 * object's properties and fields into child nodes and shows it in the property grid. The status
 * bar shows a dotted path to the node. Paths can be searched, typed in for navigation, or saved
 * under a registry key named after the current process. The last selected path is stored when the
 * window closes and reopened when it loads.
 */
namespace Common
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.Windows.Forms;
    using Microsoft.Win32;

    /// <summary>
    /// Nodes carry the object they show in Tag. Every lazy expansion and property-grid display
    /// starts from that Tag, so a node with a null Tag is never expanded.
    /// </summary>
    public class ObjectRuntimeTracker : Form, IObjectInspector
    {
        /// <summary>
        /// Registry value name that holds the path selected at close. ReadConfigObjectsFromRegistry
        /// navigates to it instead of listing it in the saved-paths combo box.
        /// </summary>
        const string LAST_SAVED_PATH_KEY = "~LastSavedPath";

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button searchButton;
        private System.Windows.Forms.TextBox filterTextbox;
        private System.Windows.Forms.ListBox listBox2;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel searchPanel;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel listPanel;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label resultLabel;
        private System.Windows.Forms.Button contentsFilterButton;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem copyPathMenuItem;
        private System.Windows.Forms.CheckBox checkbox1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.MenuItem savePathMenuItem;
        private System.Windows.Forms.Label assemblyLabel;
        private System.Windows.Forms.GroupBox localValuesGroupBox;
        private System.Windows.Forms.ComboBox checkBoxAssemblyToInclude;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.ComponentModel.Container components;

        /// <summary>
        /// Creates an ObjectRuntimeTracker Object.
        /// </summary>
        public ObjectRuntimeTracker()
        {
            InitializeComponent();
        }

        public void Inspect( object o )
        {
            // The root's text is the object's own ToString. A null argument throws here, before
            // any node is added.
            TreeNode treeNode = new TreeNode( o.ToString() );

            treeView1.Nodes.Add( treeNode );

            treeNode.Tag = o;

            PopulateObject( o, treeNode );

            // Blocks the calling thread in a message loop until the window closes. The root is
            // built before this call, so the Load handler already finds Nodes[0] when it calls
            // GoToPath.
            Application.Run( this );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( components != null ) components.Dispose();
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Top area: an 80-pixel control bar above a hidden search-result list beside the tree.
        /// Below a splitter is the property grid, and the status bar is at the bottom. All event
        /// handlers used by this class are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ObjectRuntimeTracker));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.savePathMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.copyPathMenuItem = new System.Windows.Forms.MenuItem();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.searchPanel = new System.Windows.Forms.Panel();
            this.listPanel = new System.Windows.Forms.Panel();
            this.listBox2 = new System.Windows.Forms.ListBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.resultLabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.localValuesGroupBox = new System.Windows.Forms.GroupBox();
            this.assemblyLabel = new System.Windows.Forms.Label();
            this.checkBoxAssemblyToInclude = new System.Windows.Forms.ComboBox();
            this.checkbox1 = new System.Windows.Forms.CheckBox();
            this.contentsFilterButton = new System.Windows.Forms.Button();
            this.filterTextbox = new System.Windows.Forms.TextBox();
            this.searchButton = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.panel1.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel3.SuspendLayout();
            this.searchPanel.SuspendLayout();
            this.listPanel.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel6,
            this.panel2});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 672, 304 );
            this.panel1.TabIndex = 5;
            // 
            // panel6
            // 
            this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.panel3,
            this.splitter2,
            this.searchPanel});
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point( 0, 80 );
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size( 672, 224 );
            this.panel6.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.treeView1});
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point( 187, 0 );
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size( 485, 224 );
            this.panel3.TabIndex = 6;
            // 
            // treeView1
            // 
            this.treeView1.ContextMenu = this.contextMenu1;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageIndex = -1;
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = -1;
            this.treeView1.Size = new System.Drawing.Size( 485, 224 );
            this.treeView1.TabIndex = 3;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.OnAfterSelected );
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange( new System.Windows.Forms.MenuItem[] {
            this.savePathMenuItem,
            this.menuItem2,
            this.copyPathMenuItem} );
            // 
            // savePathMenuItem
            // 
            this.savePathMenuItem.Index = 0;
            this.savePathMenuItem.Text = "Arc 1";
            this.savePathMenuItem.Click += new System.EventHandler( this.OnSavePath );
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 1;
            this.menuItem2.Text = "Arc 2";
            // 
            // copyPathMenuItem
            // 
            this.copyPathMenuItem.Index = 2;
            this.copyPathMenuItem.Text = "Arc 3";
            this.copyPathMenuItem.Click += new System.EventHandler( this.OnCopyPath );
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point( 184, 0 );
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size( 3, 224 );
            this.splitter2.TabIndex = 5;
            this.splitter2.TabStop = false;
            this.splitter2.DoubleClick += new System.EventHandler( this.Test );
            // 
            // searchPanel
            // 
            this.searchPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.listPanel,
            this.panel7});
            this.searchPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.searchPanel.Name = "searchPanel";
            this.searchPanel.Size = new System.Drawing.Size( 184, 224 );
            this.searchPanel.TabIndex = 4;
            this.searchPanel.Visible = false;
            // 
            // listPanel
            // 
            this.listPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.listBox2});
            this.listPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listPanel.Location = new System.Drawing.Point( 0, 24 );
            this.listPanel.Name = "listPanel";
            this.listPanel.Size = new System.Drawing.Size( 184, 200 );
            this.listPanel.TabIndex = 3;
            // 
            // listBox2
            // 
            this.listBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox2.Name = "listBox2";
            this.listBox2.Size = new System.Drawing.Size( 184, 199 );
            this.listBox2.TabIndex = 1;
            this.listBox2.DoubleClick += new System.EventHandler( this.OnDoubleClickObjectListBox );
            // 
            // panel7
            // 
            this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.resultLabel});
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size( 184, 24 );
            this.panel7.TabIndex = 2;
            // 
            // resultLabel
            // 
            this.resultLabel.AutoSize = true;
            this.resultLabel.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, ( (System.Drawing.FontStyle)( ( System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline ) ) ), System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.resultLabel.Location = new System.Drawing.Point( 3, 4 );
            this.resultLabel.Name = "resultLabel";
            this.resultLabel.Size = new System.Drawing.Size( 88, 14 );
            this.resultLabel.TabIndex = 0;
            this.resultLabel.Text = "Output:";
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.localValuesGroupBox,
            this.assemblyLabel,
            this.checkBoxAssemblyToInclude,
            this.checkbox1,
            this.contentsFilterButton,
            this.filterTextbox,
            this.searchButton});
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 672, 80 );
            this.panel2.TabIndex = 1;
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler( this.panel2_Paint );
            // 
            // localValuesGroupBox
            // 
            this.localValuesGroupBox.Location = new System.Drawing.Point( 344, 1 );
            this.localValuesGroupBox.Name = "localValuesGroupBox";
            this.localValuesGroupBox.Size = new System.Drawing.Size( 3, 71 );
            this.localValuesGroupBox.TabIndex = 7;
            this.localValuesGroupBox.TabStop = false;
            this.localValuesGroupBox.Text = "Local Values";
            // 
            // assemblyLabel
            // 
            this.assemblyLabel.AutoSize = true;
            this.assemblyLabel.Location = new System.Drawing.Point( 16, 9 );
            this.assemblyLabel.Name = "assemblyLabel";
            this.assemblyLabel.Size = new System.Drawing.Size( 73, 14 );
            this.assemblyLabel.TabIndex = 6;
            this.assemblyLabel.Text = "Assembly";
            // 
            // checkBoxAssemblyToInclude
            // 
            this.checkBoxAssemblyToInclude.Location = new System.Drawing.Point( 16, 28 );
            this.checkBoxAssemblyToInclude.Name = "checkBoxAssemblyToInclude";
            this.checkBoxAssemblyToInclude.Size = new System.Drawing.Size( 312, 21 );
            this.checkBoxAssemblyToInclude.TabIndex = 5;
            this.checkBoxAssemblyToInclude.SelectedIndexChanged += new System.EventHandler( this.OnSelectedAssemblyChange );
            // 
            // checkbox1
            // 
            this.checkbox1.Location = new System.Drawing.Point( 588, 14 );
            this.checkbox1.Name = "checkbox1";
            this.checkbox1.Size = new System.Drawing.Size( 72, 24 );
            this.checkbox1.TabIndex = 4;
            this.checkbox1.Text = "Sync";
            // 
            // contentsFilterButton
            // 
            this.contentsFilterButton.Location = new System.Drawing.Point( 452, 41 );
            this.contentsFilterButton.Name = "contentsFilterButton";
            this.contentsFilterButton.Size = new System.Drawing.Size( 120, 23 );
            this.contentsFilterButton.TabIndex = 3;
            this.contentsFilterButton.Text = "Contents Filter >>";
            this.contentsFilterButton.Click += new System.EventHandler( this.contentsFilterButton_Click );
            // 
            // filterTextbox
            // 
            this.filterTextbox.Location = new System.Drawing.Point( 372, 14 );
            this.filterTextbox.Name = "filterTextbox";
            this.filterTextbox.Size = new System.Drawing.Size( 208, 21 );
            this.filterTextbox.TabIndex = 2;
            this.filterTextbox.Text = string.Empty;
            this.filterTextbox.KeyDown += new System.Windows.Forms.KeyEventHandler( this.filterTextbox_KeyDown );
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point( 372, 41 );
            this.searchButton.Name = "searchButton";
            this.searchButton.TabIndex = 1;
            this.searchButton.Text = "Search";
            this.searchButton.Click += new System.EventHandler( this.searchButton_Click );
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point( 0, 304 );
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size( 672, 8 );
            this.splitter1.TabIndex = 6;
            this.splitter1.TabStop = false;
            // 
            // statusBar1
            // 
            this.statusBar1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.statusBar1.Location = new System.Drawing.Point( 0, 486 );
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size( 672, 24 );
            this.statusBar1.TabIndex = 7;
            this.statusBar1.Text = "Text from statusBar";
            // 
            // panel8
            // 
            this.panel8.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.panel5} );
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point( 0, 312 );
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size( 672, 174 );
            this.panel8.TabIndex = 9;
            // 
            // panel5
            // 
            this.panel5.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.propertyGrid} );
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size( 672, 174 );
            this.panel5.TabIndex = 0;
            // 
            // propertyGrid1
            // 
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Name = "propertyGrid1";
            this.propertyGrid.Size = new System.Drawing.Size( 672, 174 );
            this.propertyGrid.TabIndex = 6;
            this.propertyGrid.Text = "PropertyGrid";
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // ObjectRuntimeTracker
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 14 );
            this.ClientSize = new System.Drawing.Size( 672, 510 );
            this.Controls.AddRange( new System.Windows.Forms.Control[] {
            this.panel8,
            this.statusBar1,
            this.splitter1,
            this.panel1} );
            this.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.Name = "ObjectRuntimeTracker";
            this.Text = "Object Runtime Tracker";
            this.Load += new System.EventHandler( this.ObjectRuntimeTracker_Load );
            this.Closed += new System.EventHandler( this.ObjectRuntimeTracker_Closed );
            this.panel1.ResumeLayout( false );
            this.panel6.ResumeLayout( false );
            this.panel3.ResumeLayout( false );
            this.searchPanel.ResumeLayout( false );
            this.listPanel.ResumeLayout( false );
            this.panel7.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.panel8.ResumeLayout( false );
            this.panel5.ResumeLayout( false );
            this.ResumeLayout( false );
        }

        /// <summary>
        /// Walks through all fields and properties of object O.
        /// Adds all fields and properties as nodes to a TreeNode
        /// </summary>
        /// <param name="o">Object whose kids should be shown.</param>
        /// <param name="parent">tree node which will be the parent.</param>
        public void PopulateObject( object o, TreeNode parent )
        {
            // Starts from the runtime type, so members of a derived class are shown even when the
            // declared type is a base.
            PopulateObject( o, parent, o.GetType() );
        }

        /// <summary>
        /// Walks through all fields and properties of object O.
        /// Adds all fields and properties as nodes to a TreeNode.
        /// </summary>
        /// <param name="o">Object whose kids should be shown.</param>
        /// <param name="parent">tree node which will be the parent.</param>
        /// <param name="objectType">The type of the object to show.</param>
        public void PopulateObject( object o, TreeNode parent, Type objectType )
        {
            // Primitive values such as int or bool get no child nodes. A boxed primitive selected
            // in the tree stays a leaf.
            if ( objectType.IsPrimitive )
                return;

            // If the base is not object, recurse and get all the base class members
            if ( objectType.BaseType != null && objectType.BaseType != typeof( object ) )
            {
                // Each level of the base-class chain gets a brown "Base: Name" node, filled by
                // recursion before this type's own members. For a class C : B : object, the order
                // is Base: B, then B's members under it, then C's members. Since DeclaredOnly is
                // not among the flags, inherited members may be listed both here and under the
                // base node.
                TreeNode currentClassNode = parent.Nodes.Add( "Base: " + objectType.BaseType.Name );

                currentClassNode.ForeColor = System.Drawing.Color.Brown;

                PopulateObject( o, currentClassNode, objectType.BaseType );
            }

            // Static and non-public members are included. GetValue reads statics with the instance
            // argument, which reflection ignores for them.
            BindingFlags bindingFlags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

            PropertyInfo[] properties = objectType.GetProperties( bindingFlags );
            foreach ( PropertyInfo p in properties )
                AddInfoToTreeNode( o, parent, p );

            FieldInfo[] fields = objectType.GetFields( bindingFlags );

            foreach ( FieldInfo i in fields )
                AddInfoToTreeNode( o, parent, i );
        }

        /// <summary>
        /// Returns the value of a property or field of an object
        /// </summary>
        /// <param name="o">Object whose member is read</param>
        /// <param name="info">MemberInfo object</param>
        /// <returns>Value of the member, or null if it's neither a property nor a field.</returns>
        object GetValue( object o, MemberInfo info )
        {
            if ( info is PropertyInfo )
            {
                PropertyInfo pi = (PropertyInfo)info;
                // Passing null as the index list means an indexer property throws here. The
                // callers catch that.
                return pi.GetValue( o, null );
            }
            else if ( info is FieldInfo )
            {
                FieldInfo fi = (FieldInfo)info;
                return fi.GetValue( o );
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Returns a string which contains the fieldname/propertyname
        /// as well as its contents.
        /// </summary>
        /// <param name="o">Object on which to invoke the info thingy.</param>
        /// <param name="info">MemberInfo of field or property</param>
        /// <returns>Well-formatted string</returns>
        string SetString( object o, MemberInfo info )
        {
            // A null member means o itself is being labelled, as done for collection items:
            // "TypeName: ToString()". For example, a boxed 5 becomes "Int32: 5".
            if ( info == null )
                return GetTypeDescription( o ).Name + ": " + o.ToString();

            string ret = string.Empty;

            // If the getter throws or returns null, the value part of the label stays empty, but
            // the node is still labelled.
            try
            {
                object value = GetValue( o, info );
                if ( value != null )
                    ret = value.ToString();
            }
            catch
            {
            }

            // Builds "Name(Type)Value", with no spaces. For example, a List property Count holding
            // 3 gives "Count(Int32)3". MakeStringLessMemberInfo later cuts at the '('.
            string[] s = new string[5];

            s[0] = (string)info.Name; //name of field or property

            s[1] = "("; //open-paren

            s[2] = GetMemberInfoType( info ).Name; //type of the member

            s[3] = ")"; //close-paren

            s[4] = ret; //value of the property

            return (string)string.Concat( s );
        }

        /// <summary>
        /// Returns whether this MemberInfo is an array or an IEnumerable
        /// </summary>
        /// <param name="o">Object on which to check info</param>
        /// <param name="info">MemberInfo object</param>
        /// <returns>true/false</returns>
        bool IsEnum( object o, MemberInfo info )
        {
            // True for arrays and for any type implementing IEnumerable by full name. That
            // includes string, so string members also get a child list of their characters.
            if ( info is PropertyInfo )
            {
                PropertyInfo p = (PropertyInfo)info;
                if ( p.PropertyType.IsArray )
                    return true;
                else
                    return p.PropertyType.GetInterface( "System.Collections.IEnumerable", false ) != null;
            }
            else if ( info is FieldInfo )
            {
                FieldInfo i = (FieldInfo)info;
                if ( i.FieldType.IsArray )
                    return true;
                else if ( i.FieldType.GetInterface( "System.Collections.IEnumerable", false ) != null )
                    return true;
                else
                    return false;
            }
            return false;
        }
        /// <summary>
        /// Returns the type of a MemberInfo object
        /// </summary>
        /// <param name="o">MemberInfo object</param>
        /// <returns>Type of the MemberInfo object</returns>
        Type GetMemberInfoType( MemberInfo o )
        {
            PropertyInfo p;
            FieldInfo i;

            if ( o is PropertyInfo )
            {
                p = (PropertyInfo)o;
                return p.PropertyType;
            }
            else if ( o is FieldInfo )
            {
                i = (FieldInfo)o;
                return i.FieldType;
            }

            return null;
        }

        /// <summary>
        /// Returns the runtime type of an object
        /// </summary>
        /// <param name="o">Object to describe</param>
        /// <returns>Type of the object</returns>
        Type GetTypeDescription( object o )
        {
            return o.GetType();
        }

        /// <summary>
        /// Sets the colors of a node based upon the type of the info object.
        /// </summary>
        /// <param name="node">treenode to set color on</param>
        /// <param name="info">info object containing type data</param>
        void SetTreeNodeInfo( TreeNode node, MemberInfo info )
        {
            // Properties are drawn black and fields olive. Base-class headings are brown, and
            // collection containers are white on blue-violet.
            if ( info is PropertyInfo )
                node.ForeColor = Color.Black;
            else if ( info is FieldInfo )
                node.ForeColor = Color.Olive;
        }


        /// <summary>
        /// Makes a node based upon the information in an info object
        /// and adds it to the parent node specified.
        /// </summary>
        /// <param name="o">Object to whose node we should add a child</param>
        /// <param name="parent">parent that we should add the node to</param>
        /// <param name="info">info object</param>
        void AddInfoToTreeNode( object o, TreeNode parent, MemberInfo info )
        {
            // The whole node is built inside this try. If reading the value for Tag throws, for
            // example from an indexer or a failing getter, the member is silently left out of the
            // tree.
            try
            {
                TreeNode newKid = new TreeNode();
                SetTreeNodeInfo( newKid, info );

                // The value is read again by SetString and, for collections, up to twice more
                // below. A property getter can therefore run as many as four times for one node.
                newKid.Tag = GetValue( o, info );

                newKid.Text = SetString( o, info );

                parent.Nodes.Add( newKid );

                // Collection members get an intermediate node labelled "Exception" with a null
                // Tag. Items are listed beneath it, and because of the null Tag that node is never
                // expanded by selection.
                if ( IsEnum( o, info ) )
                {
                    TreeNode node = (TreeNode)newKid.Nodes.Add( "Exception" );

                    node.BackColor = System.Drawing.Color.BlueViolet;
                    node.ForeColor = System.Drawing.Color.White;

                    // Arrays also implement IEnumerable, so they take the first branch.
                    // PopulateArray is reached only when the value is null. Its call on that null
                    // throws, and the catch below leaves the container node empty.
                    IEnumerable arraytest = GetValue( o, info ) as IEnumerable;
                    if ( arraytest != null )
                        PopulateIEnumerable( o, info, node );
                    else
                        PopulateArray( o, info, node );
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// Populates an enumerable object with children that describe what it contains
        /// </summary>
        /// <param name="o">Object who owns the ienumerable</param>
        /// <param name="info">MemberInfo object</param>
        /// <param name="arraynode">node which to populate</param>
        public void PopulateIEnumerable( object o, MemberInfo info, TreeNode arraynode )
        {
            // Items are listed once, when the member node is first built, not on selection. Each
            // item node's Tag is the item, so selecting it expands the item's own members.
            IEnumerable iEnumerable = (IEnumerable)GetValue( o, info );

            IEnumerator enumerator1 = iEnumerable.GetEnumerator();

            using ( enumerator1 as IDisposable )
            {
                while ( enumerator1.MoveNext() )
                {
                    object current = enumerator1.Current;

                    string name;

                    // Dictionary entries are labelled by key alone, prefixed with "[". For
                    // example, key "a" gives "[a". Other items use SetString's "Type: value" form.
                    if ( current == null )
                        name = "null";
                    else if ( current is DictionaryEntry )
                    {
                        DictionaryEntry entry = (DictionaryEntry)current;
                        name = "[" + entry.Key.ToString();
                    }
                    else
                        name = SetString( current, null );

                    TreeNode value = (TreeNode)arraynode.Nodes.Add( name );
                    value.Tag = current;
                }
            }
        }

        /// <summary>
        /// populates array (but not really because array is an IEnumerable)
        /// </summary>
        /// <param name="o">Object who owns the array</param>
        /// <param name="info">MemberInfo object</param>
        /// <param name="arraynode">node which to populate</param>
        public void PopulateArray( object o, MemberInfo info, TreeNode arraynode )
        {
            // Walks the array like PopulateIEnumerable, but with no null-item check. A null
            // element makes SetString throw, and the caller's catch ends the listing there.
            Array array = (Array)GetValue( o, info );

            IEnumerator enumerator1 = array.GetEnumerator();

            using ( enumerator1 as IDisposable )
            {
                while ( enumerator1.MoveNext() )
                {
                    object current = enumerator1.Current;

                    string name;

                    if ( current is DictionaryEntry )
                    {
                        DictionaryEntry entry = (DictionaryEntry)current;
                        name = "[" + entry.Key.ToString();
                    }
                    else
                        name = SetString( current, null );

                    TreeNode value = (TreeNode)arraynode.Nodes.Add( name );
                    value.Tag = current;
                }
            }
        }

        public void PopulateArray( object o, TreeNode node )
        {
        }
        #region Event Handlers

        void OnAfterSelected( object sender, TreeViewEventArgs args )
        {
            // Lazy expansion: only a childless node with a Tag is populated, so a node already
            // expanded, or one holding collection items, is not filled twice.
            if ( args.Node.Nodes.Count == 0 )
            {
                if ( args.Node.Tag != null )
                    PopulateObject( args.Node.Tag, (TreeNode)args.Node );
            }

            // The property grid shows the selected node's object, even when that is null or a
            // primitive.
            propertyGrid.SelectedObject = args.Node.Tag;

            statusBar1.Text = GetFullpath( (TreeNode)args.Node );
        }

        /// <summary>
        /// Collects the node and its ancestors but not the root, reverses them to run root-to-leaf,
        /// and appends each trimmed label with a trailing ".". Selecting the root gives an empty
        /// string.
        /// </summary>
        string GetFullpath( TreeNode node )
        {
            StringBuilder path = new StringBuilder();

            ArrayList branch = new ArrayList();
            TreeNode parent = node;
            // The loop only advances while a parent exists, so the top-level node's text never
            // enters the path.
            while ( ( parent = node.Parent ) != null )
            {
                branch.Add( node );
                node = parent;
            }
            branch.Reverse();

            foreach ( TreeNode n in branch )
            {
                string s = MakeStringLessMemberInfo( n.Text );
                path.Append( s );
                path.Append( "." );
            }

            return path.ToString();
        }

        string MakeStringLessMemberInfo( string s )
        {
            int i = s.IndexOf( '(' );
            // Labels of 15 characters or less, or with no '(', are kept whole. For example,
            // "Count(Int32)3" (13 characters) is kept as is, while "Capacity(Int32)16" (17
            // characters) becomes "Capacity".
            if ( s.Length <= 15 || i == -1 )
                return s.Trim();

            return s.Substring( 0, i ).Trim();
        }

        TreeNode SelectedTreeNode()
        {
            return treeView1.SelectedNode;
        }

        TreeNode SelectedListBoxNode()
        {
            return listBox2.SelectedItem as TreeNode;
        }

        private void OnDoubleClickObjectListBox( object sender, System.EventArgs e )
        {
            TreeNode node = SelectedListBoxNode();

            if ( node == null )
                return;

            node.EnsureVisible();

            treeView1.SelectedNode = node;
        }

        private void searchButton_Click( object sender, System.EventArgs e )
        {
            Search();
        }

        /// <summary>
        /// Looks only at direct children and needs an exact, case-sensitive match on the full label
        /// text. Empty text never matches.
        /// </summary>
        TreeNode GetNode( string searchText, TreeNode node )
        {
            if ( searchText.Length == 0 )
                return null;

            foreach ( TreeNode kid in node.Nodes )
            {
                if ( kid.Text == searchText )
                    return kid;
            }

            return null;
        }

        /// <summary>
        /// Splits the path on the tree's path separator when it contains one, otherwise on '.',
        /// and walks down from the first root node. A token must equal a
        /// child's whole node text exactly. Tokens with no match, including the empty token after a
        /// trailing '.', are skipped, and the walk goes on from the last node it matched. Only
        /// children that already exist are searched, so levels that have not been expanded by
        /// selection cannot be reached.
        /// </summary>
        void GoToPath( string path )
        {
            string[] tokens = path.IndexOf( treeView1.PathSeparator ) != -1
                ? path.Split( treeView1.PathSeparator[0] )
                : path.Split( Convert.ToChar( "." ) );

            // Requires at least one root node. Paths copied from FullPath start with the root's
            // own text, which no child matches, so that token is skipped.
            TreeNode currentNode = treeView1.Nodes[0];

            TreeNode nodeFound;

            foreach ( string m in tokens )
            {
                nodeFound = GetNode( m, currentNode );

                if ( nodeFound == null )
                    continue;

                currentNode = nodeFound;

                // Each matched level is selected in turn, so every step fires OnAfterSelected and
                // expands the node before the next token is looked up among its children.
                treeView1.SelectedNode = nodeFound;
            }
        }

        void Search()
        {
            // The result list is emptied even when the search then stops early.
            listBox2.Items.Clear();

            TreeNode currentNode = SelectedTreeNode();

            string searchText = filterTextbox.Text;

            if ( searchText.Length == 0 )
                return;

            // With Sync checked, the text is treated as a path to navigate rather than a filter,
            // and the result panel is not shown.
            if ( checkbox1.Checked )
            {
                GoToPath( searchText );
                return;
            }

            if ( currentNode == null )
                return;

            // Filters only the direct children of the selected node. The match is a case-sensitive
            // substring test on the full label, type and value included. Matched TreeNode objects
            // go into the list, so double-clicking one selects that same node.
            foreach ( TreeNode node in currentNode.Nodes )
            {
                if ( node.Text.IndexOf( searchText, 0 ) == -1 )
                    continue;

                listBox2.Items.Add( node );
            }

            // The panel is opened even when nothing matched.
            searchPanel.Visible = true;
        }

        // contents filter
        private void filterTextbox_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
        {
            // Enter in the filter box runs the same search as the button.
            if ( e.KeyData == Keys.Return )
                Search();
        }

        private void contentsFilterButton_Click( object sender, System.EventArgs e )
        {
            ShowHideSearchResults();
        }

        public void ShowHideSearchResults()
        {
            searchPanel.Visible = !searchPanel.Visible;
        }

        /// <summary>
        /// Double-clicking the splitter next to the result list toggles that list's visibility.
        /// </summary>
        private void Test( object sender, System.EventArgs e )
        {
            ShowHideSearchResults();
        }

        private void OnCopyPath( object sender, System.EventArgs e )
        {
            TreeNode node = SelectedTreeNode();

            if ( node == null )
                return;

            // FullPath joins labels with the tree's PathSeparator and includes the root. GoToPath
            // splits on that separator, so a copied path can be fed back into the filter box with
            // Sync checked.
            Clipboard.SetDataObject( node.FullPath.ToString(), true );
        }

        private void panel2_Paint( object sender, PaintEventArgs e ) { }

        private void OnSavePath( object sender, System.EventArgs e )
        {
            TreeNode node = SelectedTreeNode();

            if ( node == null )
                return;

            SavePath( node.FullPath.ToString() );
        }

        void SavePath( string path )
        {
            SavePath( path, string.Empty );
        }

        /// <summary>
        /// Saved paths are grouped by the name of the running process's main module, under the
        /// current user's registry hive. CreateSubKey opens the key or creates it.
        /// </summary>
        void SavePath( string path, string name )
        {
            string firstPart = GetAssemblyName();
            RegistryKey oreg = Registry.CurrentUser.CreateSubKey( "Software\\ObjectRuntimeTracker\\" + firstPart );

            // An empty name opens a Visual Basic input box. A cancelled box returns an empty
            // string, which writes the key's default value.
            if ( name.Length == 0 )
                name = (string)Microsoft.VisualBasic.Interaction.InputBox( "Enter a name for this path:", "Save Path", string.Empty, 0, 0 );

            // Saving under an existing name overwrites the stored path.
            oreg.SetValue( name, path );

            // Reloading refreshes the combo box. If a last-saved path exists, it also navigates
            // the tree to that path.
            ReadConfigObjectsFromRegistry();
        }

        private void SaveConfigObjectsToRegistry()
        {
            // Nothing is stored when no node is selected, so the previous last path is kept.
            TreeNode node = treeView1.SelectedNode;

            if ( node == null )
                return;

            // The fixed name skips the input-box prompt.
            SavePath( node.FullPath.ToString(), LAST_SAVED_PATH_KEY );
        }

        string GetAssemblyName()
        {
            string result = Process.GetCurrentProcess().MainModule.ModuleName;

            return result;
        }

        private void ReadConfigObjectsFromRegistry()
        {
            checkBoxAssemblyToInclude.Items.Clear();

            // The key is created if missing, so the first run finds no values and the combo box
            // stays empty.
            RegistryKey newkeekee = Registry.CurrentUser.CreateSubKey( "Software\\ObjectRuntimeTracker\\" + GetAssemblyName() );

            string[] names = (string[])newkeekee.GetValueNames();

            foreach ( string s in names )
            {
                string one = s;
                string two = newkeekee.GetValue( one ).ToString();

                // The reserved name is turned into navigation, not a combo entry. Every other
                // value becomes a name/path pair shown in the combo box.
                if ( one == LAST_SAVED_PATH_KEY )
                {
                    GoToPath( two );
                }
                else
                {
                    NameValuePair pair = new NameValuePair( s, (object)two );

                    checkBoxAssemblyToInclude.Items.Add( pair );
                }
            }
        }

        void OnSelectedAssemblyChange( object sender, EventArgs e )
        {
            // The combo items are the NameValuePair objects added by
            // ReadConfigObjectsFromRegistry. Their Value is the stored path string.
            NameValuePair pair = (NameValuePair)checkBoxAssemblyToInclude.SelectedItem;

            GoToPath( pair.Value.ToString() );
        }

        /// <summary>
        /// Runs inside Application.Run, after Inspect has built the root. Any saved last path is
        /// navigated to here.
        /// </summary>
        private void ObjectRuntimeTracker_Load( object sender, EventArgs e )
        {
            // Read in the configuration from the registry
            ReadConfigObjectsFromRegistry();
        }

        private void ObjectRuntimeTracker_Closed( object sender, EventArgs e )
        {
            // Stores the path selected at close under the reserved name, for the next Load to
            // reopen.
            SaveConfigObjectsToRegistry();
        }

        #endregion
    }

}
