/*
 * A Windows Forms window gathers photo statistics for a chosen folder on a background worker and
 * shows them two ways: as a two-column list and as a ZedGraph bar chart. A scan can start from a
 * command-line folder, the open-folder button or either reparse button. processFolder sets the
 * shared m_bProcessing flag, resets photoUtilsImpl and starts processFolderThread asynchronously.
 * The worker gives m_fSearch the .jpg and .tif masks with ProcessFile as its per-file callback,
 * then marshals EndThreadUpdate onto the UI thread. EndThreadUpdate sorts, fills the list, redraws
 * the graph and clears the flag. The graph is rebuilt from the same photoUtilsImpl data whenever
 * the field combo changes, and both views can be copied to the clipboard.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using ZedGraph;
using Misc;
using Misc.Windows.Forms;
using Shared;
using Framework.Controls;

namespace PhotoStatistics
{
	/// <summary>
	/// Main form: collects photo statistics for a folder and shows them as list and graph.
	/// </summary>
	public class FormMain : Form
	{
		private System.Windows.Forms.Label label1;

		private System.Windows.Forms.TabControl tabControl1;

		private System.Windows.Forms.TabPage tabPage1;

		private System.Windows.Forms.TabPage tabPage2;

		private System.Windows.Forms.ColumnHeader Statistics;

		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.ListView listViewStat;

		private System.Windows.Forms.ColumnHeader columnHeader1;

		private System.Windows.Forms.Label labelStatus;

		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.PictureBox pictureBoxStop;

		private System.Windows.Forms.ComboBox comboBoxGraphType;

		private ZedGraph.ZedGraphControl zedGraph;

		private System.Windows.Forms.ContextMenu contextMenuClpSelect;

		private System.Windows.Forms.MenuItem menuItemTxt2Buf;

		private System.Windows.Forms.MenuItem menuItemRTF2Buf;

        private System.Windows.Forms.TextBox textFolder;

        private System.Windows.Forms.Button buttonExportClp;

		private System.Windows.Forms.Button buttonReparse;

		private System.Windows.Forms.Button buttonReparse1;

		private System.Windows.Forms.Button buttonExportClpImg;

		/// <summary>
		/// Created in the constructor rather than by the designer; openFolder shows it and reads
		/// FolderPath when ShowDialog returns true.
		/// </summary>
		private ShellFolderBrowser folderBrowser1;

        /// <summary>
        /// Placeholder put into textFolder when no start folder was given; buttonReparse_Click
        /// treats it like an empty path and refuses to scan.
        /// </summary>
        const string empty_fld = "not selected";

        /// <summary>
        /// Matches processFolderThread so that processFolder can start it with BeginInvoke.
        /// </summary>
        private delegate void ProcessFolderThreadDelegate(string sFolder, bool bRecurse);
		private bool bFirstRun = true;

        /// <summary>
        /// Lets the worker marshal EndThreadUpdate onto the UI thread through Invoke.
        /// </summary>
        private delegate void EndThreadUpdateDelegate();

        XpProgressBar progressBar1;

        /// <summary>
        /// Holds the collected statistics: ProcessFile adds to it for each file, and
        /// EndThreadUpdate and PrepareOutGraph read it back.
        /// </summary>
        private PhotoUtils photoUtilsImpl;

        /// <summary>
        /// The single bar series on the pane; every graph type clears and refills this same curve
        /// instead of adding new ones.
        /// </summary>
        private ZedGraph.BarItem zBar;

        private Stimulsoft.Controls.StiToolBar stiToolBar;
        private Stimulsoft.Controls.StiToolButton stiToolButtonOpenFld;
        private Stimulsoft.Controls.StiToolButton stiToolButtonAbout;
        private Stimulsoft.Controls.StiToolButton stiToolButton2;
        private ToolTip toolTips;
        private Stimulsoft.Controls.StiToolButton stiToolButtonProp;
        private Stimulsoft.Controls.StiToolButton stiToolButton3;

        /// <summary>
        /// File walker whose m_bProcessing flag is the busy marker: openFolder and
        /// buttonReparse_Click test it, processFolder sets it, and EndThreadUpdate or the stop icon
        /// clears it.
        /// </summary>
        private FileSearchImpl m_fSearch;

		/// <summary>
		/// sInitFolder may be empty; it goes into textFolder, where OnLoad decides whether to start
		/// a scan.
		/// </summary>
		public FormMain(string sInitFolder)
		{
            // need initialize default field
            m_fSearch = new FileSearchImpl();
            // Starts idle, so the first open or reparse request is accepted.
            m_fSearch.m_bProcessing = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            photoUtilsImpl = new PhotoUtils();

            zedGraph.GraphPane.Title.Text = "Data not loaded";
            zedGraph.GraphPane.XAxis.Title.Text = "";
            zedGraph.GraphPane.YAxis.Title.Text = "";

            folderBrowser1 = new Misc.Windows.Forms.ShellFolderBrowser();

            double[] d = new double[1];

            // The zero-filled one-element array yields a single bar at (0,0) and creates the
            // series that zBar keeps for the life of the form.
            zBar = zedGraph.GraphPane.AddBar("", d, d, Color.Green);

            // show init folder path in edit control
            textFolder.Text = sInitFolder;

            // progress bar invisible anyway
            ShowProgressBar(false);

		} // end FormMain

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call; components owns
			// the tooltip provider.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		} // end Dispose

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
				"Data not loaded"}, -1, System.Drawing.Color.FromArgb(0, 0, 192), System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204))));
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.label1 = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.buttonReparse = new System.Windows.Forms.Button();
			this.buttonExportClp = new System.Windows.Forms.Button();
			this.contextMenuClpSelect = new System.Windows.Forms.ContextMenu();
			this.menuItemTxt2Buf = new System.Windows.Forms.MenuItem();
			this.menuItemRTF2Buf = new System.Windows.Forms.MenuItem();
			this.listViewStat = new System.Windows.Forms.ListView();
			this.Statistics = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.buttonExportClpImg = new System.Windows.Forms.Button();
			this.buttonReparse1 = new System.Windows.Forms.Button();
			this.comboBoxGraphType = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.zedGraph = new ZedGraph.ZedGraphControl();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.labelStatus = new System.Windows.Forms.Label();
			this.pictureBoxStop = new System.Windows.Forms.PictureBox();
			this.textFolder = new System.Windows.Forms.TextBox();
			this.progressBar1 = new Framework.Controls.XpProgressBar();
			this.stiToolBar = new Stimulsoft.Controls.StiToolBar();
			this.stiToolButtonAbout = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButton2 = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonOpenFld = new Stimulsoft.Controls.StiToolButton();
			this.toolTips = new System.Windows.Forms.ToolTip(this.components);
			this.stiToolButtonProp = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButton3 = new Stimulsoft.Controls.StiToolButton();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.stiToolBar.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Folder:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(8, 64);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(406, 358);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.buttonReparse);
			this.tabPage1.Controls.Add(this.buttonExportClp);
			this.tabPage1.Controls.Add(this.listViewStat);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(398, 332);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Statistics list";
			// 
			// buttonReparse
			// 
			this.buttonReparse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReparse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonReparse.Location = new System.Drawing.Point(254, 302);
			this.buttonReparse.Name = "buttonReparse";
			this.buttonReparse.Size = new System.Drawing.Size(136, 24);
			this.buttonReparse.TabIndex = 2;
			this.buttonReparse.Text = "Reparse with subfolders";
			this.buttonReparse.Click += new System.EventHandler(this.buttonReparse_Click);
			// 
			// buttonExportClp
			// 
			this.buttonExportClp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonExportClp.ContextMenu = this.contextMenuClpSelect;
			this.buttonExportClp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonExportClp.Location = new System.Drawing.Point(8, 302);
			this.buttonExportClp.Name = "buttonExportClp";
			this.buttonExportClp.Size = new System.Drawing.Size(144, 24);
			this.buttonExportClp.TabIndex = 1;
			this.buttonExportClp.Text = "Copy text to clipboard";
			this.buttonExportClp.Click += new System.EventHandler(this.buttonExportClp_Click);
			// 
			// contextMenuClpSelect
			// 
			this.contextMenuClpSelect.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
				this.menuItemTxt2Buf,
				this.menuItemRTF2Buf});
			// 
			// menuItemTxt2Buf
			// 
			this.menuItemTxt2Buf.Index = 0;
			this.menuItemTxt2Buf.Text = "Copy as Text";
			this.menuItemTxt2Buf.Click += new System.EventHandler(this.menuItemTxt2Buf_Click);
			// 
			// menuItemRTF2Buf
			// 
			this.menuItemRTF2Buf.Index = 1;
			this.menuItemRTF2Buf.Text = "Copy as RTF";
			this.menuItemRTF2Buf.Click += new System.EventHandler(this.menuItemRTF2Buf_Click);
			// 
			// listViewStat
			// 
			this.listViewStat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewStat.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.Statistics,
				this.columnHeader1});
			this.listViewStat.FullRowSelect = true;
			this.listViewStat.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
				listViewItem1});
			this.listViewStat.Location = new System.Drawing.Point(8, 8);
			this.listViewStat.Name = "listViewStat";
			this.listViewStat.Size = new System.Drawing.Size(382, 286);
			this.listViewStat.TabIndex = 0;
			this.listViewStat.View = System.Windows.Forms.View.Details;
			// 
			// Statistics
			// 
			this.Statistics.Text = "Fields";
			this.Statistics.Width = 200;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Items";
			this.columnHeader1.Width = 70;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.buttonExportClpImg);
			this.tabPage2.Controls.Add(this.buttonReparse1);
			this.tabPage2.Controls.Add(this.comboBoxGraphType);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.zedGraph);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(398, 332);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Statistics graph";
			// 
			// buttonExportClpImg
			// 
			this.buttonExportClpImg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonExportClpImg.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonExportClpImg.Location = new System.Drawing.Point(8, 302);
			this.buttonExportClpImg.Name = "buttonExportClpImg";
			this.buttonExportClpImg.Size = new System.Drawing.Size(144, 24);
			this.buttonExportClpImg.TabIndex = 5;
			this.buttonExportClpImg.Text = "Copy image to clipboard";
			this.buttonExportClpImg.Click += new System.EventHandler(this.buttonExportClpImg_Click);
			// 
			// buttonReparse1
			// 
			this.buttonReparse1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonReparse1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonReparse1.Location = new System.Drawing.Point(254, 302);
			this.buttonReparse1.Name = "buttonReparse1";
			this.buttonReparse1.Size = new System.Drawing.Size(136, 24);
			this.buttonReparse1.TabIndex = 4;
			this.buttonReparse1.Text = "Reparse with subfolders";
			this.buttonReparse1.Click += new System.EventHandler(this.buttonReparse1_Click);
			// 
			// comboBoxGraphType
			// 
			this.comboBoxGraphType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGraphType.DropDownWidth = 250;
			this.comboBoxGraphType.Items.AddRange(new object[] {
				"Aperture",
				"Camera",
				"Exposure",
				"Flash used",
				"Focal length",
				"Image size",
				"ISO",
				"Megapixel",
				"Metering mode"});
			this.comboBoxGraphType.Location = new System.Drawing.Point(48, 8);
			this.comboBoxGraphType.Name = "comboBoxGraphType";
			this.comboBoxGraphType.Size = new System.Drawing.Size(152, 21);
			this.comboBoxGraphType.Sorted = true;
			this.comboBoxGraphType.TabIndex = 3;
			this.comboBoxGraphType.SelectedIndexChanged += new System.EventHandler(this.comboBoxGraphType_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 21);
			this.label2.TabIndex = 2;
			this.label2.Text = "Field:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// zedGraph
			// 
			this.zedGraph.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.zedGraph.IsEnableHPan = false;
			this.zedGraph.IsEnableVPan = false;
			this.zedGraph.IsEnableZoom = true;
			this.zedGraph.IsScrollY2 = false;
			this.zedGraph.IsShowContextMenu = true;
			this.zedGraph.IsShowHScrollBar = false;
			this.zedGraph.IsShowPointValues = false;
			this.zedGraph.IsShowVScrollBar = false;
			this.zedGraph.IsZoomOnMouseCenter = false;
			this.zedGraph.Location = new System.Drawing.Point(0, 40);
			this.zedGraph.Name = "zedGraph";
			this.zedGraph.PanButtons = System.Windows.Forms.MouseButtons.XButton1;
			this.zedGraph.PanButtons2 = System.Windows.Forms.MouseButtons.Right;
			this.zedGraph.PanModifierKeys2 = System.Windows.Forms.Keys.None;
			this.zedGraph.PointDateFormat = "g";
			this.zedGraph.PointValueFormat = "G";
			this.zedGraph.ScrollMaxX = 0;
			this.zedGraph.ScrollMaxY = 0;
			this.zedGraph.ScrollMaxY2 = 0;
			this.zedGraph.ScrollMinX = 0;
			this.zedGraph.ScrollMinY = 0;
			this.zedGraph.ScrollMinY2 = 0;
			this.zedGraph.Size = new System.Drawing.Size(398, 254);
			this.zedGraph.TabIndex = 1;
			this.zedGraph.ZoomButtons = System.Windows.Forms.MouseButtons.Left;
			this.zedGraph.ZoomButtons2 = System.Windows.Forms.MouseButtons.None;
			this.zedGraph.ZoomModifierKeys = System.Windows.Forms.Keys.None;
			this.zedGraph.ZoomModifierKeys2 = System.Windows.Forms.Keys.None;
			this.zedGraph.ZoomStepFraction = 0.1;
			// 
			// folderBrowserDialog
			// 
			this.folderBrowserDialog.ShowNewFolderButton = false;
			// 
			// labelStatus
			// 
			this.labelStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelStatus.Location = new System.Drawing.Point(8, 430);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(48, 16);
			this.labelStatus.TabIndex = 5;
			this.labelStatus.Text = "Ready";
			// 
			// pictureBoxStop
			// 
			this.pictureBoxStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBoxStop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxStop.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStop.Image")));
			this.pictureBoxStop.Location = new System.Drawing.Point(390, 430);
			this.pictureBoxStop.Name = "pictureBoxStop";
			this.pictureBoxStop.Size = new System.Drawing.Size(16, 16);
			this.pictureBoxStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxStop.TabIndex = 6;
			this.pictureBoxStop.TabStop = false;
			this.pictureBoxStop.Click += new System.EventHandler(this.pictureBoxStop_Click);
			// 
			// textFolder
			// 
			this.textFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textFolder.Location = new System.Drawing.Point(48, 32);
			this.textFolder.Name = "textFolder";
			this.textFolder.ReadOnly = true;
			this.textFolder.Size = new System.Drawing.Size(366, 20);
			this.textFolder.TabIndex = 7;
			this.textFolder.Text = "click \"...\" button to select folder";
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.ColorBackGround = System.Drawing.Color.White;
			this.progressBar1.ColorBarBorder = System.Drawing.Color.FromArgb(170, 240, 170);
			this.progressBar1.ColorBarCenter = System.Drawing.Color.FromArgb(10, 150, 10);
			this.progressBar1.ColorText = System.Drawing.Color.Black;
			this.progressBar1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.progressBar1.Location = new System.Drawing.Point(64, 430);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Position = 0;
			this.progressBar1.PositionMax = 100;
			this.progressBar1.PositionMin = 0;
			this.progressBar1.Size = new System.Drawing.Size(318, 16);
			this.progressBar1.TabIndex = 8;
			this.progressBar1.Visible = false;
			// 
			// stiToolBar
			// 
			this.stiToolBar.Controls.Add(this.stiToolButtonAbout);
			this.stiToolBar.Controls.Add(this.stiToolButton3);
			this.stiToolBar.Controls.Add(this.stiToolButtonProp);
			this.stiToolBar.Controls.Add(this.stiToolButton2);
			this.stiToolBar.Controls.Add(this.stiToolButtonOpenFld);
			this.stiToolBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.stiToolBar.DockPadding.Bottom = 3;
			this.stiToolBar.DockPadding.Left = 12;
			this.stiToolBar.DockPadding.Right = 3;
			this.stiToolBar.DockPadding.Top = 3;
			this.stiToolBar.Location = new System.Drawing.Point(0, 0);
			this.stiToolBar.Name = "stiToolBar";
			this.stiToolBar.Size = new System.Drawing.Size(422, 28);
			this.stiToolBar.TabIndex = 9;
			// 
			// stiToolButtonAbout
			// 
			this.stiToolButtonAbout.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonAbout.Draw3DButton = false;
			this.stiToolButtonAbout.DropDownMenu = null;
			this.stiToolButtonAbout.HotDragDrop = false;
			this.stiToolButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonAbout.Image")));
			this.stiToolButtonAbout.Location = new System.Drawing.Point(72, 3);
			this.stiToolButtonAbout.Name = "stiToolButtonAbout";
			this.stiToolButtonAbout.Size = new System.Drawing.Size(22, 22);
			this.stiToolButtonAbout.TabIndex = 1;
			this.toolTips.SetToolTip(this.stiToolButtonAbout, "About");
			this.stiToolButtonAbout.Click += new System.EventHandler(this.stiToolButtonAbout_Click);
			// 
			// stiToolButton2
			// 
			this.stiToolButton2.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButton2.Draw3DButton = false;
			this.stiToolButton2.DropDownMenu = null;
			this.stiToolButton2.HotDragDrop = false;
			this.stiToolButton2.Location = new System.Drawing.Point(34, 3);
			this.stiToolButton2.Name = "stiToolButton2";
			this.stiToolButton2.Size = new System.Drawing.Size(8, 22);
			this.stiToolButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.stiToolButton2.TabIndex = 2;
			// 
			// stiToolButtonOpenFld
			// 
			this.stiToolButtonOpenFld.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonOpenFld.Draw3DButton = false;
			this.stiToolButtonOpenFld.DropDownMenu = null;
			this.stiToolButtonOpenFld.HotDragDrop = false;
			this.stiToolButtonOpenFld.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonOpenFld.Image")));
			this.stiToolButtonOpenFld.Location = new System.Drawing.Point(12, 3);
			this.stiToolButtonOpenFld.Name = "stiToolButtonOpenFld";
			this.stiToolButtonOpenFld.Size = new System.Drawing.Size(22, 22);
			this.stiToolButtonOpenFld.TabIndex = 0;
			this.toolTips.SetToolTip(this.stiToolButtonOpenFld, "Open folder");
			this.stiToolButtonOpenFld.Click += new System.EventHandler(this.stiToolButtonOpenFld_Click);
			// 
			// stiToolButtonProp
			// 
			this.stiToolButtonProp.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonProp.Draw3DButton = false;
			this.stiToolButtonProp.DropDownMenu = null;
			this.stiToolButtonProp.HotDragDrop = false;
			this.stiToolButtonProp.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonProp.Image")));
			this.stiToolButtonProp.Location = new System.Drawing.Point(42, 3);
			this.stiToolButtonProp.Name = "stiToolButtonProp";
			this.stiToolButtonProp.Size = new System.Drawing.Size(22, 22);
			this.stiToolButtonProp.TabIndex = 3;
			this.toolTips.SetToolTip(this.stiToolButtonProp, "Settings");
			this.stiToolButtonProp.Click += new System.EventHandler(this.stiToolButtonProp_Click);
			// 
			// stiToolButton3
			// 
			this.stiToolButton3.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButton3.Draw3DButton = false;
			this.stiToolButton3.DropDownMenu = null;
			this.stiToolButton3.HotDragDrop = false;
			this.stiToolButton3.Location = new System.Drawing.Point(64, 3);
			this.stiToolButton3.Name = "stiToolButton3";
			this.stiToolButton3.Size = new System.Drawing.Size(8, 22);
			this.stiToolButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.stiToolButton3.TabIndex = 4;
			// 
			// FormMain
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(422, 451);
			this.Controls.Add(this.stiToolBar);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.textFolder);
			this.Controls.Add(this.pictureBoxStop);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "FormMain";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Smart photo statistics";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.stiToolBar.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Showing and activating the window here brings it to the front before any scan
            // begins.
            Visible = true;
            Activate();

            // Main passes an empty string when there are no arguments, so a scan starts only when
            // a folder was supplied on the command line.
            // The scan is started from the message loop: under Mono, OnLoad runs while the window
            // handle is still being made, and a worker started then runs its Invoke calls itself.
            if (textFolder.Text != String.Empty)
                BeginInvoke((MethodInvoker)delegate { processFolder(textFolder.Text, false); });
            else
            {
                textFolder.Text = empty_fld;
            }
        } // end OnLoad

        [STAThread]
        static void Main(string[] args)
        {
            // -----------------------------------------------------------
            // find in args other than program name, it must be folder
            string sInitFolder;
            // The first argument is normalised to end in exactly one backslash; for example,
            // C:\Photos\\ becomes C:\Photos\ and C:\Photos gets one added. With no arguments, the
            // empty string tells OnLoad not to scan.
            if (args.Length > 0)
                sInitFolder = args[0].TrimEnd('\\') + '\\';
            else
                sInitFolder = "";
            // -----------------------------------------------------------

            string strLangFile = Misc.Utils.GetPhotoViewerLanguage();
            bool bRussianLang = (strLangFile == "LangRussian.dll");

            FormMain f = new FormMain(sInitFolder);
            Application.Run(f);
        } // end Main

        /// <summary>
        /// Shows or hides the progress bar and stop icon together and sets the status label to
        /// match, so all three agree on whether a scan is running.
        /// </summary>
        private void ShowProgressBar(bool bShow)
        {
            progressBar1.Visible = bShow;

            pictureBoxStop.Visible = bShow;

            labelStatus.Text = (bShow ? "Working:" : "Ready");
        } // end ShowProgressBar

        /// <summary>
        /// just clear graph
        /// </summary>
        private void ClearGraph()
        {
            zBar.Clear();

            zedGraph.Invalidate();
        }

		/// <summary>
		/// Refills zBar for one combo entry. The shared pane settings are first reset to vertical
		/// bars on linear axes, then the matching case loads its field from photoUtilsImpl and may
		/// switch to horizontal bars on a text Y axis. An s_type that matches no case leaves an
		/// empty graph with blank titles. List items that are not StatItem leave zeros in px and py
		/// and are not plotted.
		/// </summary>
		private void PrepareOutGraph(string s_type)
		{
			zedGraph.IsShowPointValues = true;

			zedGraph.GraphPane.Title.Text = "";
			zedGraph.GraphPane.XAxis.Title.Text = "Images count";
			zedGraph.GraphPane.YAxis.Title.Text = "Shutter";

			zedGraph.GraphPane.Chart.Fill = new Fill( Color.FromArgb(255, 255, 245), Color.FromArgb(255, 255, 190), 90F );
			// Both axes go back to linear so that a text axis from the previous graph does not
			// carry over; the text-axis cases set it again below.
			zedGraph.GraphPane.XAxis.Type = zedGraph.GraphPane.YAxis.Type = AxisType.Linear;
			// Create bars (doesn't actually need to use the curve object)
			zedGraph.GraphPane.BarSettings.Base = BarBase.X;
			// make sure ticks between tags - first one belongs to palce in string
			zedGraph.GraphPane.YAxis.MajorTic.IsBetweenLabels = false;
			// show context menu
			zedGraph.IsShowContextMenu = true;

            // clear and out graph - label for position item of series
            zBar.Clear();
            zBar.Label.Text = "";
			// here we build graph for each class - available by stat option
			switch(s_type)
			{
				case "Megapixel":
				{
					zedGraph.GraphPane.Title.Text = "Image number of pixels";
					zedGraph.GraphPane.XAxis.Title.Text = "Megapixel";
					zedGraph.GraphPane.YAxis.Title.Text = "Count";
                    zBar.Label.Text = "Megapixel";

					// collect data here
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.FldImgMpix);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];
                            // X is the ratio of the two stored numbers (3 and 2 give a bar at
                            // 1.5), and Y is how many images share that value.
                            double px_data = ((double)si.m_Data.m_nData1 / (double)si.m_Data.m_nData2);
							px[iLoop] = px_data;
							py[iLoop] = si.m_nCount;

                            zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					// Pinning the X minimum at zero with no grace anchors the bars at the origin.
					zedGraph.GraphPane.XAxis.Scale.Min = 0.0;		// the min X axis value
					zedGraph.GraphPane.XAxis.Scale.MinGrace = 0.0;
				}break;

				case "ISO":
				{
					zedGraph.GraphPane.Title.Text = "ISO";
					zedGraph.GraphPane.XAxis.Title.Text = "Count";
					zedGraph.GraphPane.YAxis.Title.Text = "ISO";
                    zBar.Label.Text = "ISO";

					// Horizontal bars: each ISO value gets its own row on a text Y axis.
					zedGraph.GraphPane.BarSettings.Base = BarBase.Y;
					zedGraph.GraphPane.YAxis.MajorTic.IsBetweenLabels = true;
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifISOSpeed);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];
					string[] pl = new string[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];
							// Y is the 1-based position in the list, matching the order of the
							// labels in pl. For example, items ISO 100 with 5 images and ISO 200
							// with 3 give bars (5,1) and (3,2), labelled 100 and 200.
							int iIsoVal = si.m_Data.m_nData1;
                            // scale
							py[iLoop] = 1 + iLoop;
							px[iLoop] = si.m_nCount;
							pl[iLoop] = iIsoVal.ToString();

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.YAxis.Scale.Min = 0.0;		// the min Y axis value
                    zedGraph.GraphPane.YAxis.Type = AxisType.Text;
                    zedGraph.GraphPane.YAxis.Scale.TextLabels = pl;
                    zedGraph.GraphPane.XAxis.Type = AxisType.Linear;
				}break;

				case "Image size":
				{
					zedGraph.GraphPane.Title.Text = "Image size";
					zedGraph.GraphPane.XAxis.Title.Text = "Size, Mb";
					zedGraph.GraphPane.YAxis.Title.Text = "Count";
                    zBar.Label.Text = "Image size";

					// collect data here
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.FldImgSize);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							int iSizeMb = si.m_Data.m_nData1;
							// Adding 0.5 puts each whole-megabyte bucket midway between its tick
							// and the next, so a stored 3 plots at 3.5.
							px[iLoop] = iSizeMb + 0.5;
							py[iLoop] = si.m_nCount;

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.XAxis.Scale.Min = 0.0;		// the min X axis value
					zedGraph.GraphPane.XAxis.Scale.MinGrace = 0.0;
				}break;

				case "Camera":
				{
					zedGraph.GraphPane.Title.Text = "Camera model";
					zedGraph.GraphPane.XAxis.Title.Text = "Count";
					zedGraph.GraphPane.YAxis.Title.Text = "Camera";
                    zBar.Label.Text = "Camera";

					zedGraph.GraphPane.BarSettings.Base = BarBase.Y;
					zedGraph.GraphPane.YAxis.MajorTic.IsBetweenLabels = true;
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifModel);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];
					string[] pl = new string[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							// Rows are numbered from 1 in list order and labelled with the stored
							// model string.
							py[iLoop] = 1 + iLoop;
							px[iLoop] = si.m_nCount;
							pl[iLoop] = si.m_Data.m_sData;

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}
					zedGraph.GraphPane.YAxis.Scale.Min = 0.0;		// the min Y axis value

					zedGraph.GraphPane.YAxis.Type = AxisType.Text;
					zedGraph.GraphPane.YAxis.Scale.TextLabels = pl;
                    zedGraph.GraphPane.XAxis.Type = AxisType.Linear;
				}break;

				case "Aperture":
				{
					zedGraph.GraphPane.Title.Text = "Aperture (F number)";
					zedGraph.GraphPane.XAxis.Title.Text = "F";
					zedGraph.GraphPane.YAxis.Title.Text = "Count";
                    zBar.Label.Text = "F";

					// collect data here
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifAperture);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							// Both operands are double, so a zero m_nData2 gives an infinite or
							// NaN X instead of throwing.
							double pxvalue = (double)(si.m_Data.m_nData1 / (double)si.m_Data.m_nData2);
							px[iLoop] = pxvalue;
							py[iLoop] = si.m_nCount;

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.XAxis.Scale.Min = 0.0;		// the min X axis value
					zedGraph.GraphPane.XAxis.Scale.MinGrace = 0.0;

				}break;

				case "Exposure":
				{
					zedGraph.GraphPane.Title.Text = "Exposure";
					zedGraph.GraphPane.XAxis.Title.Text = "Count";
					zedGraph.GraphPane.YAxis.Title.Text = "Exposure";
                    zBar.Label.Text = "Exposure";

					zedGraph.GraphPane.BarSettings.Base = BarBase.Y;
					zedGraph.GraphPane.YAxis.MajorTic.IsBetweenLabels = true;
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifExposureTime);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];
					string[] pl = new string[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							double pxvalue = (double)(si.m_Data.m_nData1 / (double)si.m_Data.m_nData2);
							py[iLoop] = 1 + iLoop;
							px[iLoop] = si.m_nCount;
							// The row label is the stored numerator and denominator formatted by
							// ExifReader; Y is only the row position.
							pl[iLoop] = Misc.ExifReader.FormatShutterAsString(si.m_Data.m_nData1, si.m_Data.m_nData2);

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.YAxis.Scale.Min = 0.0;		// the min Y axis value

					zedGraph.GraphPane.YAxis.Type = AxisType.Text;
					zedGraph.GraphPane.YAxis.Scale.TextLabels = pl;
					zedGraph.GraphPane.XAxis.Type = AxisType.Linear;

				}break;

				case "Focal length":
				{
					zedGraph.GraphPane.Title.Text = "Focal length";
					zedGraph.GraphPane.XAxis.Title.Text = "Focal length, mm";
					zedGraph.GraphPane.YAxis.Title.Text = "Count";
                    zBar.Label.Text = "Focal";

					// collect data here
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifFocalLength);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							double pxvalue = (double)(si.m_Data.m_nData1 / (double)si.m_Data.m_nData2);
							px[iLoop] = pxvalue;
							py[iLoop] = si.m_nCount;

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.XAxis.Scale.Min = 0.0;		// the min X axis value
					zedGraph.GraphPane.XAxis.Scale.MinGrace = 0.0;

				}break;

				case "Metering mode":
				{
					zedGraph.GraphPane.Title.Text = "Metering mode";
					zedGraph.GraphPane.XAxis.Title.Text = "Count";
					zedGraph.GraphPane.YAxis.Title.Text = "Metering";
                    zBar.Label.Text = "Metering";

					// The stored metering code indexes this table directly, so codes 0 through 6
					// have names.
					string[] meteringModes = { "Unknown", "Average", "CenterWeightedAverage", "Spot", "MultiSpot", "Pattern", "Partial" };
					string[] meteringStrings = meteringModes;

					zedGraph.GraphPane.BarSettings.Base = BarBase.Y;
					zedGraph.GraphPane.YAxis.MajorTic.IsBetweenLabels = true;
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifMeteringMode);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];
					string[] pl = new string[al.Count];
					int modeIndex;

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							modeIndex = si.m_Data.m_nData1;

							// Codes outside the table fall back to "Unknown". The bar's Y is the
							// mode code, but a text axis places its bars in list order, as the
							// labels in pl are, so each bar stands beside its own mode.
							if (modeIndex < 0 || modeIndex >= meteringStrings.Length)
								modeIndex = 0; // seems to be really undefined value

							px[iLoop] = si.m_nCount;
							py[iLoop] = modeIndex;
							pl[iLoop] = meteringStrings[modeIndex];

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.YAxis.Scale.Min = 0.0;		// the min Y axis value

					zedGraph.GraphPane.YAxis.Type = AxisType.Text;
					zedGraph.GraphPane.YAxis.Scale.TextLabels = pl;
					zedGraph.GraphPane.XAxis.Type = AxisType.Linear;
				}break;

				case "Flash used":
				{
					zedGraph.GraphPane.Title.Text = "Flash used";
					zedGraph.GraphPane.XAxis.Title.Text = "Count";
					zedGraph.GraphPane.YAxis.Title.Text = "Flash";
                    zBar.Label.Text = "Flash";

					// Only codes 0 and 1 have names; any other stored code is clamped to 0 and
					// shown as "Flash did not fire".
					string[] sflashes = { "Flash did not fire", "Flash fired" };

					zedGraph.GraphPane.BarSettings.Base = BarBase.Y;
					zedGraph.GraphPane.YAxis.MajorTic.IsBetweenLabels = true;
                    ArrayList al = photoUtilsImpl.GetItemsArray(PropertyTagId.ExifFlash);
					double[] px = new double[al.Count];
					double[] py = new double[al.Count];
					string[] pl = new string[al.Count];
					int modeIndex;

					for(int iLoop = 0; iLoop < al.Count; iLoop++)
					{
						if ((al[iLoop] as StatItem) != null)
						{
							StatItem si = (StatItem)al[iLoop];

							modeIndex = si.m_Data.m_nData1;

							if (modeIndex < 0 || modeIndex >= sflashes.Length)
								modeIndex = 0;

							px[iLoop] = si.m_nCount;
							py[iLoop] = modeIndex;
							pl[iLoop] = sflashes[modeIndex];

							zBar.AddPoint(px[iLoop], py[iLoop]);
						}
					}

					zedGraph.GraphPane.YAxis.Scale.Min = 0.0;		// the min Y axis value

					zedGraph.GraphPane.YAxis.Type = AxisType.Text;
					zedGraph.GraphPane.YAxis.Scale.TextLabels = pl;
					zedGraph.GraphPane.XAxis.Type = AxisType.Linear;

				}break;
			}

			// AxisChange recomputes the axis ranges from the new points before the repaint.
			zedGraph.AxisChange();

			zedGraph.Invalidate();
		} // PrepareOutGraph

         /// <summary>
         /// Ignored while a scan runs. The wait cursor covers the dialog, and accepting a folder
         /// starts a scan without subfolders.
         /// </summary>
         private void openFolder()
        {
            if (m_fSearch.m_bProcessing) // in action, as for reparse
                return;

        	this.Cursor = Cursors.WaitCursor;

            if (folderBrowser1.ShowDialog(this))
            {
                textFolder.Text = folderBrowser1.FolderPath;
                processFolder(folderBrowser1.FolderPath, false);
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Rescans the current folder including subfolders. textFolder is read-only, so its text
        /// comes only from code: the start folder, the placeholder or the dialog.
        /// </summary>
        private void buttonReparse_Click(object sender, System.EventArgs e)
        {
            if (m_fSearch.m_bProcessing) // in action, may be reparse?
                return;

            if (textFolder.Text.Length == 0 || textFolder.Text == empty_fld)
            {
                MsgBox.ShowMessageBox(this, "Folder is not selected", "Warning");
                return;
            }

            processFolder(textFolder.Text, true);
		}

		/// <summary>
		/// The graph tab's reparse button shares the list tab's handler.
		/// </summary>
		private void buttonReparse1_Click(object sender, System.EventArgs e)
		{
			buttonReparse_Click(sender, e);
		}

        /// <summary>
        /// Runs on the UI thread and returns at once; the scan itself continues in
        /// processFolderThread.
        /// </summary>
        private void processFolder(string sFolder, bool bRecurse)
        {
            ShowProgressBar(true);
            // Set here, on the UI thread, so a click that comes before the worker starts is
            // already refused by the m_bProcessing checks.
            m_fSearch.m_bProcessing = true;

            // photoUtilsImpl is reset here on the UI thread, before the worker begins calling
            // ProcessFile on it.
            photoUtilsImpl.Reset();

            ProcessFolderThreadDelegate pPfDel = new ProcessFolderThreadDelegate(processFolderThread);
            // Runs the scan asynchronously through the delegate so the UI stays responsive;
            // EndInvoke is never called, so processFolderThread reports its own errors.
            pPfDel.BeginInvoke(sFolder, bRecurse, null, null);

        } // end processFolder

        /// <summary>
        /// Callback handed to m_fSearch for the progress percentage; the bar's range is 0 to 100.
        /// </summary>
        private void ShowProgressPos(int nPosPercent)
        {
            progressBar1.Position = nPosPercent;
        }

        /// <summary>
        /// Callback handed to m_fSearch for the text drawn on the progress bar.
        /// </summary>
        private void ShowProgressText(string sText)
        {
            progressBar1.Text = sText;
        }

        /// <summary>
        /// Runs on the UI thread through the worker's Invoke once the scan ends, whether or not it
        /// failed.
        /// </summary>
        private void EndThreadUpdate()
        {
            // need sorting
            photoUtilsImpl.SortItems();

            // Sorting first means the list and the graph both show the items in sorted order.
            photoUtilsImpl.OutToList(listViewStat);

            // set graph when file list ready
            buildGraph();

            // need hide progress
            progressBar1.Position = 0;
            // The position is reset before hiding, so the next scan's bar starts from 0.
            ShowProgressBar(false);

            // Clearing the flag here, after the list and graph are rebuilt, is what lets
            // buttonReparse_Click start another scan.
            m_fSearch.m_bProcessing = false;
        }

        /// <summary>
        /// Per-file callback given to m_fSearch; each file's data is added to photoUtilsImpl.
        /// </summary>
        private void ProcessFile(string fName)
        {
            photoUtilsImpl.GetFileStat(fName);
        }

        private void processFolderThread(string sFolder, bool bRecurse)
        {
            // The callbacks are rewired on every run, pointing m_fSearch at this form and its
            // progress and file handlers before the walk begins.
            m_fSearch.m_cParentForm = this;
            m_fSearch.m_fShowProgress = new FileSearchImpl.ShowProgressDelegate(ShowProgressPos);
            m_fSearch.m_fShowText = new FileSearchImpl.ShowProgressTextDelegate(ShowProgressText);
            m_fSearch.m_fProcessFunc = new FileSearchImpl.ProcessFileDelegate(ProcessFile);

            // Controls are touched on the UI thread only, through Invoke.
            this.Invoke((MethodInvoker)delegate { ShowProgressBar(true); });

            // need select extensions
            string[] aExt = { "*.jpg", "*.tif" };

            try
            {
                m_fSearch.processFolderImpl(sFolder, aExt, bRecurse);
            }
            catch (Exception ex)
            {
                // A folder that can't be read ends the scan; what was counted is still shown.
                this.Invoke((MethodInvoker)delegate { MsgBox.ShowMessageBox(this, ex.Message, "Error"); });
            }

            // Invoke blocks the worker until EndThreadUpdate has finished on the UI thread. It
            // sits after the try so that it also runs after an error.
            this.Invoke(new EndThreadUpdateDelegate(EndThreadUpdate));

        } // end processFolderThread

        private void comboBoxGraphType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            buildGraph();
        }

        /// <summary>
        /// Draws the graph for the combo's current entry.
        /// </summary>
        private void buildGraph()
        {
            int iIndex = this.comboBoxGraphType.SelectedIndex;
            // No entry is selected before the first choice. Setting index 0 raises
            // SelectedIndexChanged, whose handler calls buildGraph again, so the first sorted
            // entry, Aperture, is drawn by that nested call and then again here.
            if (iIndex == -1)
                comboBoxGraphType.SelectedIndex = iIndex = 0;

            string s_type = comboBoxGraphType.SelectedItem.ToString();
            PrepareOutGraph(s_type);
        } // end buildGraph

        /// <summary>
        /// In this form, the stop icon only clears the shared busy flag, which lets openFolder and
        /// buttonReparse_Click start another scan.
        /// </summary>
        private void pictureBoxStop_Click(object sender, EventArgs e)
        {
            // folder scan
            m_fSearch.m_bProcessing = false;

        }

        /// <summary>
        /// GetImage renders the current pane to an image; passing true to SetDataObject keeps it on
        /// the clipboard after the program exits.
        /// </summary>
        private void buttonExportClpImg_Click(object sender, EventArgs e)
        {
            // cpy graph image to clipboard
            System.Windows.Forms.Clipboard.SetDataObject(zedGraph.GraphPane.GetImage(), true);
            MsgBox.ShowMessageBox(this, "Image was copied to clipboard", "Information");

        } // end buttonExportClpImg_Click

        /// <summary>
        /// A left click opens the same format menu that the button's right-click ContextMenu shows,
        /// placed 2 pixels inside its top-left corner.
        /// </summary>
        private void buttonExportClp_Click(object sender, EventArgs e)
        {
           // make visible choice for format
            contextMenuClpSelect.Show(buttonExportClp, new Point(2, 2));

        } // end buttonExportClp_Click

        /// <summary>
        /// Builds an RTF document from the list: rows with a count become name, colon, three tabs
        /// and count, and rows without one become bold headings.
        /// </summary>
        private void menuItemRTF2Buf_Click(object sender, EventArgs e)
        {
			// replace folder path string
			string sFolder = textFolder.Text.Replace(@"\", @"\\");

            // Backslashes in the path were doubled above because a single backslash starts an RTF
            // control word; C:\Photos is written as C:\\Photos.
            string sData = "{\\rtf1{Folder: {\\b " + sFolder + " } \\par \\par ";
            for (int ii = 0; ii < listViewStat.Items.Count; ii++)
            {
                // 0-й столбец
                string sFld  = listViewStat.Items[ii].Text;
                string sItem = "";

                // A row with only one column keeps an empty count and is written as a heading.
                if (listViewStat.Items[ii].SubItems.Count > 1)
                    sItem = listViewStat.Items[ii].SubItems[1].Text;

                // будем форматировать
                if (sItem.Length > 0)
                {
                    sData += (sFld + ": \\tab \\tab \\tab " + sItem + " \\par ");
                }
                else
                {
                    sData += ("{\\b " + sFld + "} \\par ");
                }
            } // end for

			// close rtf
			sData += "}}";

			// try native copyformTB
			DataObject data = new DataObject();
			data.SetData(DataFormats.Rtf, sData);

            System.Windows.Forms.Clipboard.SetDataObject(data);
            MsgBox.ShowMessageBox(this, "Formatted text was placed in clipboard", "Information");
        } // end menuItemRTF2Buf_Click

        /// <summary>
        /// Plain-text variant: a quoted folder line, then each name with a colon and two tabs
        /// before its count, with heading rows preceded by a blank line.
        /// </summary>
        private void menuItemTxt2Buf_Click(object sender, EventArgs e)
        {
            string sData = "Folder: \"" + textFolder.Text + "\"\n";
            for (int ii = 0; ii < listViewStat.Items.Count; ii++)
            {
                // 0-й столбец
                string sFld  = listViewStat.Items[ii].Text;
                string sItem = "";

                // As in the RTF copy, a row without a second column is treated as a heading.
                if (listViewStat.Items[ii].SubItems.Count > 1)
                    sItem = listViewStat.Items[ii].SubItems[1].Text;

                // будем форматировать
                if (sItem.Length > 0)
                {
                    sData += (sFld + ":\t\t" + sItem + "\n");
                }
                else
                {
                    sData += ("\n" + sFld + ":\n");
                }
            } // end for

            // clipboard
            System.Windows.Forms.Clipboard.SetDataObject(sData, true);
            MsgBox.ShowMessageBox(this, "Text was placed in clipboard", "Information");
        } // end menuItemTxt2Buf_Click
        #region Toolbar setup

        private void stiToolButtonOpenFld_Click(object sender, EventArgs e)
        {
            openFolder();
        }

        private void stiToolButtonAbout_Click(object sender, EventArgs e)
        {
            // About is shown modal, owned by this form, and disposed when it closes.
            using (About a = new About())
                a.ShowDialog(this);
        }

        private void stiToolButtonProp_Click(object sender, EventArgs e)
        {
			// Focals opens modal with no owner argument and is disposed after it closes.
			using (Focals f = new Focals())
				f.ShowDialog();
        }
        #endregion
    } // end class FormMain

} // end namespace PhotoStatistics
