/*
 * Shows the saved database connections as a tree and opens SQL editor, SQL builder, explain-plan
 * and help pages as tabs. On load it attaches the image strip, reads the connection list from an
 * ini file beside the executing assembly, hangs one expandable node per connection under the root,
 * and expands the root. Expanding a connection node connects if it has no connection yet, then
 * adds either one node per database or schema or the object catalog folders directly. Expanding a
 * folder fetches object names through ObjectList or FunctionHelp. Every node added below a
 * connection carries a clone of its parent's NodeData with its own NodeType.
 */
using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Crownwood.Magic.Controls;
using Crownwood.Magic.Common;
using Crownwood.Magic.Docking;
using Crownwood.Magic.Menus;
using Garrevex.Windows.UI;
using Garrevex.Windows.UI.SQLEditor;
using Garrevex.Common;
using Garrevex.Common.Resource;
using Garrevex.Data;
using Garrevex.Data.DBInfo;
using Garrevex.Tool.SQLBuilder;
using TabPage = Crownwood.Magic.Controls.TabPage;


namespace Garrevex.Tool.DBExpert.Form
{
	public partial class ConnectionExplorer : System.Windows.Forms.UserControl
	{
		private Garrevex.Windows.UI.FlatControl flatControl1;
		private Garrevex.Windows.UI.TreeViewEx tvConnection;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// Built in the constructor and read by AddObjectCatalogNode for folder captions and by
		/// CreateSQLBuilder for its status message.
		/// </summary>
		private Garrevex.Common.Resource.MyResourceManager res;

		/// <summary>
		/// Per-kind counters that are pre-incremented before being passed to each new form's
		/// constructor, so the first editor gets 1, the second 2, and so on.
		/// </summary>
		int currentEditorIndex=0;
		int currentBuilderIndex=0;
		int currentExtractorIndex=0;
		int currentExecutorIndex=0;
		int currentDebugIndex=0;
		int currentCreateIndex=0;
		int currentExplainerIndex=0;

		private StatusBar _statusBar;
		private string oldText;

		private MenuCommand _mPopMenu = null;
		private MenuCommand _mWin = null;
		private MenuCommand _mAddIn = null;

		/// <summary>
		/// Cleared by ResizeForm each time a form is placed on a page.
		/// </summary>
		private bool needRestore = false;


		/// <summary>
		/// Builds the designer controls first, so tvConnection and its root node exist before
		/// FrmMDIParent_Load runs.
		/// </summary>
		public ConnectionExplorer()
		{
			InitializeComponent();

			//
			// Any constructor code goes after InitializeComponent call.
			//
            res = new MyResourceManager(GetType(), true);

			// Sets the counters back to zero after InitializeComponent; currentExecutorIndex is
			// not among them and keeps its field initializer.
			currentEditorIndex=0;
			currentBuilderIndex=0;
			currentExtractorIndex=0;
			currentDebugIndex=0;
			currentCreateIndex=0;
			currentExplainerIndex=0;
		}

		// Clean up any resources being used.
		protected override void Dispose(bool Disposing)
		{
			// Only a disposing call releases the designer container (and the tooltip it owns); a
			// finalizer call goes straight to the base class.
			if (Disposing) 
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose (Disposing);
		}


        
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionExplorer));
            this.flatControl1 = new Garrevex.Windows.UI.FlatControl();
            this.tvConnection = new Garrevex.Windows.UI.TreeViewEx();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.flatControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // flatControl1
            // 
            this.flatControl1.AccessibleDescription = resources.GetString("flatControl1.AccessibleDescription");
            this.flatControl1.AccessibleName = resources.GetString("flatControl1.AccessibleName");
            this.flatControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("flatControl1.Anchor")));
            this.flatControl1.AutoScroll = ((bool)(resources.GetObject("flatControl1.AutoScroll")));
            this.flatControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("flatControl1.AutoScrollMargin")));
            this.flatControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("flatControl1.AutoScrollMinSize")));
            this.flatControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("flatControl1.BackgroundImage")));
            this.flatControl1.BorderColor = System.Drawing.Color.Gray;
            this.flatControl1.Controls.Add(this.tvConnection);
            this.flatControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("flatControl1.Dock")));
            this.flatControl1.Enabled = ((bool)(resources.GetObject("flatControl1.Enabled")));
            this.flatControl1.Font = ((System.Drawing.Font)(resources.GetObject("flatControl1.Font")));
            this.flatControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("flatControl1.ImeMode")));
            this.flatControl1.Location = ((System.Drawing.Point)(resources.GetObject("flatControl1.Location")));
            this.flatControl1.Name = "flatControl1";
            this.flatControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("flatControl1.RightToLeft")));
            this.flatControl1.Size = ((System.Drawing.Size)(resources.GetObject("flatControl1.Size")));
            this.flatControl1.TabIndex = ((int)(resources.GetObject("flatControl1.TabIndex")));
            this.flatControl1.Text = resources.GetString("flatControl1.Text");
            this.toolTip.SetToolTip(this.flatControl1, resources.GetString("flatControl1.ToolTip"));
            this.flatControl1.Visible = ((bool)(resources.GetObject("flatControl1.Visible")));
            // 
            // tvConnection
            // 
            this.tvConnection.AccessibleDescription = resources.GetString("tvConnection.AccessibleDescription");
            this.tvConnection.AccessibleName = resources.GetString("tvConnection.AccessibleName");
            this.tvConnection.AllowDrop = true;
            this.tvConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tvConnection.Anchor")));
            this.tvConnection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tvConnection.BackgroundImage")));
            this.tvConnection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tvConnection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tvConnection.Dock")));
            this.tvConnection.Enabled = ((bool)(resources.GetObject("tvConnection.Enabled")));
            this.tvConnection.Font = ((System.Drawing.Font)(resources.GetObject("tvConnection.Font")));
            this.tvConnection.ImageIndex = ((int)(resources.GetObject("tvConnection.ImageIndex")));
            this.tvConnection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tvConnection.ImeMode")));
            this.tvConnection.Indent = ((int)(resources.GetObject("tvConnection.Indent")));
            this.tvConnection.ItemHeight = ((int)(resources.GetObject("tvConnection.ItemHeight")));
            this.tvConnection.Location = ((System.Drawing.Point)(resources.GetObject("tvConnection.Location")));
            this.tvConnection.Name = "tvConnection";
            this.tvConnection.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
                                ((System.Windows.Forms.TreeNode)(resources.GetObject("tvConnection.Nodes")))});
            this.tvConnection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tvConnection.RightToLeft")));
            this.tvConnection.SelectedImageIndex = ((int)(resources.GetObject("tvConnection.SelectedImageIndex")));
            this.tvConnection.Size = ((System.Drawing.Size)(resources.GetObject("tvConnection.Size")));
            this.tvConnection.TabIndex = ((int)(resources.GetObject("tvConnection.TabIndex")));
            this.tvConnection.Text = resources.GetString("tvConnection.Text");
            this.toolTip.SetToolTip(this.tvConnection, resources.GetString("tvConnection.ToolTip"));
            this.tvConnection.Visible = ((bool)(resources.GetObject("tvConnection.Visible")));
            this.tvConnection.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvConnection_MouseDown);
            this.tvConnection.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvConnection_AfterExpand);
            this.tvConnection.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvConnection_AfterCollapse);
            this.tvConnection.DragOver += new System.Windows.Forms.DragEventHandler(this.tvConnection_DragOver);
            this.tvConnection.DragDrop += new System.Windows.Forms.DragEventHandler(this.tvConnection_DragDrop);
            this.tvConnection.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvConnection_AfterSelect);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 1000;
            this.toolTip.InitialDelay = 200;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            // 
            // ConnectionExplorer
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.flatControl1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "ConnectionExplorer";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.FrmMDIParent_Load);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.tvConnection_DragOver);
            this.flatControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		#region 様様様様様様様様様様様様様様様 寥ㅿ寥言
		/// <summary>
		/// Reads the saved connections from Garrevex.Ini in the folder of the executing assembly.
		/// Returns null when the file yields no list, and otherwise returns the same array with
		/// each connection string rewritten in place.
		/// </summary>
		ConnectionInfo[] GetCSNListFromRegister()
		{
			// The path comes from the assembly's own location, so the file is found whatever the
			// current working directory is.
			string file=Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location),"Garrevex.Ini");
			IAccessConnection access=new FileAccessConnection(file);
			// Read may return null, and the null check below is what tells the caller to seed the
			// file.
			ConnectionInfo[] ALL=access.Read();
			if(ALL!=null)
			{
				for(int i=0;i<ALL.Length;i++)
				{
					// Each entry is parsed by its DBType, its Password is passed through
					// SimpleCrypt.GetDecryptPassword, and the provider-less string is written back
					// over the array element.
					OleCSNInfo csnInfo=new OleCSNInfo(ALL[i].DBType,ALL[i].ConnectionString);
					SimpleCrypt crypt=new SimpleCrypt("SIMPLE_CRYPT_KEY_PLACEHOLDER");
					csnInfo.Password=crypt.GetDecryptPassword(csnInfo.Password);
					ALL[i].ConnectionString=csnInfo.CSNNoProvider;
				}
				return ALL;
			}
			return null;
		}

		/// <summary>
		/// Fills the root's children with one node per saved connection. A null list makes it call
		/// WriteSampleCSN and then itself again, so it stops only once the file yields a list.
		/// </summary>
		void LoadCSNListFromRegister()
		{
			ConnectionInfo[] ALL=this.GetCSNListFromRegister();
			if(ALL!=null)
			{
				// Existing children are cleared only when there is at least one connection to
				// show, so an empty list leaves the root's designer nodes in place.
				if(ALL.Length>0)
					this.tvConnection.Nodes[0].Nodes.Clear();
				foreach(ConnectionInfo One in ALL)
				{
                    OleCSNInfo csnInfo = new OleCSNInfo(One.DBType, One.ConnectionString);

                    // The node caption is the data source name; the tag keeps the whole
                    // ConnectionInfo as ExtendData but no Connection, which makes
                    // ExpandConnectionNode connect on first expansion.
                    TreeNode node = this.tvConnection.AddaLoadingNode(this.tvConnection.Nodes[0].Nodes, csnInfo.DataSourceName);
					NodeData tag=new NodeData();
					tag.DSN_TYPE=csnInfo.DSNType;
					tag.ExtendData=One;
					tag.NodeType=ClsNodeType.EnumNodeType.Connection;
					node.Tag=tag;
					// Index 9 in the bitmap strip loaded by FrmMDIParent_Load.
					node.ImageIndex=9;
					node.SelectedImageIndex=9;
				}
				// Reached with no children only when the root had none and the list was empty, in
				// which case InitTree rebuilds it.
				if(this.tvConnection.Nodes[0].Nodes.Count==0)
					this.InitTree();
			}
			else
			{
				WriteSampleCSN();
				this.LoadCSNListFromRegister();
			}
		}


		#endregion

        /// <summary>
        /// Opens the introduction page in a new tab titled Help, filling the tab like the other
        /// tool pages.
        /// </summary>
        public void ShowHelp()
        {
            FrmIntroduction frm = new FrmIntroduction();
            TabPage tp = this.GetNewTabPage();
            tp.Controls.Add(frm);
            tp.Title = "Help";
            this.ResizeForm(frm, tp);
        }

		/// <summary>
		/// The image list is assigned before the connections are loaded so that the image indices
		/// set on each node resolve against the strip.
		/// </summary>
		private void FrmMDIParent_Load(object sender, System.EventArgs e)
		{
			ImageList images;

			images=ResourceHelper.LoadBitmapStrip(this.GetType(),"Garrevex.Tool.DBExpert.Resource.Object.bmp",new Size(16,16), new Point(0,0));
			this.tvConnection.ImageList=images;
			this.tvConnection.Nodes[0].SelectedImageIndex=24;
			this.tvConnection.Nodes[0].ImageIndex=24;
			this.LoadCSNListFromRegister();
			// Expanded only after loading, so the freshly added connection nodes show right away.
			this.tvConnection.Nodes[0].Expand();

            //RevokeMemory in DBExpert Form.
            RevokeMemory.ReduceMemoryFootPrint();
		}


        #region code from previous menu clicking/welcome page

        /// <summary>
        /// Places the form at the page's origin with the page's size and anchors all four sides, so
        /// the form stretches whenever the tab page is resized.
        /// </summary>
        private void ResizeForm(UserControl form, TabPage newPage)
        {
            form.Left = 0;
            form.Top = 0;
            form.Height = newPage.Height;
            form.Width = newPage.Width;
            form.Anchor = (AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Bottom);
            form.Show();
            needRestore = false;
        }

        /// <summary>
        /// Unlike the editor and builder, the explain-plan page is not registered in
        /// MainForm.Closings, so no closing handler is tied to its page.
        /// </summary>
        void CreateExplainer(Garrevex.Data.DBConnection connection)
        {
            FrmExplainPlan explainForm = new FrmExplainPlan(++currentExplainerIndex);
            explainForm.Connection = connection;
            OleCSNInfo csnInfo = connection.GetOleCSNInfo();
            explainForm.DSN_TYPE = csnInfo.DSNType;
            explainForm.MainTitle = csnInfo.DataSourceName;

            TabPage newPage = this.GetNewTabPage();
            this.BindEventHandler(explainForm, newPage);
            CancelEventArgs e = new CancelEventArgs(false);

            newPage.Controls.Add(explainForm);
            newPage.Title = explainForm.Text;
            this.ResizeForm(explainForm, newPage);
        }

        /// <summary>
        /// Opens a numbered SQL editor on the given connection, titled by its data source name.
        /// </summary>
        public void CreateSQLEditor(Garrevex.Data.DBConnection connection)
        {
            FrmSQLEditor editor = new FrmSQLEditor(++currentEditorIndex);
            editor.Connection = connection;
            OleCSNInfo csnInfo = connection.GetOleCSNInfo();
            editor.DSN_TYPE = csnInfo.DSNType;
            editor.MainTitle = csnInfo.DataSourceName;

            TabPage newPage = this.GetNewTabPage();
            this.BindEventHandler(editor, newPage);
            CancelEventArgs e = new CancelEventArgs(false);

            // The editor's closing handler is registered against its tab page in
            // MainForm.Closings.
            this.MainForm.Closings.Add(newPage, new CancelEventHandler(editor.FrmSQLEditor_Closing));


            newPage.Controls.Add(editor);
            newPage.Title = editor.Text;
            this.ResizeForm(editor, newPage);
        }

        /// <summary>
        /// Shows a status message while the builder page is created; the finally block runs
        /// RestoreStatus even when creating or binding the page throws.
        /// </summary>
        public void CreateSQLBuilder(Garrevex.Data.DBConnection connection, WillShowObject showWhichObject)
        {
            FrmSQLBuilder builder = new FrmSQLBuilder(++currentBuilderIndex);
            builder.Connection = connection;
            // The dialog receives the result of CloneWillShowObject rather than the caller's
            // object itself.
            builder.tsqlDialog1.ShowWhichObjects = CloneWillShowObject(showWhichObject);

            TabPage newPage;
            try
            {
                SetStatusText(res.GetString("CreateSQLBuilder.M1"));
                newPage = this.GetNewTabPage();
                this.BindEventHandler(builder, newPage);
                this.MainForm.Closings.Add(newPage, new CancelEventHandler(builder.FrmSQLBuilder_Closing));
                newPage.Controls.Add(builder);
                newPage.Title = builder.Text;
                this.ResizeForm(builder, newPage);
            }
            finally
            {
                RestoreStatus();
            }
        }

        #endregion

        #region code from TreeNode Add event

        /// <summary>
        /// Adds one catalog folder for the object type OT under parentNode, with its caption taken
        /// from the resource strings by number. Column and any type not listed return without
        /// adding a node.
        /// </summary>
        void AddObjectCatalogNode(TreeNode parentNode, Garrevex.Tool.DBExpert.Form.ClsNodeType.EnumNodeType OT)
        {
            string newText = "";
            TreeNode newNode;

            if (OT == ClsNodeType.EnumNodeType.Table)
            { newText = res.GetString(1); }
            else if (OT == ClsNodeType.EnumNodeType.SystemTable)
            { newText = res.GetString(9); }
            else if (OT == ClsNodeType.EnumNodeType.View)
            { newText = res.GetString(2); }
            else if (OT == ClsNodeType.EnumNodeType.Synonym)
            { newText = res.GetString(3); }
            else if (OT == ClsNodeType.EnumNodeType.FixedTable)
            { newText = res.GetString(4); }
            else if (OT == ClsNodeType.EnumNodeType.BuiltInFunction)
            { newText = res.GetString(5); }
            else if (OT == ClsNodeType.EnumNodeType.Procedure)
            { newText = res.GetString(6); }
            else if (OT == ClsNodeType.EnumNodeType.SelfFunction)
            { newText = res.GetString(7); }
            else if (OT == ClsNodeType.EnumNodeType.Package)
            { newText = res.GetString(8); }
            else if (OT == ClsNodeType.EnumNodeType.Column)
            { newText = ""; return; }
            else if (OT == ClsNodeType.EnumNodeType.Sequence)
            { newText = res.GetString(10); }
            else if (OT == ClsNodeType.EnumNodeType.Cluster)
            { newText = res.GetString(11); }
            else
                return;

            NodeData tagData = (NodeData)parentNode.Tag;
            newNode = this.tvConnection.AddaLoadingNode(parentNode.Nodes, newText);
            // The clone carries the parent's connection and DSN type down; only NodeType is
            // changed.
            NodeData tag = tagData.Clone();
            // A built-in function folder gets FolderOfBuiltInFunction; every other type gets
            // whatever ClsNodeType.GetFather returns for OT.
            tag.NodeType = OT == ClsNodeType.EnumNodeType.BuiltInFunction ? ClsNodeType.EnumNodeType.FolderOfBuiltInFunction : ClsNodeType.GetFather(OT);
            newNode.Tag = tag;
            newNode.ImageIndex = 0;
            newNode.SelectedImageIndex = 0;
        }

        /// <summary>
        /// Rebuilds parentNode's folders, clearing its children first, so the folders appear in the
        /// order of the calls below.
        /// </summary>
        void AddAllObjectCatalog(TreeNode parentNode, bool isPublicSchema)
        {
            if (!(parentNode.Tag is NodeData))
                return;
            parentNode.Nodes.Clear();
            NodeData parentNodeData = (NodeData)parentNode.Tag;
            TDSN_TYPE dsnType = parentNodeData.DSN_TYPE;

            Garrevex.Data.DBInfo.ObjectList ol = new Garrevex.Data.DBInfo.ObjectList(parentNodeData.Connection);

            // For the public schema only Oracle gets a folder, Synonym; any other DSN type leaves
            // the node empty.
            if (isPublicSchema)
            {
                if (dsnType == TDSN_TYPE.DSN_ORACLE)
                {
                    this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Synonym);
                    return;
                }
            }
            else
            {
                // The Table folder is always added; View, Procedure and function folders depend on
                // ObjectList.IsValid for this connection, and Synonym, Package, Sequence and
                // Cluster on Oracle.
                this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Table);
                WillShowObject isShowWhich = parentNodeData.ExtendData.ShowWhichObjects;
                // The system table folder is added only when SystemObject is True (shown).
                if (isShowWhich.SystemObject == EnumObjectListStyle.True)
                {
                    this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.SystemTable);
                }

                if (ol.IsValid(EnumObjectType.View))
                { this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.View); }

                if (dsnType == TDSN_TYPE.DSN_ORACLE)
                {
                    this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Synonym);
                }

                if (ol.IsValid(EnumObjectType.Procedure))
                { this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Procedure); }
                if (ol.IsValid(EnumObjectType.SelfFunction))
                { this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.SelfFunction); }

                if (dsnType == TDSN_TYPE.DSN_ORACLE)
                {
                    this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Package);
                    this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Sequence);
                    this.AddObjectCatalogNode(parentNode, ClsNodeType.EnumNodeType.Cluster);
                }
            }
        }

        void AddAllObjectCatalog(TreeNode parentNode)
        {
            AddAllObjectCatalog(parentNode, false);
        }

        #endregion

        #region code from TreeNode Expand event

        /// <summary>
        /// Counts the steps up to the tree's root: the root is 0 and a connection node is 1; a
        /// folder under a schema node under a connection gives 3, and null gives -1.
        /// </summary>
        int GetNodeLevel(TreeNode Node)
        { int Level = 0; if (Node == null) return -1; while (Node.Parent != null) { Level++; Node = Node.Parent; } return Level; }

        /// <summary>
        /// Fills RootNode, a catalog folder, with one child per object name, using iIdx as the leaf
        /// image. Synonym and Sequence leaves are not marked as loading, so they cannot be expanded
        /// further.
        /// </summary>
        void ExpandObjectList(ClsNodeType.EnumNodeType OT, TreeNode RootNode)
        {
            if (!(RootNode.Tag is NodeData))
                return;

            NodeData RootNodeData = (NodeData)RootNode.Tag;
            bool managerMenuNeeded = true;
            int iIdx;
            if (OT == ClsNodeType.EnumNodeType.Table || OT == ClsNodeType.EnumNodeType.SystemTable)
                iIdx = 2;
            else if (OT == ClsNodeType.EnumNodeType.View)
                iIdx = 4;
            else if (OT == ClsNodeType.EnumNodeType.Synonym)
            {
                iIdx = 23;
                managerMenuNeeded = false;
            }
            else if (OT == ClsNodeType.EnumNodeType.FixedTable)
                iIdx = 2;
            else if (OT == ClsNodeType.EnumNodeType.BuiltInFunction)
                iIdx = 5;
            else if(OT == ClsNodeType.EnumNodeType.SelfFunction )
                iIdx=7 ;
            else if (OT == ClsNodeType.EnumNodeType.Procedure)
                iIdx = 6;
            else if (OT == ClsNodeType.EnumNodeType.Package)
                iIdx = 17;
            else if (OT == ClsNodeType.EnumNodeType.Column)
            { iIdx = 5; return; }
            else if(OT == ClsNodeType.EnumNodeType.Sequence )
            { managerMenuNeeded = false; iIdx = 21;}
            else if(OT == ClsNodeType.EnumNodeType.Cluster )
                iIdx = 22;
            else
                return ;
            Garrevex.Data.DBInfo.ObjectList ol = new Garrevex.Data.DBInfo.ObjectList(RootNodeData.Connection);

            Garrevex.Common.TStringList List;
            if (IsDBObject(OT) || IsOtherDBObject(OT))
            {
                // Level 3 means root, connection, schema, folder, so the schema is the parent's
                // caption; a folder directly under a connection (level 2) uses the connection's
                // current database or schema.
                if (this.GetNodeLevel(RootNode) == 3)
                {
                    ol.DBOrSchema = RootNode.Parent.Text;
                }
                else
                {
                    Garrevex.Data.DBInfo.DBOrSchemaList dosl = new Garrevex.Data.DBInfo.DBOrSchemaList(RootNodeData.Connection,RootNodeData.DSN_TYPE );
                    ol.DBOrSchema = dosl.GetCurrentDBOrSchema();
                }

                if (OT == ClsNodeType.EnumNodeType.SystemTable)
                    List=ol.GetSystemTable();
                else
                    List = ol.GetDBObjectList(ClsNodeType.ToEnumObjectType(OT));
            }
            else if (OT == ClsNodeType.EnumNodeType.FixedTable)
            {
                List = ol.GetFixedTabList();
            }
            else if (OT == ClsNodeType.EnumNodeType.BuiltInFunction)
            {
                FunctionHelp fh = new FunctionHelp(RootNodeData.DSN_TYPE);
                List = fh.GetCatalogList();
            }
            else
                return;
            // A null list adds nothing, leaving the folder with whatever children it already had.
            if (List != null)
            {
                for (int i = 0; i < List.Count; i++)
                {
                    string text = List[i];
                    TreeNode oneNode = new TreeNode(text);
                    // Built-in function entries are catalogs, not leaves: each one gets the folder
                    // image and CatalogOfBuiltInFunction.
                    if (OT == ClsNodeType.EnumNodeType.BuiltInFunction)
                    {
                        oneNode.ImageIndex = 0;
                        oneNode.SelectedImageIndex = 0;
                        NodeData newNodeData = RootNodeData.Clone();
                        newNodeData.NodeType = ClsNodeType.EnumNodeType.CatalogOfBuiltInFunction;
                        oneNode.Tag = newNodeData;
                    }
                    else
                    {
                        oneNode.ImageIndex = iIdx;
                        oneNode.SelectedImageIndex = iIdx;
                        NodeData newNodeData = RootNodeData.Clone();
                        newNodeData.NodeType = OT;
                        oneNode.Tag = newNodeData;

                        if (IsDBObject(OT) || IsOtherDBObject(OT))
                        {
                            if (managerMenuNeeded)
                            {
                                // Only expandable database objects are marked as loading, which
                                // lets them be expanded later.
                                this.tvConnection.SetNodeAsLoading(oneNode);
                            }
                        }
                    }
                    RootNode.Nodes.Add(oneNode);
                    // The functions of each catalog are added at once as its children, using image
                    // 5, instead of waiting for the catalog to be expanded.
                    if (OT == ClsNodeType.EnumNodeType.BuiltInFunction)
                    {
                        FunctionHelp fh = new FunctionHelp(RootNodeData.DSN_TYPE);
                        System.Collections.ArrayList array = fh.GetFunctionList(oneNode.Text);
                        for (int ii = 0; ii < array.Count; ii++)
                        {
                            TreeNode subNode = new TreeNode(array[ii].ToString(), iIdx, iIdx);
                            NodeData newNodeData = RootNodeData.Clone();
                            newNodeData.NodeType = ClsNodeType.EnumNodeType.BuiltInFunction;
                            subNode.Tag = newNodeData;
                            oneNode.Nodes.Add(subNode);
                        }
                    }
                }//end of for
            }//end of if
        }

        /// <summary>
        /// Connects on first use, then builds the node's children. If the connection is still null
        /// after ConnectToDB, no children are added.
        /// </summary>
        void ExpandConnectionNode(TreeNode node)
        {
            if (node.Tag is NodeData)
            {
                //1 全局数据库对象部分
                NodeData nodeData = (NodeData)node.Tag;
                if (nodeData.Connection == null)
                {
                    this.ConnectToDB(node);
                    // After connecting, a single remaining child is cleared before the real
                    // children are added.
                    if (node.Nodes.Count == 1)
                    {
                        node.Nodes.Clear();
                    }
                }
                // Tag is read again after ConnectToDB, so any NodeData that call put on the node
                // is the one used.
                nodeData = (NodeData)node.Tag;
                if (nodeData.Connection != null)
                {
                    TDSN_TYPE dsnType = nodeData.DSN_TYPE;
                    WillShowObject iswd = nodeData.ExtendData.ShowWhichObjects;

                    // When AllDBObject is True (shown), each database or schema gets its own node.
                    // Otherwise the catalog folders hang directly off the connection.
                    if (iswd.AllDBObject == EnumObjectListStyle.True)
                    {
                        Garrevex.Data.DBInfo.DBOrSchemaList dosl = new Garrevex.Data.DBInfo.DBOrSchemaList(nodeData.Connection, dsnType);
                        TStringList dbOrSchemaList = dosl.GetDBOrSchemaList();
                        string currentDBOrScheme = dosl.GetCurrentDBOrSchema();
                        if (dbOrSchemaList != null)
                        {
                            foreach (string dbOrSchemaName in dbOrSchemaList)
                            {
                                TreeNode newNode = this.tvConnection.AddaLoadingNode(node.Nodes, dbOrSchemaName);
                                if (dbOrSchemaName == currentDBOrScheme)
                                {
                                    newNode.SelectedImageIndex = 20;
                                    newNode.ImageIndex = 20;
                                }
                                else
                                {
                                    newNode.SelectedImageIndex = 10;
                                    newNode.ImageIndex = 10;
                                }
                                NodeData newNodeData = nodeData.Clone();
                                newNodeData.NodeType = ClsNodeType.EnumNodeType.UserOrDB;
                                newNode.Tag = newNodeData;
                            }
                        }
                    }
                    else
                    {
                        // AddAllObjectCatalog clears the node's children before adding folders, so
                        // only the node's loading state from SetNodeAsLoading is kept, not its old
                        // children.
                        this.tvConnection.SetNodeAsLoading(node);
                        this.AddAllObjectCatalog(node, false);
                    }
                    //2 根据不同类型数据库的特性，添加不同的数据库对象类型列表
                    if (dsnType == TDSN_TYPE.DSN_ORACLE)
                    {
                        this.AddObjectCatalogNode(node, ClsNodeType.EnumNodeType.FixedTable);
                    }
                    this.AddObjectCatalogNode(node, ClsNodeType.EnumNodeType.BuiltInFunction);

                    if (!node.IsExpanded)
                    {
                        node.Expand();
                    }

                }
            }
        }

        #endregion

    }
}
