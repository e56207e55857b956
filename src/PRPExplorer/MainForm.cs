/*
 * Hosts the main window of a browser and editor for Uru PRP page files. It scans a chosen folder's
 * dat subfolder, groups the pages by age in a tree, and fills the tree's lower levels only when
 * nodes are expanded. Two tables index the loaded pages, one by age and page name and one by page
 * ID. Tree handlers, context-menu commands and the property and hex windows all reach a PrpPage
 * through them. Each tree node carries a NodeData tag whose kind picks the status text, context
 * menu and action, and object commands read the object type from the hex digits at the end of the
 * parent type node's label.
 */
namespace Solririo.PRPExplorer
{
    using System;
    using System.IO;
    using System.Text;
    using System.Drawing;
    using System.Collections;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using Solririo.PRPExplorer.PRPClasses;
    using static Solririo.UruPrpUtils;

    /// <summary>
    /// Summary description for MainForm.
    /// </summary>
    public class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Declaration of the struct for our tree nodes in PotS.
        /// </summary>

		// Defines the types of nodes in the tree.
		// *NOTE* The order is important. Don't miss-sort them.
		private enum TreeNodeTypes { AgeNode, PageNode, AdvancedNode, TypeNode, ObjectNode, SceneNode, SceneObjects, SceneAfferctors, SceneObject }


		/// <summary>
		/// Payload stored in every TreeNode.Tag. The handlers unbox Tag straight to this struct, so
		/// a node added to the tree without one makes those casts throw. Uod is filled only for
		/// scene-object nodes listed under a scene node; every other node gets an empty descriptor.
		/// </summary>
		private struct NodeData
		{
			public MainForm.TreeNodeTypes Type;
			public UruObjectDesc Uod;

			public NodeData(UruObjectDesc uod, MainForm.TreeNodeTypes type)
			{
				this.Uod = uod;
				this.Type = type;
			}

			/// <summary>
			/// Defaults the kind to AgeNode.
			/// </summary>
			public NodeData(UruObjectDesc uod) : this(uod, TreeNodeTypes.AgeNode)
			{
			}

			/// <summary>
			/// For nodes that need only a kind; Uod is a fresh empty descriptor.
			/// </summary>
			public NodeData(MainForm.TreeNodeTypes type)
			{
				this.Uod = new UruObjectDesc();
				this.Type = type;
			}
		}

		// Registry Keys used to store persistent prefences.
		private const string PRP_FOLDER_KEY = @"SOFTWARE\UruExplorer";
		/// <summary>
		/// Value names under the current-user key. The folder is written by SetPRPFolder and the
		/// rest by MainForm_Closing.
		/// </summary>
		private const string PRP_FOLDER_VALUE = "URU Folder";
		private const string PRP_LEFT = "Left";
		private const string PRP_TOP = "Top";
		private const string PRP_WIDTH = "Width";
		private const string PRP_HEIGHT = "Height";
		private const string PRP_TREE_WIDTH = "Tree Width";
		/// <summary>
		/// Stored as an eight-digit hex ARGB string, not as a number.
		/// </summary>
		private const string PRP_ALPHA_COLOR = "AlphaColor";
		/// <summary>
		/// Stored as 0 or 1 and read back through Convert.ToBoolean.
		/// </summary>
		private const string PYTHON_DECRYPTED = "py Decrypted";
		/// <summary>
		/// Every loaded page must carry this sub-age name. Scene node names are built from the age,
		/// this value and the page, joined by underscores.
		/// </summary>
		private const string PRP_SUBAge_STANDARD = "District";

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Maps a page's PageId to its PrpPage across all ages. It is rebuilt by LoadPRPs and used
		/// wherever only an object descriptor is known, as in ReWrite, FillInNames, ViewObject and
		/// ShowSelector.
		/// </summary>
		public static Hashtable prpIDs;
		private System.Windows.Forms.MenuItem mnuDecompyle;
		/// <summary>
		/// Maps an age name to a Hashtable that maps page name to PrpPage. The tree's age and page
		/// labels are used as the keys, so a label and its key must change together.
		/// </summary>
		private Hashtable prpAges = null;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuPyPRP;
		/// <summary>
		/// Game root folder; its dat subfolder holds the pages and its Python subfolder is the
		/// default for unpacking.
		/// </summary>
		public static string m_WorkingDir;
		/// <summary>
		/// False makes the load sequence offer to unpack the Python files.
		/// </summary>
		private bool PythonDecrypted;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuFileSetFolder;
		private System.Windows.Forms.TreeView trvPrp;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuEdit;
		private System.Windows.Forms.MenuItem mnuView;
		private System.Windows.Forms.MenuItem mnuWindow;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.ContextMenu mnuMainNode;
		private System.Windows.Forms.MenuItem mnuMainNodeSwitch;
		private System.Windows.Forms.MenuItem mnuMainNodeProp;
		private System.Windows.Forms.MenuItem mnuBar1;
		private System.Windows.Forms.StatusBar sbStatus;
		private System.Windows.Forms.ContextMenu mnuPageNode;
		private System.Windows.Forms.MenuItem mnuPagePackName;
		private System.Windows.Forms.MenuItem mnuPageModName;
		private System.Windows.Forms.Splitter sptTree;
		private System.Windows.Forms.ContextMenu mnuObjectNode;
		private System.Windows.Forms.MenuItem mnuObjectNodeRename;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuObjectNodeExport;
		private System.Windows.Forms.MenuItem mnuObjectNodeDelete;
		private System.Windows.Forms.MenuItem mnuBar2;
		private System.Windows.Forms.MenuItem mnuPageNodeImport;
		private System.Windows.Forms.ImageList imlTreeIcons;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuViewPopup;
		private System.Windows.Forms.MenuItem mnuImageExport;
		private System.Windows.Forms.MenuItem mnuImageReplace;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuToolsReplaceID;
		private System.Windows.Forms.MenuItem mnuToolsCompact;
		private System.Windows.Forms.MenuItem mnuWindowCascade;
		private System.Windows.Forms.MenuItem mnuWindowMDI;
		private System.Windows.Forms.MenuItem mnuTile;
		private System.Windows.Forms.MenuItem mnuToolsAlpha;
		private System.Windows.Forms.MenuItem mnuPageView;
		private System.Windows.Forms.MenuItem mnuCopyName;
		private System.Windows.Forms.ContextMenu mnuTypeNode;
		private System.Windows.Forms.MenuItem mnuCopyAllNames;
		public  System.Windows.Forms.ProgressBar prgProgress;
		private System.Windows.Forms.MenuItem mnuProperties;
		private System.Windows.Forms.MenuItem mnuHexadecimal;
		private System.Windows.Forms.MenuItem mnuViewObject;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem mnuSupport;
		private System.Windows.Forms.MenuItem mnuCobbs;
		private System.Windows.Forms.MenuItem mnuWiki;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem mnuBsp;
		/// <summary>
		/// Static so every window shares one value; it is set from the registry on load and from
		/// the colour dialog under Tools.
		/// </summary>
		public static Color ClearColor = Color.Cyan;
		/// <summary>
		/// Number of WaitCursor(true) calls not yet matched. The arrow returns only when it falls
		/// back to zero, so nested waits keep the wait cursor.
		/// </summary>
		private static int WaitCount = 0;

		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Visual styles must be enabled before the first form is created.
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base call always
			// runs.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		#endregion

		/// <summary>
		/// Builds the menus, tree, splitter, status bar and hidden progress bar and wires their
		/// events. The Load and Closing hooks set here start and end the registry round trip.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.sbStatus = new System.Windows.Forms.StatusBar();
			this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuFileSetFolder = new System.Windows.Forms.MenuItem();
			this.mnuBar1 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuEdit = new System.Windows.Forms.MenuItem();
			this.mnuView = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuToolsReplaceID = new System.Windows.Forms.MenuItem();
			this.mnuToolsAlpha = new System.Windows.Forms.MenuItem();
			this.mnuToolsCompact = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuPyPRP = new System.Windows.Forms.MenuItem();
			this.mnuWindow = new System.Windows.Forms.MenuItem();
			this.mnuTile = new System.Windows.Forms.MenuItem();
			this.mnuWindowCascade = new System.Windows.Forms.MenuItem();
			this.mnuWindowMDI = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.mnuSupport = new System.Windows.Forms.MenuItem();
			this.mnuCobbs = new System.Windows.Forms.MenuItem();
			this.mnuWiki = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuBsp = new System.Windows.Forms.MenuItem();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.trvPrp = new System.Windows.Forms.TreeView();
			this.imlTreeIcons = new System.Windows.Forms.ImageList(this.components);
			this.sptTree = new System.Windows.Forms.Splitter();
			this.mnuMainNode = new System.Windows.Forms.ContextMenu();
			this.mnuMainNodeSwitch = new System.Windows.Forms.MenuItem();
			this.mnuMainNodeProp = new System.Windows.Forms.MenuItem();
			this.mnuPageNode = new System.Windows.Forms.ContextMenu();
			this.mnuPageView = new System.Windows.Forms.MenuItem();
			this.mnuPagePackName = new System.Windows.Forms.MenuItem();
			this.mnuPageModName = new System.Windows.Forms.MenuItem();
			this.mnuBar2 = new System.Windows.Forms.MenuItem();
			this.mnuPageNodeImport = new System.Windows.Forms.MenuItem();
			this.mnuObjectNode = new System.Windows.Forms.ContextMenu();
			this.mnuViewPopup = new System.Windows.Forms.MenuItem();
			this.mnuProperties = new System.Windows.Forms.MenuItem();
			this.mnuHexadecimal = new System.Windows.Forms.MenuItem();
			this.mnuViewObject = new System.Windows.Forms.MenuItem();
			this.mnuCopyName = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuObjectNodeExport = new System.Windows.Forms.MenuItem();
			this.mnuImageExport = new System.Windows.Forms.MenuItem();
			this.mnuImageReplace = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuObjectNodeRename = new System.Windows.Forms.MenuItem();
			this.mnuObjectNodeDelete = new System.Windows.Forms.MenuItem();
			this.prgProgress = new System.Windows.Forms.ProgressBar();
			this.mnuTypeNode = new System.Windows.Forms.ContextMenu();
			this.mnuCopyAllNames = new System.Windows.Forms.MenuItem();
			this.mnuDecompyle = new System.Windows.Forms.MenuItem();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// sbStatus
			//
			this.sbStatus.Location = new System.Drawing.Point(0, 392);
			this.sbStatus.Name = "sbStatus";
			this.sbStatus.Size = new System.Drawing.Size(600, 22);
			this.sbStatus.TabIndex = 3;
			//
			// mnuMain
			//
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFile,
																					this.mnuEdit,
																					this.mnuView,
																					this.mnuTools,
																					this.mnuWindow,
																					this.mnuHelp});
			//
			// mnuFile
			//
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuFileSetFolder,
																					this.mnuBar1,
																					this.mnuExit});
			this.mnuFile.Text = "&File";
			//
			// mnuFileSetFolder
			//
			this.mnuFileSetFolder.Index = 0;
			this.mnuFileSetFolder.Text = "&Set PRP Folder";
			this.mnuFileSetFolder.Click += new System.EventHandler(this.mnuFileSetFolder_Click);
			//
			// mnuBar1
			//
			this.mnuBar1.Index = 1;
			this.mnuBar1.Text = "-";
			//
			// mnuExit
			//
			this.mnuExit.Index = 2;
			this.mnuExit.Text = "&Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			//
			// mnuEdit
			//
			this.mnuEdit.Index = 1;
			this.mnuEdit.Text = "&Edit";
			this.mnuEdit.Visible = false;
			//
			// mnuView
			//
			this.mnuView.Index = 2;
			this.mnuView.Text = "&View";
			this.mnuView.Visible = false;
			//
			// mnuTools
			//
			this.mnuTools.Index = 3;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuToolsReplaceID,
																					 this.mnuToolsAlpha,
																					 this.mnuToolsCompact,
																					 this.menuItem2,
																					 this.mnuPyPRP,
																					 this.mnuDecompyle});
			this.mnuTools.Text = "&Tools";
			//
			// mnuToolsReplaceID
			//
			this.mnuToolsReplaceID.Index = 0;
			this.mnuToolsReplaceID.Text = "&Replace PageID";
			this.mnuToolsReplaceID.Click += new System.EventHandler(this.mnuToolsReplaceID_Click);
			//
			// mnuToolsAlpha
			//
			this.mnuToolsAlpha.Index = 1;
			this.mnuToolsAlpha.Text = "Change &Alpha Color";
			this.mnuToolsAlpha.Click += new System.EventHandler(this.mnuToolsAlpha_Click);
			//
			// mnuToolsCompact
			//
			this.mnuToolsCompact.Enabled = false;
			this.mnuToolsCompact.Index = 2;
			this.mnuToolsCompact.Text = "&Compact PRP File";
			//
			// menuItem2
			//
			this.menuItem2.Index = 3;
			this.menuItem2.Text = "-";
			//
			// mnuPyPRP
			//
			this.mnuPyPRP.Index = 4;
			this.mnuPyPRP.Text = "PyPRP Configuration";
			this.mnuPyPRP.Click += new System.EventHandler(this.mnuPyPRP_Click);
			//
			// mnuWindow
			//
			this.mnuWindow.Index = 4;
			this.mnuWindow.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuTile,
																					  this.mnuWindowCascade,
																					  this.mnuWindowMDI});
			this.mnuWindow.Text = "&Window";
			//
			// mnuTile
			//
			this.mnuTile.Index = 0;
			this.mnuTile.Text = "&Tile";
			this.mnuTile.Click += new System.EventHandler(this.mnuTile_Click);
			//
			// mnuWindowCascade
			//
			this.mnuWindowCascade.Index = 1;
			this.mnuWindowCascade.Text = "&Cascade";
			this.mnuWindowCascade.Click += new System.EventHandler(this.mnuWindowCascade_Click);
			//
			// mnuWindowMDI
			//
			this.mnuWindowMDI.Index = 2;
			this.mnuWindowMDI.MdiList = true;
			this.mnuWindowMDI.Text = "Windows";
			//
			// mnuHelp
			//
			this.mnuHelp.Index = 5;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuAbout,
																					this.menuItem9,
																					this.mnuSupport});
			this.mnuHelp.Text = "&Help";
			//
			// mnuAbout
			//
			this.mnuAbout.Index = 0;
			this.mnuAbout.Text = "About";
			this.mnuAbout.Click += new System.EventHandler(this.mnuAbout_Click);
			//
			// menuItem9
			//
			this.menuItem9.Index = 1;
			this.menuItem9.Text = "-";
			//
			// mnuSupport
			//
			this.mnuSupport.Index = 2;
			this.mnuSupport.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuCobbs,
																					   this.mnuWiki,
																					   this.menuItem13,
																					   this.mnuBsp});
			this.mnuSupport.Text = "Support";
			//
			// mnuCobbs
			//
			this.mnuCobbs.Index = 0;
			this.mnuCobbs.Text = "Clockwork Orange BBS";
			this.mnuCobbs.Click += new System.EventHandler(this.mnuCobbs_Click);
			//
			// mnuWiki
			//
			this.mnuWiki.Index = 1;
			this.mnuWiki.Text = "CoWiki";
			this.mnuWiki.Click += new System.EventHandler(this.mnuWiki_Click);
			//
			// menuItem13
			//
			this.menuItem13.Index = 2;
			this.menuItem13.Text = "-";
			//
			// mnuBsp
			//
			this.mnuBsp.Index = 3;
			this.mnuBsp.Text = "Send Message to Jordan Vale";
			this.mnuBsp.Click += new System.EventHandler(this.mnuBsp_Click);
			//
			// toolBar1
			//
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(600, 42);
			this.toolBar1.TabIndex = 5;
			this.toolBar1.Visible = false;
			//
			// panel1
			//
			this.panel1.Controls.Add(this.trvPrp);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 42);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(120, 350);
			this.panel1.TabIndex = 6;
			//
			// trvPrp
			//
			this.trvPrp.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.trvPrp.ImageIndex = 0;
			this.trvPrp.ImageList = this.imlTreeIcons;
			this.trvPrp.Location = new System.Drawing.Point(0, 0);
			this.trvPrp.Name = "trvPrp";
			this.trvPrp.PathSeparator = "_";
			this.trvPrp.SelectedImageIndex = 0;
			this.trvPrp.Size = new System.Drawing.Size(120, 349);
			this.trvPrp.Sorted = true;
			this.trvPrp.TabIndex = 0;
			this.trvPrp.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.trvPrp_AfterCollapse);
			this.trvPrp.DoubleClick += new System.EventHandler(this.trvPrp_DoubleClick);
			this.trvPrp.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.trvPrp_AfterLabelEdit);
			this.trvPrp.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvPrp_AfterSelect);
			this.trvPrp.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trvPrp_MouseUp);
			this.trvPrp.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.trvPrp_AfterExpand);
			this.trvPrp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trvPrp_MouseDown);
			//
			// imlTreeIcons
			//
			this.imlTreeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlTreeIcons.ImageStream")));
			this.imlTreeIcons.TransparentColor = System.Drawing.Color.Transparent;
			this.imlTreeIcons.Images.SetKeyName(0, "");
			this.imlTreeIcons.Images.SetKeyName(1, "");
			this.imlTreeIcons.Images.SetKeyName(2, "");
			this.imlTreeIcons.Images.SetKeyName(3, "");
			this.imlTreeIcons.Images.SetKeyName(4, "");
			this.imlTreeIcons.Images.SetKeyName(5, "");
			this.imlTreeIcons.Images.SetKeyName(6, "");
			this.imlTreeIcons.Images.SetKeyName(7, "");
			this.imlTreeIcons.Images.SetKeyName(8, "");
			this.imlTreeIcons.Images.SetKeyName(9, "");
			this.imlTreeIcons.Images.SetKeyName(10, "");
			this.imlTreeIcons.Images.SetKeyName(11, "");
			this.imlTreeIcons.Images.SetKeyName(12, "");
			this.imlTreeIcons.Images.SetKeyName(13, "");
			this.imlTreeIcons.Images.SetKeyName(14, "");
			this.imlTreeIcons.Images.SetKeyName(15, "");
			this.imlTreeIcons.Images.SetKeyName(16, "");
			this.imlTreeIcons.Images.SetKeyName(17, "");
			this.imlTreeIcons.Images.SetKeyName(18, "");
			this.imlTreeIcons.Images.SetKeyName(19, "");
			this.imlTreeIcons.Images.SetKeyName(20, "");
			this.imlTreeIcons.Images.SetKeyName(21, "");
			this.imlTreeIcons.Images.SetKeyName(22, "");
			this.imlTreeIcons.Images.SetKeyName(23, "");
			this.imlTreeIcons.Images.SetKeyName(24, "");
			this.imlTreeIcons.Images.SetKeyName(25, "");
			this.imlTreeIcons.Images.SetKeyName(26, "");
			this.imlTreeIcons.Images.SetKeyName(27, "");
			//
			// sptTree
			//
			this.sptTree.Location = new System.Drawing.Point(120, 42);
			this.sptTree.Name = "sptTree";
			this.sptTree.Size = new System.Drawing.Size(4, 350);
			this.sptTree.TabIndex = 8;
			this.sptTree.TabStop = false;
			//
			// mnuMainNode
			//
			this.mnuMainNode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuMainNodeSwitch,
																						this.mnuMainNodeProp});
			//
			// mnuMainNodeSwitch
			//
			this.mnuMainNodeSwitch.Index = 0;
			this.mnuMainNodeSwitch.Text = "&Switch Folder";
			this.mnuMainNodeSwitch.Click += new System.EventHandler(this.mnuMainNodeSwitch_Click);
			//
			// mnuMainNodeProp
			//
			this.mnuMainNodeProp.Enabled = false;
			this.mnuMainNodeProp.Index = 1;
			this.mnuMainNodeProp.Text = "&Properties";
			//
			// mnuPageNode
			//
			this.mnuPageNode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuPageView,
																						this.mnuPagePackName,
																						this.mnuPageModName,
																						this.mnuBar2,
																						this.mnuPageNodeImport});
			//
			// mnuPageView
			//
			this.mnuPageView.Index = 0;
			this.mnuPageView.Text = "&View";
			this.mnuPageView.Click += new System.EventHandler(this.mnuPageView_Click);
			//
			// mnuPagePackName
			//
			this.mnuPagePackName.Index = 1;
			this.mnuPagePackName.Text = "Change &Age Name";
			this.mnuPagePackName.Click += new System.EventHandler(this.mnuPagePackName_Click);
			//
			// mnuPageModName
			//
			this.mnuPageModName.Index = 2;
			this.mnuPageModName.Text = "Change &Page Name";
			this.mnuPageModName.Click += new System.EventHandler(this.mnuPageModName_Click);
			//
			// mnuBar2
			//
			this.mnuBar2.Index = 3;
			this.mnuBar2.Text = "-";
			//
			// mnuPageNodeImport
			//
			this.mnuPageNodeImport.Index = 4;
			this.mnuPageNodeImport.Text = "&Import Object";
			this.mnuPageNodeImport.Click += new System.EventHandler(this.mnuPageNodeImport_Click);
			//
			// mnuObjectNode
			//
			this.mnuObjectNode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.mnuViewPopup,
																						  this.mnuCopyName,
																						  this.menuItem1,
																						  this.mnuObjectNodeExport,
																						  this.mnuImageExport,
																						  this.mnuImageReplace,
																						  this.menuItem3,
																						  this.mnuObjectNodeRename,
																						  this.mnuObjectNodeDelete});
			//
			// mnuViewPopup
			//
			this.mnuViewPopup.DefaultItem = true;
			this.mnuViewPopup.Index = 0;
			this.mnuViewPopup.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.mnuProperties,
																						 this.mnuHexadecimal,
																						 this.mnuViewObject});
			this.mnuViewPopup.Text = "&View";
			//
			// mnuProperties
			//
			this.mnuProperties.Index = 0;
			this.mnuProperties.Text = "Properties";
			this.mnuProperties.Click += new System.EventHandler(this.mnuProperties_Click);
			//
			// mnuHexadecimal
			//
			this.mnuHexadecimal.Index = 1;
			this.mnuHexadecimal.Text = "Hexadecimal";
			this.mnuHexadecimal.Click += new System.EventHandler(this.mnuHexadecimal_Click);
			//
			// mnuViewObject
			//
			this.mnuViewObject.Index = 2;
			this.mnuViewObject.Text = "View Object";
			this.mnuViewObject.Visible = false;
			this.mnuViewObject.Click += new System.EventHandler(this.mnuViewObject_Click);
			//
			// mnuCopyName
			//
			this.mnuCopyName.Index = 1;
			this.mnuCopyName.Text = "Copy &Name";
			this.mnuCopyName.Click += new System.EventHandler(this.mnuCopyName_Click);
			//
			// menuItem1
			//
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			//
			// mnuObjectNodeExport
			//
			this.mnuObjectNodeExport.Index = 3;
			this.mnuObjectNodeExport.Text = "&Export";
			this.mnuObjectNodeExport.Click += new System.EventHandler(this.mnuObjectNodeExport_Click);
			//
			// mnuImageExport
			//
			this.mnuImageExport.Index = 4;
			this.mnuImageExport.Text = "Export &Image";
			this.mnuImageExport.Visible = false;
			this.mnuImageExport.Click += new System.EventHandler(this.mnuImageExport_Click);
			//
			// mnuImageReplace
			//
			this.mnuImageReplace.Index = 5;
			this.mnuImageReplace.Text = "&Replace Image";
			this.mnuImageReplace.Visible = false;
			this.mnuImageReplace.Click += new System.EventHandler(this.mnuImageReplace_Click);
			//
			// menuItem3
			//
			this.menuItem3.Index = 6;
			this.menuItem3.Text = "-";
			//
			// mnuObjectNodeRename
			//
			this.mnuObjectNodeRename.Index = 7;
			this.mnuObjectNodeRename.Text = "&Rename";
			this.mnuObjectNodeRename.Click += new System.EventHandler(this.mnuObjectNodeRename_Click);
			//
			// mnuObjectNodeDelete
			//
			this.mnuObjectNodeDelete.Index = 8;
			this.mnuObjectNodeDelete.Text = "&Delete";
			this.mnuObjectNodeDelete.Click += new System.EventHandler(this.mnuObjectNodeDelete_Click);
			//
			// prgProgress
			//
			this.prgProgress.Dock = System.Windows.Forms.DockStyle.Top;
			this.prgProgress.Location = new System.Drawing.Point(124, 42);
			this.prgProgress.Name = "prgProgress";
			this.prgProgress.Size = new System.Drawing.Size(476, 8);
			this.prgProgress.TabIndex = 10;
			this.prgProgress.Visible = false;
			//
			// mnuTypeNode
			//
			this.mnuTypeNode.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuCopyAllNames});
			//
			// mnuCopyAllNames
			//
			this.mnuCopyAllNames.Index = 0;
			this.mnuCopyAllNames.Text = "&Copy All Names";
			this.mnuCopyAllNames.Click += new System.EventHandler(this.mnuCopyAllNames_Click);
			//
			// mnuDecompyle
			//
			this.mnuDecompyle.Index = 5;
			this.mnuDecompyle.Text = "Decompyle Python Scripts";
			this.mnuDecompyle.Click += new System.EventHandler(this.mnuDecompyle_Click);
			//
			// MainForm
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 414);
			this.Controls.Add(this.prgProgress);
			this.Controls.Add(this.sptTree);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolBar1);
			this.Controls.Add(this.sbStatus);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.IsMdiContainer = true;
			this.Menu = this.mnuMain;
			this.Name = "MainForm";
			this.Text = "H\'uru Tools: PRPExplorer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		/// <summary>
		/// Restores saved settings and loads pages from the saved folder if it still exists.
		/// Otherwise it asks for a folder and closes the form if the user cancels.
		/// </summary>
		private void MainForm_Load(object sender, System.EventArgs e)
		{
			// Let the app remember where the data folder is.
			RegistryKey FolderKey = Registry.CurrentUser;
			// CreateSubKey opens the key, or creates it on first run, so the reads below always
			// have a key.
			RegistryKey PRPKey = FolderKey.CreateSubKey(PRP_FOLDER_KEY);
			// Null on first run, which sends control to the folder prompt below.
			m_WorkingDir = (string)PRPKey.GetValue(PRP_FOLDER_VALUE);
			// Each placement value falls back to the current one when absent.
			this.Top = (int)PRPKey.GetValue(PRP_TOP, this.Top);
			this.Left = (int)PRPKey.GetValue(PRP_LEFT, this.Left);
			this.Width = (int)PRPKey.GetValue(PRP_WIDTH, this.Width);
			this.Height = (int)PRPKey.GetValue(PRP_HEIGHT, this.Height);
			this.sptTree.SplitPosition = (int)PRPKey.GetValue(PRP_TREE_WIDTH, this.sptTree.SplitPosition);
			// The default is cyan written as eight hex digits, so a missing value takes the same
			// parse path as a stored one. Convert.ToInt32 in base 16 accepts all eight digits even
			// when the alpha byte makes the int negative; for example, ff00ffff gives ARGB
			// 0xFF00FFFF.
			ClearColor = Color.FromArgb(Convert.ToInt32((string)PRPKey.GetValue(PRP_ALPHA_COLOR, Color.Cyan.ToArgb().ToString("x8")), 16));
			PythonDecrypted = Convert.ToBoolean(PRPKey.GetValue(PYTHON_DECRYPTED, false));

			// Loads straight away only when the saved path is non-empty and still exists.
			if( (m_WorkingDir != null) && (m_WorkingDir.Length > 0) && Directory.Exists(m_WorkingDir) )
			{
				LoadPRPs();
			}
			else if( SetPRPFolder() == DialogResult.OK )
			{
				LoadPRPs();
			}
			else
			{
				// Closed once loading ends: Mono fails on a form closed while it loads.
				BeginInvoke(new MethodInvoker(Close));
				return;
			}
			// Shows the form and pumps messages so the window is painted before the modal Python
			// prompt appears.
			Show();
			Application.DoEvents();

			if( !PythonDecrypted &&
				MessageBox.Show("You have not yet unpacked and decompyled your Python files. Would you like to do that now?", "Python",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes )
			{
				// Reuses the menu handler, which sets PythonDecrypted only if the user confirms a
				// folder.
				mnuDecompyle_Click(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Saves placement and settings on every close, including a close after the folder prompt
		/// was cancelled.
		/// </summary>
		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			RegistryKey FolderKey = Registry.CurrentUser;
			RegistryKey PRPKey = FolderKey.CreateSubKey(PRP_FOLDER_KEY);
			PRPKey.SetValue(PRP_TOP, this.Top);
			PRPKey.SetValue(PRP_LEFT, this.Left);
			PRPKey.SetValue(PRP_WIDTH, this.Width);
			PRPKey.SetValue(PRP_HEIGHT, this.Height);
			PRPKey.SetValue(PRP_TREE_WIDTH, this.sptTree.SplitPosition);
			PRPKey.SetValue(PRP_ALPHA_COLOR, ClearColor.ToArgb().ToString("x8"));
			// Stored as an int so MainForm_Load's Convert.ToBoolean reads it back.
			PRPKey.SetValue(PYTHON_DECRYPTED, Convert.ToInt32(PythonDecrypted));
		}

		// Status Updates
		private void trvPrp_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// The status text depends on the node kind. Any exception is swallowed and leaves the
			// previous status text.
			try
			{
				PrpPage page;
				int n;
				TreeNode Parent = null;

				switch( ((NodeData)e.Node.Tag).Type )
				{
				case TreeNodeTypes.AgeNode:
				{
					// The age label is the prpAges key; the count is the number of pages in that
					// age's table.
					n = ((Hashtable)prpAges[e.Node.Text]).Count;
					if( n == 1 )
					{
						sbStatus.Text = n.ToString() + " Page";
					}
					else
					{
						sbStatus.Text = n.ToString() + " Pages";
					}
					break;
				}

				case TreeNodeTypes.PageNode:
					// Page nodes sit directly under age nodes, so the parent label and the node's
					// own label are the two keys. The page is opened every time so that its counts
					// can be read.
					page = (PrpPage)((Hashtable)prpAges[e.Node.Parent.Text])[e.Node.Text];
					page.Open();
					sbStatus.Text = "PageID: 0x" + page.PageId.ToString("X8") +
						" Page Type: 0x" + (page.PageType).ToString("X") +
						"  Data Size: " + FileSize(page.FileDataSize) +
						"  Types: " + page.TypeCount +
						"  Objects: " + page.ObjectCount.ToString("n0");
					break;

				case TreeNodeTypes.TypeNode:
					// Climbs past an optional Advanced node to the page node, whose parent is the
					// age.
					Parent = e.Node.Parent;
					while( ((NodeData)Parent.Tag).Type != TreeNodeTypes.PageNode )
					{
						Parent = Parent.Parent;
					}
					page = (PrpPage)((Hashtable)prpAges[Parent.Parent.Text])[Parent.Text];
					// The type label ends in four hex digits followed by one more character, and
					// those four digits give the type. For example, a label ending in 0050 and one
					// more character gives type 0x50.
					n = (int)page.ObjectCountByType(Convert.ToUInt16(e.Node.Text.Substring(e.Node.Text.Length - 5, 4), 16));
					if( n == 1 )
					{
						sbStatus.Text = n.ToString() + " Object";
					}
					else
					{
						sbStatus.Text = n.ToString() + " Objects";
					}
					break;

				case TreeNodeTypes.SceneObject:
				case TreeNodeTypes.ObjectNode:
				{
					// -1 means not yet known. Scene-object nodes fix it as SceneObject because
					// their parent is a grouping node, not a type node.
					short Type = -1;
					if( ((NodeData)e.Node.Tag).Type == TreeNodeTypes.SceneObject )
					{
						Type = (short)ObjectType.SceneObject;
					}
					Parent = e.Node.Parent;
					while( ((NodeData)Parent.Tag).Type != TreeNodeTypes.PageNode )
					{
						Parent = Parent.Parent;
					}
					page = (PrpPage)((Hashtable)prpAges[Parent.Parent.Text])[Parent.Text];
					if( Type < 0 )
					{
						// Other objects take their type from the parent type node's label.
						Type = Convert.ToInt16(e.Node.Parent.Text.Substring(e.Node.Parent.Text.Length - 5, 4), 16);
					}
					// Opens the page only when it is not already loaded.
					if( !page.IsLoaded )
					{
						page.Open();
					}
					sbStatus.Text = "Object Size: " + FileSize(page.GetObjectSize((ushort)Type, e.Node.Text));
					break;
				}

				// Other kinds, such as Advanced and the scene grouping nodes, clear the status.
				default:
					sbStatus.Text = "";
					break;
				}
			}
			catch
			{
				//This will bomb when we click on Manifest page or Localization page.
			}
		}

		private void trvPrp_DoubleClick(object sender, System.EventArgs e)
		{
			// Acts on the selected node, which the preceding click has set.
			TreeNode Node = trvPrp.SelectedNode;
			NodeData data = (NodeData)Node.Tag;
			if( (data.Type == TreeNodeTypes.ObjectNode) || (data.Type == TreeNodeTypes.SceneObject) )
			{
				// AfterExpand gives image 10 only to MipMap and CubicEnvironMap objects, so that
				// icon picks the viewer instead of the property window.
				if( Node.ImageIndex == 10 )
				{
					// Both handlers ignore sender and args, so null is passed.
					mnuViewObject_Click(null, null);
				}
				else
				{
					mnuProperties_Click(null, null);
				}
			}
		}

		/// <summary>
		/// Commits a label edit started from the Rename or Change Page Name menus. At this point
		/// the node's Text still holds the old name.
		/// </summary>
		private void trvPrp_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			TreeNode Parent;
			PrpPage page;
			// Turning editing off again means labels can only be changed through those menus.
			trvPrp.LabelEdit = false;

			// A null label means the edit was cancelled or left unchanged.
			if( e.Label == null )
			{
				return;
			}
			else if( e.Label.Length == 0 )
			{
				e.CancelEdit = true;
				return;
			}

			switch( ((NodeData)e.Node.Tag).Type )
			{
			// We are editing a PageName
			case TreeNodeTypes.PageNode:
			{
				// The old label keys the page in its age's table.
				Hashtable Ages = (Hashtable)prpAges[e.Node.Parent.Text];
				page = (PrpPage)Ages[e.Node.Text];
				// Rejects a name already used by another page in the same age table.
				if( Ages.Contains(e.Label) )
				{
					MessageBox.Show("Page name is not unique to Age.", "Could not change name", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					e.CancelEdit = true;
					return;
				}
				else
				{
					// The page takes the new name first, then the table is re-keyed so later
					// lookups by label still find it.
					page.Page = e.Label;
					Ages.Remove(e.Node.Text);
					Ages.Add(e.Label, page);
				}
				break;
			}

			// We are renaming a Uru Object.
			case TreeNodeTypes.ObjectNode:
			{
				// Walks up past the type node and any Advanced node to the page.
				Parent = e.Node.Parent;
				while( ((NodeData)Parent.Tag).Type != TreeNodeTypes.PageNode )
				{
					Parent = Parent.Parent;
				}
				Hashtable Ages = (Hashtable)prpAges[Parent.Parent.Text];
				page = (PrpPage)Ages[Parent.Text];
				ushort Type = Convert.ToUInt16(e.Node.Parent.Text.Substring(e.Node.Parent.Text.Length - 5, 4), 16);
				string old = e.Node.Text;
				// When the page refuses the rename, cancelling keeps the old label in the tree.
				e.CancelEdit = !page.RenameObject(Type, old, e.Label);
				break;
			}
			}
		}

		#region Tree Menus
		/// <summary>
		/// Shows the context menu for the kind of node under the cursor. MouseDown has already
		/// selected that node, so the equality check holds for a right-click on a node.
		/// </summary>
		private void trvPrp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNodeTypes type;
			
			if( e.Button == MouseButtons.Right )
			{
				TreeNode nodeClick = trvPrp.GetNodeAt(e.X, e.Y);
				if( nodeClick == null )
				{
					return;
				}
				if( nodeClick == trvPrp.SelectedNode )
				{
					switch( (type = ((NodeData)nodeClick.Tag).Type) )
					{
					case TreeNodeTypes.AgeNode:
						mnuMainNode.Show(trvPrp, new Point(e.X, e.Y));
						break;

					case TreeNodeTypes.PageNode:
						mnuPageNode.Show(trvPrp, new Point(e.X, e.Y));
						break;

					case TreeNodeTypes.TypeNode:
					case TreeNodeTypes.SceneObjects:
						mnuTypeNode.Show(trvPrp, new Point(e.X, e.Y));
						break;

					case TreeNodeTypes.ObjectNode:
					case TreeNodeTypes.SceneObject:
					{
						ushort Type;
						// Scene-object nodes, and object nodes whose icon is neither 8 nor 10,
						// count as SceneObject. The rest read their type from the parent label.
						if( (((NodeData)nodeClick.Tag).Type == TreeNodeTypes.SceneObject) || 
						    ((nodeClick.ImageIndex != 8) && (nodeClick.ImageIndex != 10)) )
						{
							Type = (ushort)ObjectType.SceneObject;
						}
						else
						{
							Type = Convert.ToUInt16(nodeClick.Parent.Text.Substring(nodeClick.Parent.Text.Length - 5, 4), 16);
						}

						// View Object starts hidden and is shown only for the types it can
						// display.
						mnuViewObject.Visible = false;
						switch (Type)
						{
							// For these three types the whole View submenu is made visible.
							case (ushort)ObjectType.SceneObject:
							case (ushort)ObjectType.MipMap:
							case (ushort)ObjectType.CubicEnvironMap:

								mnuProperties.Visible = true;
								mnuHexadecimal.Visible = true;
								mnuViewObject.Visible = true;
								mnuViewPopup.Visible = true;
								break;
						}

						// Image export and replace appear only for MipMap objects.
						mnuImageExport.Visible = mnuImageReplace.Visible = (Type == (ushort)ObjectType.MipMap);
						mnuObjectNode.Show(trvPrp, new Point(e.X, e.Y));
						break;
					}
					}
				}
			}
		}

		/// <summary>
		/// Fills the tree lazily. Expanding an age adds type nodes to all its pages, expanding a
		/// page adds object names under each type, and expanding a scene node lists its scene
		/// objects. Each case first checks whether its children already exist, so a second expand
		/// adds nothing.
		/// </summary>
		private void trvPrp_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode Node = e.Node;
			switch( ((NodeData)Node.Tag).Type )
			{
			case TreeNodeTypes.AgeNode:
				// The age counts as filled when its first page's first child is a type node, or is
				// a node that already has children of its own.
				if( (Node.Nodes[0].Nodes.Count > 0) && ((((NodeData)Node.Nodes[0].Nodes[0].Tag).Type == TreeNodeTypes.TypeNode) || (Node.Nodes[0].Nodes[0].Nodes.Count > 0)) )
				{
					return;
				}
				foreach( TreeNode T in Node.Nodes )
				{
					PrpPage page = (PrpPage)((Hashtable)prpAges[Node.Text])[T.Text];
					// Each page is opened to read its type list; AfterCollapse on the age closes
					// them again.
					page.Open();
					TreeNode Advanced;
					// Type nodes go under the page's first child when the page has one, otherwise
					// under the page itself.
					if( T.Nodes.Count > 0 )
					{
						Advanced = T.Nodes[0];
					}
					else
					{
						Advanced = T;
					}
					foreach( ushort Type in page.TypeList )
					{
						TreeNode ATypeNode = Advanced.Nodes.Add(UruPrpUtils.GetObjectTypeName(Type));
						ATypeNode.Tag = new NodeData(TreeNodeTypes.TypeNode);
						// Icon 7 marks a type node.
						ATypeNode.ImageIndex = ATypeNode.SelectedImageIndex = 7;
					}
				}
				break;

			case TreeNodeTypes.PageNode:
			{
				// Type nodes are either the page's own children or the children of its first
				// child; a TypeNode as first child means the former.
				TreeNode Parent = Node.Nodes[0];
				if( ((NodeData)Parent.Tag).Type == TreeNodeTypes.TypeNode )
				{
					Parent = Node;
				}
				if( Parent.Nodes.Count == 0 )
				{
					return;
				}
				// If the first type node already has objects, the page was filled earlier.
				if( Parent.Nodes[0].Nodes.Count > 0 )
				{
					return;
				}
				PrpPage page = (PrpPage)((Hashtable)prpAges[Node.Parent.Text])[Node.Text];
				foreach( TreeNode ChildNode in Parent.Nodes )
				{
					ushort Type = Convert.ToUInt16(ChildNode.Text.Substring(ChildNode.Text.Length - 5, 4), 16);
					string[] Names = page.GetObjectNames(Type);
					int Image;
					// Texture types get icon 10, which double-click and the context menu use to
					// offer viewing; all other types get 8.
					if( (Type == (ushort)ObjectType.MipMap) || (Type == (ushort)ObjectType.CubicEnvironMap) )
					{
						Image = 10;
					}
					else
					{
						Image = 8;
					}
					foreach( string Name in Names )
					{
						TreeNode ObjNode = ChildNode.Nodes.Add(Name);
						ObjNode.Tag = new NodeData(TreeNodeTypes.ObjectNode);
						ObjNode.ImageIndex = ObjNode.SelectedImageIndex = Image;
					}
				}
				break;
			}

			case TreeNodeTypes.SceneNode:
			{
				TreeNode SceneObjectsNode = null;
				TreeNode SceneNode = e.Node; // We know this is scenenode
				int i;
				// Finds the SceneObjects grouping child; without it there is nowhere to list the
				// objects.
				for( i = 0; i < SceneNode.Nodes.Count; i++ )
				{
					if( ((NodeData)SceneNode.Nodes[i].Tag).Type == TreeNodeTypes.SceneObjects )
					{
						SceneObjectsNode = SceneNode.Nodes[i];
						break;
					}
				}
				if( SceneObjectsNode == null )
				{
					return;
				}
				// A non-empty group means the scene was listed before.
				if( SceneObjectsNode.Nodes.Count > 0 )
				{
					return;
				}
				// The scene node sits under the page, which sits under the age.
				PrpPage page = (PrpPage)((Hashtable)prpAges[SceneNode.Parent.Parent.Text])[SceneNode.Parent.Text];
				plSceneNode scene = (plSceneNode)page.GetObject((ushort)ObjectType.SceneNode, SceneNode.Text);
				for( i = 0; i < scene.SceneObjects.Length; i++ )
				{
					UruObjectRef Uor = scene.SceneObjects[i];
					// Only references that exist are followed. Each one may point into another
					// page, which is found by its PageId.
					if( Uor.Exists )
					{
						PrpPage TempPage = (PrpPage)prpIDs[Uor.ObjectDesc.PageId];
						UruObject UrObj = TempPage.GetObject((ushort)ObjectType.SceneObject, Uor.ObjectDesc.ObjectName.Text);
						// A null result is skipped.
						if( UrObj != null )
						{
							plSceneObject SceneObj = (plSceneObject)UrObj;
							// Bits 1, 2, 4 and 8 record the simulation, audio, draw and coordinate
							// interfaces. With none, the plain object icon 8 is used; otherwise 12
							// is added, so the 15 combinations map to icons 13 to 27. For example,
							// draw plus coordinate is 12, which gives icon 24.
							int image = 0;
							if( SceneObj.SimI.Exists )  image |= 0x0001;
							if( SceneObj.AudioI.Exists ) image |= 0x0002;
							if( SceneObj.DrawI.Exists ) image |= 0x0004;
							if( SceneObj.CoordI.Exists) image |= 0x0008;
							if( image == 0)
							{
								image = 8;
							}
							else
							{
								image += 12;
							}
							TreeNode SceneObjNode = SceneObjectsNode.Nodes.Add(SceneObj.ObjectDesc.ObjectName.Text);
							// These nodes keep their descriptor in the tag.
							SceneObjNode.Tag = new NodeData(SceneObj.ObjectDesc, TreeNodeTypes.SceneObject);
							SceneObjNode.ImageIndex = SceneObjNode.SelectedImageIndex = (short)image;
						}
					}
				}
				break;
			}
			}
		}

		private void trvPrp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right-click selects the node under the cursor first, so MouseUp and the menu
			// handlers act on it through SelectedNode.
			if( e.Button == MouseButtons.Right )
			{
				TreeNode nodeClick = trvPrp.GetNodeAt(e.X, e.Y);
				if( nodeClick != null )
				{
					trvPrp.SelectedNode = nodeClick;
				}
			}
		}

		private void trvPrp_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Collapsing a root age node closes all its pages. Its child nodes stay, so a later
			// expand returns early, and selecting a page reopens it for the status text.
			if( e.Node.Parent == null )
			{
				foreach( PrpPage Page in ((Hashtable)prpAges[e.Node.Text]).Values )
				{
					Page.Close();
				}
			}
		}


		#endregion

		#region Object Node Menus
		/// <summary>
		/// Exports one object to a .uof file chosen by the user.
		/// </summary>
		private void mnuObjectNodeExport_Click(object sender, System.EventArgs e)
		{
			TreeNode Selected = trvPrp.SelectedNode;
			TreeNode Parent = Selected.Parent;
			ushort Type;
			// Scene-object nodes hang under the SceneObjects group, so their type is fixed; other
			// objects read it from the parent type label.
			if( ((NodeData)Selected.Tag).Type == TreeNodeTypes.SceneObject )
			{
				Type = (ushort)ObjectType.SceneObject;
			}
			else
			{
				Type = Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
			}
			string Name = Selected.Text;

			SaveFileDialog FileSaveDialog = new SaveFileDialog();
			FileSaveDialog.AddExtension = true;
			FileSaveDialog.Title = "Select Export Destination";
			FileSaveDialog.RestoreDirectory = true;
			FileSaveDialog.OverwritePrompt = true;
			FileSaveDialog.Filter = "Uru Object File (*.uof)|*.uof";
			// The default file name is the object name with characters unfit for Windows file
			// names escaped by UruWinFileName.
			FileSaveDialog.FileName = UruWinFileName(Name) + ".uof";
			if (FileSaveDialog.ShowDialog(this) == DialogResult.Cancel)
				return;
			// The page is found only after the dialog, by climbing to the page node.
			while( ((NodeData)Parent.Tag).Type != TreeNodeTypes.PageNode )
			{
				Parent = Parent.Parent;
			}
			// exported age path and filename.
			Hashtable Ages = (Hashtable)prpAges[Parent.Parent.Text];
			PrpPage page = (PrpPage)Ages[Parent.Text];
			page.ExportObject(Type, Name, FileSaveDialog.FileName);
		}

		private void mnuPyPRP_Click(object sender, System.EventArgs e)
		{
			PyPRPConfig frmPyPRP = new PyPRPConfig();
			frmPyPRP.ShowDialog();
		}

		private void mnuObjectNodeRename_Click(object sender, System.EventArgs e)
		{
			trvPrp.LabelEdit = true;
			trvPrp.SelectedNode.BeginEdit();
		}

		/// <summary>
		/// Removes the selected object after confirmation.
		/// </summary>
		private void mnuObjectNodeDelete_Click(object sender, System.EventArgs e)
		{
			TreeNode Selected = trvPrp.SelectedNode;
			TreeNode Parent = Selected.Parent;
			// Same type rule as Export: fixed for scene objects, otherwise taken from the parent
			// label.
			ushort Type = ((NodeData)Selected.Tag).Type == TreeNodeTypes.SceneObject ? (ushort)ObjectType.SceneObject : Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
			string Name = Selected.Text;
			if( MessageBox.Show("Are you sure you want to delete the " + Parent.Text + ":" + Selected.Text + " object?\nThis cannot be undone.", "Confirm Delete",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes )
			{
				return;
			}
			// A separate variable climbs to the page so that Parent still points at the object's
			// own group node.
			TreeNode Root = Parent;
			while( ((NodeData)Root.Tag).Type != TreeNodeTypes.PageNode )
			{
				Root = Root.Parent;
			}
			Hashtable Ages = (Hashtable)prpAges[Root.Parent.Text];
			PrpPage page = (PrpPage)Ages[Root.Text];
			// The tree is updated before the page. A group left empty is removed as well.
			Parent.Nodes.Remove(Selected);
			if( Parent.Nodes.Count == 0 )
			{
				Parent.Parent.Nodes.Remove(Parent);
			}
			page.DeleteObject(Type, Name);
		}

		/// <summary>
		/// Imports one or more .uof files into the selected page and adds tree nodes for them.
		/// </summary>
		private void mnuPageNodeImport_Click(object sender, System.EventArgs e)
		{
			TreeNode Selected = trvPrp.SelectedNode;
			TreeNode Parent = Selected.Parent;
			OpenFileDialog OpenUofDialog = new OpenFileDialog();
			OpenUofDialog.Title = "Select ObjectFile(s) to Import";
			OpenUofDialog.Filter = "Uru Object File (*.uof)|*.uof";
			OpenUofDialog.Multiselect = true;
			OpenUofDialog.RestoreDirectory = true;
			if( OpenUofDialog.ShowDialog(this) == DialogResult.Cancel )
			{
				return;
			}

			// The page node's parent is the age, so its label and the page label are the two keys.
			Hashtable prp = (Hashtable)prpAges[Parent.Text];
			PrpPage page = (PrpPage)prp[Selected.Text];
			try
			{
				foreach( string FileName in OpenUofDialog.FileNames )
				{
					// Files missing at this point are skipped.
					if( File.Exists(FileName) )
					{
						string[] Parsed = page.ImportObject(FileName);
						// A null result adds no node. Otherwise element 0 is the type label and
						// element 1 the object name.
						if( Parsed != null )
						{
							bool Found = false;
							TreeNodeCollection Nodes = trvPrp.SelectedNode.Nodes;
							// When the page's first child is an Advanced node, its children are
							// searched for the type. A page with no children makes this indexer
							// throw, which lands in the catch below.
							if( Nodes[0].Text == "Advanced" )
							{
								Nodes = Nodes[0].Nodes;
							}
							foreach( TreeNode T in Nodes )
							{
								if( T.Text == Parsed[0] )
								{
									Selected = T;
									Found = true;
									break;
								}
							}
							// A type not yet in the tree gets a new type node directly under the
							// page.
							if( !Found )
							{
								Selected = trvPrp.SelectedNode.Nodes.Add(Parsed[0]);
								Selected.Tag = new NodeData(TreeNodeTypes.TypeNode);
								Selected.ImageIndex = Selected.SelectedImageIndex = 7;
							}
							// Imported objects always get icon 8.
							Selected = Selected.Nodes.Add(Parsed[1]);
							Selected.Tag = new NodeData(TreeNodeTypes.ObjectNode);
							Selected.ImageIndex = Selected.SelectedImageIndex = 8;
						}
					}
				}
			}
			catch( Exception ex )
			{
				// The first failure stops the loop; files imported before it stay imported.
				MessageBox.Show("Could not import object.\n" + ex.ToString(), "Failed to Import", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		#endregion

		#region Page Node Menus
		/// <summary>
		/// Moves the selected page to another age, picked from or typed into frmAgeName.
		/// </summary>
		private void mnuPagePackName_Click(object sender, System.EventArgs e)
		{
			frmAgeName frmAgeChange = new frmAgeName();
			foreach( string Age in prpAges.Keys )
			{
				frmAgeChange.cmbPack.Items.Add(Age);
			}
			if(frmAgeChange.ShowDialog(this) == DialogResult.OK)
			{
				Hashtable Ages = (Hashtable)prpAges[trvPrp.SelectedNode.Parent.Text];
				PrpPage page = (PrpPage)Ages[trvPrp.SelectedNode.Text];
				// A non-negative index means an existing age was picked from the list. Picking the
				// page's own age, compared case-insensitively, does nothing.
				int n = frmAgeChange.cmbPack.SelectedIndex;
				// Same age, cancel out.
				if( n >= 0 )
				{
					if( frmAgeChange.cmbPack.Text.ToUpper() == trvPrp.SelectedNode.Parent.Text.ToUpper() )
					{
						return;
					}
				}
				// Not an existing age, create it.
				else if(!prpAges.Contains(frmAgeChange.cmbPack.Text))
				{
					// A typed name that does not exist yet gets an empty page table and a root
					// node.
					prpAges.Add(frmAgeChange.cmbPack.Text, new Hashtable( ));
					TreeNode Age = trvPrp.Nodes.Add(frmAgeChange.cmbPack.Text);
					Age.Tag = new NodeData(TreeNodeTypes.AgeNode);
					Age.ImageIndex = Age.SelectedImageIndex = 1;
				}
				TreeNode Node = trvPrp.SelectedNode;
				TreeNode Parent = trvPrp.SelectedNode.Parent;
				// Remove the page from the nodal store.
				Ages.Remove(trvPrp.SelectedNode.Text);
				trvPrp.SelectedNode.Remove();
				// An age left without page nodes loses its root node.
				if( Parent.Nodes.Count == 0 )
				{
					trvPrp.Nodes.Remove(Parent);
				}

				// Refind all the ages.
				TreeNode Page = null;
				// Matching by label finds the target age, whether new or existing. The new page
				// node copies the old icon but starts without type nodes.
				foreach( TreeNode T in trvPrp.Nodes )
				{
					if( T.Text == frmAgeChange.cmbPack.Text )
					{
						Page = new TreeNode(page.Page);
						Page.Tag = new NodeData(TreeNodeTypes.PageNode);
						Page.ImageIndex = Page.SelectedImageIndex = Node.ImageIndex;
						T.Nodes.Add(Page);
						break;
					}
				}

				// Clear out the empty ages.
				if( Ages.Count == 0 )
				{
					// page.Age still holds the old age here, so this drops the old, now empty, age
					// table before the page is reassigned.
					prpAges.Remove(page.Age);
				}
	
				// Assign the new age to the page and store it.
				page.Age = frmAgeChange.cmbPack.Text;
				((Hashtable)prpAges[page.Age]).Add(page.Page, page);

				// Update the visual tree to show all the types.
				foreach( ushort type in page.TypeList )
				{
					// Type nodes are added straight under the new page node, so later type lookups
					// use the page as their parent.
					TreeNode TypeNode = Page.Nodes.Add(UruPrpUtils.GetObjectTypeName(type));
					TypeNode.Tag = new NodeData(TreeNodeTypes.TypeNode);
				}
			}
		}

		/// <summary>
		/// Starts a label edit on the page node; AfterLabelEdit checks uniqueness and re-keys the
		/// page.
		/// </summary>
		private void mnuPageModName_Click(object sender, System.EventArgs e)
		{
			trvPrp.LabelEdit = true;
			trvPrp.SelectedNode.BeginEdit();
		}
		#endregion

		#region Main Node Menus
		private void mnuFileSetFolder_Click(object sender, System.EventArgs e)
		{
			// Reloads everything only if a folder was chosen; cancelling keeps the current tree.
			if( SetPRPFolder() == DialogResult.OK )
			{
				LoadPRPs();
			}
		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void mnuMainNodeSwitch_Click(object sender, System.EventArgs e)
		{
			// Same as File > Set PRP Folder, reached from the age node's context menu.
			if( SetPRPFolder() == DialogResult.OK )
			{
				LoadPRPs();
			}
		}
		#endregion

		// For quick viewing of an object from the tree.
		public void ViewObject(UruObjectDesc ObjectDef)
		{
			// Find the right page ...
			PrpPage page = (PrpPage)prpIDs[ObjectDef.PageId];
			// Only MipMap and CubicEnvironMap are displayed, and other types do nothing. The
			// descriptor's ToString is used as the object name.
			if( ObjectDef.ObjectType == (ushort)ObjectType.MipMap )
			{
				plMipMap MipMap = (plMipMap)page.GetObject(ObjectDef.ObjectType, ObjectDef.ToString());
				MipMap.Display(this);
			}
			else if( ObjectDef.ObjectType == (ushort)ObjectType.CubicEnvironMap )
			{
				plCubicEnvironMap CubeMap = (plCubicEnvironMap)page.GetObject(ObjectDef.ObjectType, ObjectDef.ToString());
				CubeMap.Display(this);
			}
		}

		#region File Menu

		/// <summary>
		/// Displays the selected texture, or renders a scene object's drawable geometry.
		/// </summary>
		private void mnuViewObject_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Paired with WaitCursor(false) in finally, so the count drops back even when an
				// exception is thrown.
				WaitCursor();
				TreeNode Selected = trvPrp.SelectedNode;
				TreeNode Parent = Selected.Parent;
				ushort Type;
				if( ((NodeData)Selected.Tag).Type == TreeNodeTypes.SceneObject )
				{
					Type = (ushort)ObjectType.SceneObject;
				}
				else
				{
					Type = Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
				}
				string Name = Selected.Text;
				// Selected is reused to climb to the page node once the name has been read.
				while( ((NodeData)Selected.Tag).Type != TreeNodeTypes.PageNode )
				{
					Selected = Selected.Parent;
				}
				PrpPage page = (PrpPage)((Hashtable)prpAges[Selected.Parent.Text])[Selected.Text];
				if( Type == (ushort)ObjectType.MipMap )
				{
					plMipMap MipMap = (plMipMap)page.GetObject(Type, Name);
					MipMap.Display(this);
				}
				else if( Type == (ushort)ObjectType.CubicEnvironMap )
				{
					plCubicEnvironMap CubeMap = (plCubicEnvironMap)page.GetObject(Type, Name);
					CubeMap.Display(this);
				}
				else if( Type == (ushort)ObjectType.SceneObject )
				{
					plSceneObject Obj = (plSceneObject)page.GetObject(Type, Name);
					// A scene object without a draw interface, or whose draw interface has no
					// spans, opens no window. The draw interface is looked up on the same page as
					// the scene object.
					if( Obj.DrawI.Exists )
					{
						plDrawInterface DrawIFace = (plDrawInterface)page.GetObject(Obj.DrawI.ObjectDesc.ObjectType, Obj.DrawI.ObjectDesc.ObjectName.Text);
						if( DrawIFace.DrawableSpans.Length > 0 )
						{
							ObjectDisplay d = new ObjectDisplay(this);
							d.InitializeGraphics(DrawIFace, Obj.ObjectDesc.ObjectName.Text);
							d.Show();
						}
					}
				}
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.ToString() + "\nFailed to display this texture.");
			}
			finally
			{
				WaitCursor(false);
			}
		}

		/// <summary>
		/// Replaces a MipMap's image from disk. The object is written back to the page only when
		/// the import reports success.
		/// </summary>
		private void mnuImageReplace_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode Selected = trvPrp.SelectedNode;
				TreeNode Parent = Selected.Parent;
				// Reached only from MipMap nodes, whose parent is a type node.
				ushort Type = Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
				string Name = Selected.Text;
				while( ((NodeData)Selected.Tag).Type != TreeNodeTypes.PageNode )
				{
					Selected = Selected.Parent;
				}
				PrpPage page = (PrpPage)((Hashtable)prpAges[Selected.Parent.Text])[Selected.Text];
				plMipMap MipMap = (plMipMap)page.GetObject(Type, Name);
				if(MipMap.ImportFromDisk())
				{
					page.ReplaceObject(MipMap);
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Saves the selected MipMap's image through the object's own save routine.
		/// </summary>
		private void mnuImageExport_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode Selected = trvPrp.SelectedNode;
				TreeNode Parent = Selected.Parent;
				ushort Type = Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
				string Name = Selected.Text;
				while( ((NodeData)Selected.Tag).Type != TreeNodeTypes.PageNode )
				{
					Selected = Selected.Parent;
				}
				PrpPage page = (PrpPage)((Hashtable)prpAges[Selected.Parent.Text])[Selected.Text];
				plMipMap MipMap = (plMipMap)page.GetObject(Type, Name);
				MipMap.SaveToDisk();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}
	
		/// <summary>
		/// Opens the property window for the selected object.
		/// </summary>
		private void mnuProperties_Click(object sender, System.EventArgs e)
		{
			TreeNode Selected = trvPrp.SelectedNode;
			TreeNode Parent = Selected.Parent;
			ushort Type;
			// The SceneObject case is detected here through the parent's kind, not the node's own
			// kind.
			if( ((NodeData)Parent.Tag).Type == TreeNodeTypes.SceneObjects )
			{
				Type = (ushort)ObjectType.SceneObject;
			}
			else
			{
				Type = Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
			}
			string Name = Selected.Text;
			while( ((NodeData)Selected.Tag).Type != TreeNodeTypes.PageNode )
			{
				Selected = Selected.Parent;
			}
			PrpPage page = (PrpPage)((Hashtable)prpAges[Selected.Parent.Text])[Selected.Text];
			OpenProperties(page, Name, Type);
		}

		/// <summary>
		/// Rewrites page references inside .uof files. Wherever a 0x00 or 0x02 byte is followed by
		/// the original page ID and the original type, the new ID and type are written over them.
		/// </summary>
		private void mnuToolsReplaceID_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog OpenUofDialog = new OpenFileDialog();
			OpenUofDialog.Title = "Select ObjectFile to Update";
			OpenUofDialog.Filter = "Uru Object File (*.uof)|*.uof";
			OpenUofDialog.Multiselect = true;
			OpenUofDialog.RestoreDirectory = true;
			if( OpenUofDialog.ShowDialog(this) == DialogResult.Cancel )
			{
				return;
			}

			// The dialog supplies the original and new IDs and types; cancelling it aborts before
			// any file is touched.
			frmPageIDReplace frmPRID = new frmPageIDReplace();
			frmPRID.ShowDialog(this);
			if( frmPRID.Canceled )
			{
				return;
			}
			int Orig = frmPRID.OrigID;
			int New = frmPRID.NewID;
			int count = 0;
			short OrigType = frmPRID.OrigType;
			short NewType = frmPRID.NewType;
			foreach( string filename in OpenUofDialog.FileNames )
			{
				using FileStream uof = new FileStream(filename, FileMode.Open, FileAccess.ReadWrite);
				// Reader and writer share one stream and so share one position.
				BinaryReader uofReader = new BinaryReader(uof);
				BinaryWriter uofWriter = new BinaryWriter(uof);

				// Keeps every start at least 12 bytes before the end, so the seven-byte read below
				// stays inside the file.
				while( uof.Position < uof.Length - 11 )
				{
					// Scans one byte at a time; any other byte value simply moves on by one.
					byte type = uofReader.ReadByte();
					if( (type == 0x00) || (type == 0x02) )
					{
						int test = uofReader.ReadInt32();
						if( test == Orig )
						{
							short ObjType = uofReader.ReadInt16();
							if( ObjType == OrigType )
							{
								// Steps back over the six bytes just read and overwrites them,
								// leaving the position after the record. For example, a marker at
								// offset 100 is read up to 107, rewound to 101, and rewritten up
								// to 107.
								uof.Position -= 6;
								uofWriter.Write(New);
								uofWriter.Write(NewType);
								count++;
							}
							else
							{
								// No type match: rewinds to just after the marker byte, so byte
								// 101 is scanned next.
								uof.Position -= 6;
							}
						}
						else
						{
							// No ID match: also rewinds to just after the marker, so overlapping
							// records are still found.
							uof.Position -= 4;
						}
					}
				}
				uof.Close();
			}
			string result;
			// The count covers all the selected files together.
			switch(count)
			{
				case 0:
					result = "No replacements have been made.";
					break;
				case 1:
					result = "One replacement has been made.";
					break;
				default:
					result = count.ToString() + " replacements have been made.";
					break;
			}
			MessageBox.Show(result, "Page ID Replace");
		}

		private void mnuWindowCascade_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(MdiLayout.Cascade);
		}

		private void mnuTile_Click(object sender, System.EventArgs e)
		{
			LayoutMdi(MdiLayout.TileHorizontal);
		}

		#endregion

		/// <summary>
		/// The chosen colour replaces ClearColor at once and is saved to the registry when the form
		/// closes.
		/// </summary>
		private void mnuToolsAlpha_Click(object sender, System.EventArgs e)
		{
			ColorDialog TTT = new ColorDialog();
			TTT.Color = ClearColor;
			if( TTT.ShowDialog(this) == DialogResult.OK )
			{
				ClearColor = TTT.Color;
			}
		}

		/// <summary>
		/// Renders a page from its scene node, whose name joins age, District and page with
		/// underscores; for example, age Foo and page Bar look up Foo_District_Bar.
		/// </summary>
		private void mnuPageView_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.WaitCursor();
				TreeNode Page = trvPrp.SelectedNode;
				TreeNode Age = Page.Parent;
				plSceneNode node = (plSceneNode)((PrpPage)((Hashtable)prpAges[Page.Parent.Text])[Page.Text]).GetObject((ushort)ObjectType.SceneNode, Age.Text+"_"+PRP_SUBAge_STANDARD+"_"+Page.Text);
				if( node == null )
				{
					// Without a scene node it returns, and finally still restores the cursor.
					return;
				}
				AgeViewer d = new AgeViewer(this);
				d.InitializeGraphics(node);
				d.Show();
			}
			catch(Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
			finally
			{
				this.WaitCursor(false);
			}
		}

		/// <summary>
		/// Copies the labels of the selected node's direct children, each followed by a newline.
		/// </summary>
		private void mnuCopyAllNames_Click(object sender, System.EventArgs e)
		{
			StringBuilder TTT = new StringBuilder();
			foreach( TreeNode node in trvPrp.SelectedNode.Nodes )
			{
				TTT.Append(node.Text);
				TTT.Append("\n");
			}
			Clipboard.SetDataObject(TTT.ToString());
		}

		private void mnuCopyName_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clipboard errors are shown rather than thrown.
				Clipboard.SetDataObject(trvPrp.SelectedNode.Text);
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Opens the raw bytes of the selected object in the hex editor, with the same four
		/// callbacks that OpenProperties wires.
		/// </summary>
		private void mnuHexadecimal_Click(object sender, System.EventArgs e)
		{
			try
			{
				TreeNode Selected = trvPrp.SelectedNode;
				TreeNode Parent = Selected.Parent;
				ushort Type = Convert.ToUInt16(Parent.Text.Substring(Parent.Text.Length - 5, 4), 16);
				string Name = Selected.Text;
				while( ((NodeData)Selected.Tag).Type != TreeNodeTypes.PageNode )
				{
					Selected = Selected.Parent;
				}
				PrpPage page = (PrpPage)((Hashtable)prpAges[Selected.Parent.Text])[Selected.Text];
				HexEditorProp d = new HexEditorProp(page.GetUnParsedObject(Type, Name), this);
				d.ShowProperties = new ShowProperties(this.OpenProperties);
				d.ShowSelector = new ShowSelector(this.ShowSelector);
				d.ReWrite = new ReWrite(this.ReWrite);
				d.FillInName = new FillInName(this.FillInNames);
				d.Show();
			}
			catch( Exception ex )
			{
				MessageBox.Show(ex.ToString());
			}
		}

		private void mnuAbout_Click(object sender, System.EventArgs e)
		{
			AboutBox frmAbout = new AboutBox();
			frmAbout.ShowDialog();
		}

		private void mnuCobbs_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://bbs.example/bbs/");
		}

		private void mnuWiki_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("http://wiki.bbs.example/index.php/");
		}

		private void mnuBsp_Click(object sender, System.EventArgs e)
		{
			System.Diagnostics.Process.Start("mailto:jordan.vale@mail.example");
		}

		/// <summary>
		/// Unpacks every .pak file in a chosen folder into its src subfolder.
		/// </summary>
		private void mnuDecompyle_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog FolderSelect = new FolderBrowserDialog();
			// The default start folder is Python under the game root.
			FolderSelect.SelectedPath = m_WorkingDir + "\\Python";
			FolderSelect.Description = "Please select the directory containing your Uru Python .pak files";
			if( FolderSelect.ShowDialog(this) == DialogResult.OK )
			{
				string[] Paks = Directory.GetFiles(FolderSelect.SelectedPath, "*.pak");
				// CreateDirectory does nothing if src already exists.
				Directory.CreateDirectory(FolderSelect.SelectedPath + @"\src");
				foreach( string Pak in Paks )
				{
					// Each Python object does its work in the constructor; the instance is not
					// kept.
					new Python(Pak, FolderSelect.SelectedPath + @"\src");
				}
			}
			else
			{
				return;
			}
			// Set only on the OK path, and saved on close so the startup prompt stops appearing.
			PythonDecrypted = true;
			MessageBox.Show("You have successfully unpacked your Python .pak files. However, the extracted files are still encrypted. You will need to 'decompyle' them if you wish to edit the Python files.",
				"Unpacking successful",	MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Callback for property windows: finds the object's page by PageId and writes the object
		/// back through it.
		/// </summary>
		public void ReWrite(UruObject uo)
		{
			PrpPage page = (PrpPage)prpIDs[uo.ObjectDesc.PageId];
			page.ReWrite(uo);
		}

		/// <summary>
		/// Callback that lets a property window pick an object reference. The browser lists the
		/// pages of the same age as the page with the given ID, starts at the current reference,
		/// and is limited to allowedTypes.
		/// </summary>
		public DialogResult ShowSelector(int page, ref UruObjectDesc uruRef, short[] allowedTypes)
		{
			ObjectBrowser obj = new ObjectBrowser((Hashtable)prpAges[((PrpPage)prpIDs[page]).Age], page, new SimpleRef(new SimplePage(uruRef.PageId, (ushort)uruRef.PageType), uruRef.ObjectType, uruRef.ObjectName.Text), allowedTypes);
			obj.ShowDialog();
			// uruRef is replaced with a new descriptor only when a selection is made; on cancel it
			// is left as it was.
			if( !obj.Canceled )
			{
				UruObjectDesc buff = new UruObjectDesc();
				SimpleRef sr = obj.Selected;
				buff.PageId = sr.Page.ID;
				buff.PageType = (PageType)sr.Page.Type;
				buff.ObjectType = sr.Type;
				buff.ObjectName = new UruString(sr.Name, 15);
				uruRef = buff;
				return DialogResult.OK;
			}
			return DialogResult.Cancel;
		}

		/// <summary>
		/// Overload used as the ShowProperties callback; resolves the page by PageId.
		/// </summary>
		public void OpenProperties(UruObjectDesc ObjectDef)
		{
			PrpPage page = (PrpPage)prpIDs[ObjectDef.PageId];
			OpenProperties(page, ObjectDef.ObjectName.Text, ObjectDef.ObjectType);
		}

		/// <summary>
		/// Picks a property window by object type. Textures are displayed directly and types
		/// without a window open the hex editor; both paths return before the common wiring below.
		/// </summary>
		public void OpenProperties(PrpPage page, string name, ushort type)
		{
			UruObjectProperties w;
			switch( (ObjectType)type )
			{

				case ObjectType.SceneNode:
					w = new SceneNodeProp((plSceneNode)page.GetObject(type, name), this);
					break;
				
				case ObjectType.SceneObject:
					w = new UruSceneObjProp((plSceneObject)page.GetObject(type, name), this);
					break;

				case ObjectType.Layer:
					w = new LayerProp((plLayer)page.GetObject(type, name), this);
					break;

				case ObjectType.DrawInterface:
					w = new DrawInterfaceProp((plDrawInterface)page.GetObject(type, name), this);
					break;

				case ObjectType.LogicModifier:
					w = new LogicModifierProp((plLogicModifier)page.GetObject(type, name), this);
					break;

				case ObjectType.Material:
					w = new MaterialProp((hsGMaterial)page.GetObject(type, name), this);
					break;

				case ObjectType.SimulationInterface:
					w = new SimulationInterfaceProp((plSimulationInterface)page.GetObject(type, name), this);
					break;

				case ObjectType.AudioInterface:
					w = new AudioInterfaceProp((plAudioInterface)page.GetObject(type, name), this);
					break;

				case ObjectType.CoordinateInterface:
					w = new CoordinateInterfaceProp((plCoordinateInterface)page.GetObject(type, name), this);
					break;

				case ObjectType.SoundBuffer:
					w = new SoundBufferProp((plSoundBuffer)page.GetObject(type, name), this);
					break;

				case ObjectType.MipMap:
				{
					plMipMap CubeRef = (plMipMap)page.GetObject(type, name);
					CubeRef.Display(this);
					return;
				}

				case ObjectType.CubicEnvironMap:
				{
					plCubicEnvironMap CubeRef = (plCubicEnvironMap)page.GetObject(type, name);
					CubeRef.Display(this);
					return;
				}

				case ObjectType.ActivatorConditionalObject:
					w = new ActivatorProp((plActivatorConditionalObject)page.GetObject(type, name), this);
					break;

				case ObjectType.PythonFileMod:
					w = new PythonFileModProp((plPythonFileMod)page.GetObject(type, name), this);
					break;

				case ObjectType.InterfaceInfoModifier:
					w = new InterfaceInfoModifierProp((plInterfaceInfoModifier)page.GetObject(type, name), this);
					break;

				case ObjectType.VolumeSensorConditionalObject:
					w = new VolumeSensorConditionalObjectProp((plVolumeSensorConditionalObject)page.GetObject(type, name), this);
					break;

				case ObjectType.ViewFaceModifier:
					w = new ViewFaceProp((plViewFaceModifier)page.GetObject(type, name), this);
					break;

				case ObjectType.ClothingItem:
					w = new ClothingItemProp((plClothingItem)page.GetObject(type, name), this);
					break;

				case ObjectType.Win32StreamingSound:
				case ObjectType.Win32StaticSound:
					w = new Win32SoundProp((plWin32Sound)page.GetObject(type, name), this);
					break;

				default:
				{
					HexEditorProp d = new HexEditorProp(page.GetUnParsedObject(type, name), this);
					d.ShowProperties = new ShowProperties(this.OpenProperties);
					d.ShowSelector = new ShowSelector(this.ShowSelector);
					d.ReWrite = new ReWrite(this.ReWrite);
					d.FillInName = new FillInName(this.FillInNames);
					d.Show();
					return;
				}
			}
			// These callbacks let the window open linked objects, choose references, save changes
			// and name pages, all through this form's tables.
			w.ShowProperties = new ShowProperties(this.OpenProperties);
			w.ShowSelector = new ShowSelector(this.ShowSelector);
			w.ReWrite = new ReWrite(this.ReWrite);
			w.FillInName = new FillInName(this.FillInNames);
			w.Show();
		}

		/// <summary>
		/// Resolves a descriptor's page to its age and page names. An unknown PageId gives ???? for
		/// both, because the Hashtable indexer returns null for a missing key.
		/// </summary>
		public void FillInNames(UruObjectDesc desc, out string Age, out string Page)
		{
			PrpPage p = (PrpPage)prpIDs[desc.PageId];
			if( p == null )
			{
				Age = Page = "????";
				return;
			}
			else
			{
				Age = p.Age;
				Page = p.Page;
				return;
			}
		}

		/// <summary>
		/// Asks for the game root. Only an OK result updates m_WorkingDir and the registry; the
		/// caller decides whether to reload.
		/// </summary>
		private DialogResult SetPRPFolder()
		{
			FolderBrowserDialog FolderSelect = new FolderBrowserDialog();
			FolderSelect.Description = "Please set the root folder which contains your URU files.";
			DialogResult Result = FolderSelect.ShowDialog(this);
			if( Result == DialogResult.OK )
			{
				m_WorkingDir = FolderSelect.SelectedPath;
				RegistryKey FolderKey = Registry.CurrentUser;
				RegistryKey PRPKey = FolderKey.CreateSubKey(PRP_FOLDER_KEY);
				PRPKey.SetValue(PRP_FOLDER_VALUE, m_WorkingDir);
			}
			return Result;
		}

		/// <summary>
		/// Rebuilds both page tables and the top of the tree from the dat folder. Each page is read
		/// once for its header and closed again; deeper nodes are added later by AfterExpand.
		/// </summary>
		private void LoadPRPs()
		{
			// Erase anything old.
			if( prpAges != null )
			{
				// Closes every page of the old tables before they are replaced.
				foreach( Hashtable Ages in prpAges.Values )
				{
					foreach( PrpPage page in Ages.Values )
					{
						page.Close();
					}
				}
			}
			prpAges = new Hashtable();
			prpIDs = new Hashtable();
			trvPrp.Nodes.Clear();
			sbStatus.Text = "";

			// Without a dat folder, the tables and tree are left empty.
			if( !Directory.Exists(m_WorkingDir + @"\dat\") )
			{
				MessageBox.Show(this, m_WorkingDir + " holds no dat folder.", "Invalid URU Folder", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			Directory.SetCurrentDirectory(m_WorkingDir + @"\dat\");
			string[] AgeFiles = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.age");
			string[] Files = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.prp");
			foreach( string File in Files )
			{
				try
				{
					// Read-only files are skipped without a message.
					if( (System.IO.File.GetAttributes(File) & FileAttributes.ReadOnly) == 0 )
					{
						PrpPage page = new PrpPage(File);
						if( page.SubAge != PRP_SUBAge_STANDARD )
						{
							// Throwing here routes the page to the invalid-file message below, so
							// it is not loaded.
							throw new Exception("SubAge name is not District.  That's weird.");
						}
						Hashtable Ages;
						if( prpAges.ContainsKey(page.Age) )
						{
							Ages = (Hashtable)prpAges[page.Age];
						}
						else
						{
							Ages = new Hashtable();
							prpAges.Add(page.Age, Ages);
						}
						// A duplicate page name within an age, or a duplicate PageId, makes Add
						// throw and is reported as an invalid file. For a duplicate PageId, the
						// page is already in its age table by then.
						Ages.Add(page.Page, page);
						prpIDs.Add(page.PageId, page);
						page.Close();
					}
				}
				catch( Exception ex )
				{
					// A NotSupportedException from PrpPage aborts the whole scan. The user either
					// picks another folder, which starts a fresh load, or the form closes.
					if( ex is NotSupportedException )
					{
						MessageBox.Show(this, "We're sorry, but Myst V and Myst Online: Uru Live are not supported.", "Not Supported", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						if( SetPRPFolder() == DialogResult.OK )
						{
							LoadPRPs();
						}
						else
						{
							Close();
						}
						return;
					}
					else
					{
						// Any other failure reports the file and goes on with the next one.
						MessageBox.Show(this, File + " is invalid.\n" + ex.ToString(), "Invalid PRP File", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}

			// Root nodes are built only after all files are read; the tree is sorted, so table
			// order does not matter.
			foreach( string Age in prpAges.Keys )
			{
				TreeNode AgeNode = trvPrp.Nodes.Add(Age);
				AgeNode.ImageIndex = AgeNode.SelectedImageIndex = 1;
				AgeNode.Tag = new NodeData(TreeNodeTypes.AgeNode);
				Hashtable Ages = (Hashtable)prpAges[Age];
				foreach( PrpPage page in Ages.Values )
				{

					TreeNode PageNode = AgeNode.Nodes.Add(page.Page);
					PageNode.Tag = new NodeData(TreeNodeTypes.PageNode);
					// Default and Global pages end up with icon 6, and BuiltIn pages with 3 when
					// named BuiltIn and 4 otherwise. Other page types keep the tree's default
					// icon.
					switch( page.PageType )
					{
						case PageType.Default:
							PageNode.ImageIndex = PageNode.SelectedImageIndex = 2;
							PageNode.ImageIndex = PageNode.SelectedImageIndex = 6;
							break;

						case PageType.BuiltIn:
							if( page.Page == "BuiltIn" )
							{
								PageNode.ImageIndex = PageNode.SelectedImageIndex = 3;
							}
							else
							{
								PageNode.ImageIndex = PageNode.SelectedImageIndex = 4;
							}
							break;

						case PageType.Global:
							PageNode.ImageIndex = PageNode.SelectedImageIndex = 5;
							PageNode.ImageIndex = PageNode.SelectedImageIndex = 6;
							break;
					}
				}
			}
		}


		/// <summary>
		/// Shorthand for WaitCursor(true).
		/// </summary>
		public void WaitCursor( )
		{
			WaitCursor(true);
		}

		/// <summary>
		/// Reference-counted: each true call must be matched by exactly one false call before the
		/// arrow returns.
		/// </summary>
		public void WaitCursor( bool show )
		{
			if( show )
			{
				WaitCount++;
				Cursor = Cursors.WaitCursor;
			}
			else if( (--WaitCount) == 0 )
			{
				Cursor = Cursors.Arrow;
			}
		}

		// Pads out a long with commas.
		private string FileSize(uint Number)
		{
			// Above 1024 bytes the size is shown in whole kilobytes, rounded down by integer
			// division: 1536 gives 1 KB, while exactly 1024 still prints in bytes.
			if( Number > 1024 )
			{
				return ((Number / 1024).ToString("n0") + " KB");
			}
			return Number.ToString("n0") + " bytes";
		}

		/// <summary>
		/// Uru loves its ASCII characters, and is not very forgiving on naming files.  Certain characters are not allowed on Windows and break Windows conventions.
		/// This function translates ALL non-ascii and non-allowable characters in to an escaped form (&amp;xx).
		/// </summary>
		public static string UruWinFileName(string FileName)
		{
			// The capacity is a starting guess only; each escaped character adds two to the
			// length.
			StringBuilder buff = new StringBuilder(FileName.Length + 4);
			char c;
			bool fix;
			foreach( char val in FileName )
			{
				c = val;
				// Characters outside printable ASCII are always escaped.
				if( (c < (char)0x20) || (c > (char)0x7E) )
				{
					fix = true;
				}
				else
				{
					// Within printable ASCII, only the listed code points are escaped.
					switch( (int)c )
					{
						case 0x22:
						case 0x26:
						case 0x2A:
						case 0x2F:
						case 0x3A:
						case 0x3C:
						case 0x3E:
						case 0x3F:
						case 0x5C:
						case 0x7C:
							fix = true;
							break;
						default:
							fix = false;
							break;
					}
				}
				if( fix )
				{
					// Escapes use the hex code with at least two digits; for example, a character
					// with code 0xE9 becomes &E9, and codes above 0xFF yield more digits.
					buff.Append("&");
					buff.Append(((int)c).ToString("X2"));
				}
				else
				{
					buff.Append(c);
				}
			}
			return buff.ToString();
		}
	}
}
