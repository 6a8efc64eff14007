/*
 * Main window of a photo search tool: the user builds a logic expression or a camera/description
 * text query, and the form searches the configured folders for JPG, TIF and GIF files on a
 * background thread. A shared flag on m_fSearch, m_bProcessing, ties the parts together:
 * StartSearch sets it, the stop icon clears it, and the worker clears it through EndThreadUpdate
 * when done. Each file that matches is added to the results list through Invoke, where its EXIF
 * fields are read into columns. Selecting a result previews it and enables the open, copy-path and
 * delete buttons. The folder list is kept in m_SFoldersList, mirrored in listViewFoldersSetup and
 * saved after every edit.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Reflection;
using Framework.Controls;
using System.IO;

namespace PhotoSearch
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TextBox textLogExpr;
		private System.Windows.Forms.Button buttonLogSearch;
		private Framework.Controls.XpProgressBar progressBar1;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.PictureBox pictureBoxStop;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewResults;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.CheckBox checkUseCase;
		/// <summary>
		/// Walks the folders and calls back into this form for progress and for each file; its
		/// m_bProcessing flag is read by the UI thread and the worker alike.
		/// </summary>
		private Misc.FileSearchImpl m_fSearch;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxCamera;
		private System.Windows.Forms.TextBox textBoxDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.ColumnHeader columnHeader7;
		private System.Windows.Forms.ColumnHeader columnHeader8;
		private System.Windows.Forms.ColumnHeader columnHeader9;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.ColumnHeader columnHeaderFolders;
		private System.Windows.Forms.Button buttonAddFld;
		private System.Windows.Forms.Button buttonEditFld;
		private System.Windows.Forms.Button buttonDelFld;
		private System.Windows.Forms.ListView listViewFoldersSetup;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Saved list of folders to search, kept in the same order as the rows of
		/// listViewFoldersSetup.
		/// </summary>
		private Misc.FoldersList m_SFoldersList;
		private System.Windows.Forms.Button buttonTextSearch;
		/// <summary>
		/// Chosen by StartSearch before the worker starts; ProcessFile reads it to pick
		/// m_LogicSearch or m_TextSearch.
		/// </summary>
		private SearchType m_cSearchType;
		private SearchImpl m_LogicSearch;
		private System.Windows.Forms.CheckBox checkUseCaseText;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox pictureViewerBox;
		private System.Windows.Forms.Panel panelBack;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonCopyImg;
		private System.Windows.Forms.Button buttonDel;
		private System.Windows.Forms.RichTextBox richTextBoxHelp1;
		private System.Windows.Forms.RichTextBox richTextBoxHelp2;
		private Stimulsoft.Controls.StiRichTextBox stiRichTextBoxAbout;
		private System.Windows.Forms.Button buttonWeb;
		private System.Windows.Forms.Button buttonMail;
		private System.Windows.Forms.Button buttonOrder;
		private SearchTextImpl m_TextSearch;
		/// <summary>
		/// True only while pictureViewerBox.Image holds an image this form loaded and must dispose;
		/// without this check Dispose would be called on a null Image.
		/// </summary>
		bool is_loaded = false;

        public Form1()
		{
			m_fSearch = new Misc.FileSearchImpl();
			m_SFoldersList = new Misc.FoldersList();
			m_fSearch.m_bProcessing = false;
			m_LogicSearch = new SearchImpl();
			m_TextSearch = new SearchTextImpl();

			InitializeComponent();

			// A missing or unreadable help file leaves a short message in the box instead of
			// stopping the form from opening.
			try { richTextBoxHelp1.Rtf = Misc.Utils.ReadFileContent(Misc.Utils.GetPrgPathName("\\HelpExpr1.rtf")); }
			catch { richTextBoxHelp1.Text = "Help file \"HelpExpr1.rtf\" not found"; }
			try { richTextBoxHelp2.Rtf = Misc.Utils.ReadFileContent(Misc.Utils.GetPrgPathName("\\HelpExpr2.rtf")); }
			catch { richTextBoxHelp2.Text = "Help file \"HelpExpr2.rtf\"not found"; }
			try { stiRichTextBoxAbout.LoadFile(Misc.Utils.GetPrgPathName("\\About.rtf")); }
			catch { stiRichTextBoxAbout.Text = "\"About.rtf\" not found"; }

			m_SFoldersList.LoadList();
			// On a first run the list is empty, so it is filled by LoadDrivesList and saved at
			// once.
			if (m_SFoldersList.Count == 0)
			{
				m_SFoldersList.LoadDrivesList();
				m_SFoldersList.SaveList();
			}
			for (int n = 0; n < m_SFoldersList.Count; n++)
			{
				string sItem = m_SFoldersList[n];
				// Blank entries get no row, so the list view can have fewer rows than
				// m_SFoldersList until an edit rebuilds the list from the rows.
				if (sItem.Length > 0)
				{
					listViewFoldersSetup.Items.Add(sItem);
				}
			}
			// The progress bar and stop icon stay hidden until a search starts.
			ShowProgressBar(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonCopyImg = new System.Windows.Forms.Button();
			this.buttonDel = new System.Windows.Forms.Button();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.richTextBoxHelp1 = new System.Windows.Forms.RichTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.checkUseCase = new System.Windows.Forms.CheckBox();
			this.buttonLogSearch = new System.Windows.Forms.Button();
			this.textLogExpr = new System.Windows.Forms.TextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.richTextBoxHelp2 = new System.Windows.Forms.RichTextBox();
			this.checkUseCaseText = new System.Windows.Forms.CheckBox();
			this.buttonTextSearch = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.textBoxCamera = new System.Windows.Forms.TextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.buttonDelFld = new System.Windows.Forms.Button();
			this.buttonEditFld = new System.Windows.Forms.Button();
			this.buttonAddFld = new System.Windows.Forms.Button();
			this.listViewFoldersSetup = new System.Windows.Forms.ListView();
			this.columnHeaderFolders = new System.Windows.Forms.ColumnHeader();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.buttonOrder = new System.Windows.Forms.Button();
			this.buttonMail = new System.Windows.Forms.Button();
			this.buttonWeb = new System.Windows.Forms.Button();
			this.stiRichTextBoxAbout = new Stimulsoft.Controls.StiRichTextBox();
			this.progressBar1 = new XpProgressBar();
			this.labelStatus = new System.Windows.Forms.Label();
			this.pictureBoxStop = new System.Windows.Forms.PictureBox();
			this.listViewResults = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelBack = new System.Windows.Forms.Panel();
			this.pictureViewerBox = new System.Windows.Forms.PictureBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonOpen
			// 
			this.buttonOpen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOpen.Enabled = false;
			this.buttonOpen.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonOpen.Image = ((System.Drawing.Image)(resources.GetObject("buttonOpen.Image")));
			this.buttonOpen.Location = new System.Drawing.Point(576, 400);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(24, 24);
			this.buttonOpen.TabIndex = 18;
			this.toolTip.SetToolTip(this.buttonOpen, "Open image");
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonCopyImg
			// 
			this.buttonCopyImg.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCopyImg.Enabled = false;
			this.buttonCopyImg.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonCopyImg.Image = ((System.Drawing.Image)(resources.GetObject("buttonCopyImg.Image")));
			this.buttonCopyImg.Location = new System.Drawing.Point(608, 400);
			this.buttonCopyImg.Name = "buttonCopyImg";
			this.buttonCopyImg.Size = new System.Drawing.Size(24, 24);
			this.buttonCopyImg.TabIndex = 19;
			this.toolTip.SetToolTip(this.buttonCopyImg, "Copy image URL to clipboard");
			this.buttonCopyImg.Click += new System.EventHandler(this.buttonCopyImg_Click);
			// 
			// buttonDel
			// 
			this.buttonDel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonDel.Enabled = false;
			this.buttonDel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
			this.buttonDel.Location = new System.Drawing.Point(640, 400);
			this.buttonDel.Name = "buttonDel";
			this.buttonDel.Size = new System.Drawing.Size(24, 24);
			this.buttonDel.TabIndex = 20;
			this.toolTip.SetToolTip(this.buttonDel, "Delete image");
			this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Location = new System.Drawing.Point(8, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(776, 200);
			this.tabControl1.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.richTextBoxHelp1);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.checkUseCase);
			this.tabPage1.Controls.Add(this.buttonLogSearch);
			this.tabPage1.Controls.Add(this.textLogExpr);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(768, 174);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Smart search";
			// 
			// richTextBoxHelp1
			// 
			this.richTextBoxHelp1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.richTextBoxHelp1.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBoxHelp1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBoxHelp1.DetectUrls = false;
			this.richTextBoxHelp1.Location = new System.Drawing.Point(280, 8);
			this.richTextBoxHelp1.Name = "richTextBoxHelp1";
			this.richTextBoxHelp1.ReadOnly = true;
			this.richTextBoxHelp1.Size = new System.Drawing.Size(480, 160);
			this.richTextBoxHelp1.TabIndex = 10;
			this.richTextBoxHelp1.Text = "Text will be here...";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(264, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Type expression here:";
			// 
			// checkUseCase
			// 
			this.checkUseCase.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkUseCase.Location = new System.Drawing.Point(8, 144);
			this.checkUseCase.Name = "checkUseCase";
			this.checkUseCase.Size = new System.Drawing.Size(120, 16);
			this.checkUseCase.TabIndex = 1;
			this.checkUseCase.Text = "Case sensitive";
			// 
			// buttonLogSearch
			// 
			this.buttonLogSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonLogSearch.Location = new System.Drawing.Point(184, 144);
			this.buttonLogSearch.Name = "buttonLogSearch";
			this.buttonLogSearch.Size = new System.Drawing.Size(88, 24);
			this.buttonLogSearch.TabIndex = 2;
			this.buttonLogSearch.Text = "Start search";
			this.buttonLogSearch.Click += new System.EventHandler(this.buttonLogSearch_Click);
			// 
			// textLogExpr
			// 
			this.textLogExpr.Location = new System.Drawing.Point(8, 24);
			this.textLogExpr.Multiline = true;
			this.textLogExpr.Name = "textLogExpr";
			this.textLogExpr.Size = new System.Drawing.Size(264, 112);
			this.textLogExpr.TabIndex = 0;
			this.textLogExpr.Text = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.richTextBoxHelp2);
			this.tabPage2.Controls.Add(this.checkUseCaseText);
			this.tabPage2.Controls.Add(this.buttonTextSearch);
			this.tabPage2.Controls.Add(this.label3);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Controls.Add(this.textBoxDescription);
			this.tabPage2.Controls.Add(this.textBoxCamera);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(768, 174);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Text search";
			// 
			// richTextBoxHelp2
			// 
			this.richTextBoxHelp2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.richTextBoxHelp2.BackColor = System.Drawing.SystemColors.Control;
			this.richTextBoxHelp2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBoxHelp2.DetectUrls = false;
			this.richTextBoxHelp2.Location = new System.Drawing.Point(280, 8);
			this.richTextBoxHelp2.Name = "richTextBoxHelp2";
			this.richTextBoxHelp2.ReadOnly = true;
			this.richTextBoxHelp2.Size = new System.Drawing.Size(480, 160);
			this.richTextBoxHelp2.TabIndex = 15;
			this.richTextBoxHelp2.Text = "Text will be here...";
			// 
			// checkUseCaseText
			// 
			this.checkUseCaseText.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.checkUseCaseText.Location = new System.Drawing.Point(8, 56);
			this.checkUseCaseText.Name = "checkUseCaseText";
			this.checkUseCaseText.Size = new System.Drawing.Size(96, 16);
			this.checkUseCaseText.TabIndex = 2;
			this.checkUseCaseText.Text = "Case sensitive";
			// 
			// buttonTextSearch
			// 
			this.buttonTextSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonTextSearch.Location = new System.Drawing.Point(184, 144);
			this.buttonTextSearch.Name = "buttonTextSearch";
			this.buttonTextSearch.Size = new System.Drawing.Size(88, 24);
			this.buttonTextSearch.TabIndex = 3;
			this.buttonTextSearch.Text = "Start search";
			this.buttonTextSearch.Click += new System.EventHandler(this.buttonTextSearch_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.TabIndex = 14;
			this.label3.Text = "Description:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(64, 20);
			this.label2.TabIndex = 13;
			this.label2.Text = "Camera:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Location = new System.Drawing.Point(80, 32);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(192, 20);
			this.textBoxDescription.TabIndex = 1;
			this.textBoxDescription.Text = "";
			// 
			// textBoxCamera
			// 
			this.textBoxCamera.Location = new System.Drawing.Point(80, 8);
			this.textBoxCamera.Name = "textBoxCamera";
			this.textBoxCamera.Size = new System.Drawing.Size(192, 20);
			this.textBoxCamera.TabIndex = 0;
			this.textBoxCamera.Text = "";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.buttonDelFld);
			this.tabPage3.Controls.Add(this.buttonEditFld);
			this.tabPage3.Controls.Add(this.buttonAddFld);
			this.tabPage3.Controls.Add(this.listViewFoldersSetup);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(768, 174);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Folders setup";
			// 
			// buttonDelFld
			// 
			this.buttonDelFld.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonDelFld.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonDelFld.Location = new System.Drawing.Point(728, 72);
			this.buttonDelFld.Name = "buttonDelFld";
			this.buttonDelFld.Size = new System.Drawing.Size(32, 24);
			this.buttonDelFld.TabIndex = 4;
			this.buttonDelFld.Text = "Del";
			this.buttonDelFld.Click += new System.EventHandler(this.buttonDelFld_Click);
			// 
			// buttonEditFld
			// 
			this.buttonEditFld.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonEditFld.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonEditFld.Location = new System.Drawing.Point(728, 40);
			this.buttonEditFld.Name = "buttonEditFld";
			this.buttonEditFld.Size = new System.Drawing.Size(32, 24);
			this.buttonEditFld.TabIndex = 3;
			this.buttonEditFld.Text = "Edit";
			this.buttonEditFld.Click += new System.EventHandler(this.buttonEditFld_Click);
			// 
			// buttonAddFld
			// 
			this.buttonAddFld.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.buttonAddFld.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonAddFld.Location = new System.Drawing.Point(728, 8);
			this.buttonAddFld.Name = "buttonAddFld";
			this.buttonAddFld.Size = new System.Drawing.Size(32, 24);
			this.buttonAddFld.TabIndex = 2;
			this.buttonAddFld.Text = "Add";
			this.buttonAddFld.Click += new System.EventHandler(this.buttonAddFld_Click);
			// 
			// listViewFoldersSetup
			// 
			this.listViewFoldersSetup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.listViewFoldersSetup.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.columnHeaderFolders});
			this.listViewFoldersSetup.FullRowSelect = true;
			this.listViewFoldersSetup.GridLines = true;
			this.listViewFoldersSetup.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewFoldersSetup.HideSelection = false;
			this.listViewFoldersSetup.Location = new System.Drawing.Point(7, 8);
			this.listViewFoldersSetup.MultiSelect = false;
			this.listViewFoldersSetup.Name = "listViewFoldersSetup";
			this.listViewFoldersSetup.Size = new System.Drawing.Size(715, 160);
			this.listViewFoldersSetup.TabIndex = 1;
			this.listViewFoldersSetup.View = System.Windows.Forms.View.Details;
			this.listViewFoldersSetup.DoubleClick += new System.EventHandler(this.listViewFoldersSetup_DoubleClick);
			// 
			// columnHeaderFolders
			// 
			this.columnHeaderFolders.Text = "Folders, where the search will take place (double-click to edit)";
			this.columnHeaderFolders.Width = 660;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.buttonOrder);
			this.tabPage4.Controls.Add(this.buttonMail);
			this.tabPage4.Controls.Add(this.buttonWeb);
			this.tabPage4.Controls.Add(this.stiRichTextBoxAbout);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(768, 174);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "About";
			// 
			// buttonOrder
			// 
			this.buttonOrder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOrder.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOrder.Location = new System.Drawing.Point(640, 150);
			this.buttonOrder.Name = "buttonOrder";
			this.buttonOrder.Size = new System.Drawing.Size(120, 18);
			this.buttonOrder.TabIndex = 3;
			this.buttonOrder.Text = "Order now...";
			this.buttonOrder.Click += new System.EventHandler(this.buttonOrder_Click);
			// 
			// buttonMail
			// 
			this.buttonMail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMail.Location = new System.Drawing.Point(144, 150);
			this.buttonMail.Name = "buttonMail";
			this.buttonMail.Size = new System.Drawing.Size(120, 18);
			this.buttonMail.TabIndex = 2;
			this.buttonMail.Text = "Write email...";
			this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
			// 
			// buttonWeb
			// 
			this.buttonWeb.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonWeb.Location = new System.Drawing.Point(8, 150);
			this.buttonWeb.Name = "buttonWeb";
			this.buttonWeb.Size = new System.Drawing.Size(120, 18);
			this.buttonWeb.TabIndex = 1;
			this.buttonWeb.Text = "Visit web-site...";
			this.buttonWeb.Click += new System.EventHandler(this.buttonWeb_Click);
			// 
			// stiRichTextBoxAbout
			// 
			this.stiRichTextBoxAbout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.stiRichTextBoxAbout.BackColor = System.Drawing.SystemColors.Control;
			this.stiRichTextBoxAbout.DetectUrls = false;
			this.stiRichTextBoxAbout.Location = new System.Drawing.Point(8, 8);
			this.stiRichTextBoxAbout.Name = "stiRichTextBoxAbout";
			this.stiRichTextBoxAbout.ReadOnly = true;
			this.stiRichTextBoxAbout.Size = new System.Drawing.Size(752, 136);
			this.stiRichTextBoxAbout.TabIndex = 0;
			this.stiRichTextBoxAbout.Text = "About.rtf";
			// 
			// progressBar1
			// 
			this.progressBar1.ColorBackGround = System.Drawing.Color.White;
			this.progressBar1.ColorBarBorder = System.Drawing.SystemColors.ActiveCaption;
			this.progressBar1.ColorBarCenter = System.Drawing.Color.DodgerBlue;
			this.progressBar1.ColorText = System.Drawing.SystemColors.ControlText;
			this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.progressBar1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.progressBar1.GradientStyle = Framework.Controls.GradientMode.Vertical;
			this.progressBar1.Location = new System.Drawing.Point(48, 0);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Position = 0;
			this.progressBar1.PositionMax = 100;
			this.progressBar1.PositionMin = 0;
			this.progressBar1.Size = new System.Drawing.Size(726, 16);
			this.progressBar1.SteepDistance = ((System.Byte)(0));
			this.progressBar1.SteepWidth = ((System.Byte)(2));
			this.progressBar1.TabIndex = 9;
			this.progressBar1.Text = "File 81 of 100";
			this.progressBar1.TextShadowAlpha = ((System.Byte)(100));
			// 
			// labelStatus
			// 
			this.labelStatus.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelStatus.Location = new System.Drawing.Point(0, 0);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(48, 16);
			this.labelStatus.TabIndex = 11;
			this.labelStatus.Text = "Ready";
			// 
			// pictureBoxStop
			// 
			this.pictureBoxStop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBoxStop.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBoxStop.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxStop.Image")));
			this.pictureBoxStop.Location = new System.Drawing.Point(774, 0);
			this.pictureBoxStop.Name = "pictureBoxStop";
			this.pictureBoxStop.Size = new System.Drawing.Size(18, 16);
			this.pictureBoxStop.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxStop.TabIndex = 12;
			this.pictureBoxStop.TabStop = false;
			this.pictureBoxStop.Click += new System.EventHandler(this.pictureBoxStop_Click);
			// 
			// listViewResults
			// 
			this.listViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnHeader1,
																							   this.columnHeader2,
																							   this.columnHeader3,
																							   this.columnHeader4,
																							   this.columnHeader5,
																							   this.columnHeader6,
																							   this.columnHeader7,
																							   this.columnHeader8,
																							   this.columnHeader9});
			this.listViewResults.FullRowSelect = true;
			this.listViewResults.GridLines = true;
			this.listViewResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewResults.HideSelection = false;
			this.listViewResults.Location = new System.Drawing.Point(8, 232);
			this.listViewResults.Name = "listViewResults";
			this.listViewResults.Size = new System.Drawing.Size(560, 200);
			this.listViewResults.TabIndex = 1;
			this.listViewResults.View = System.Windows.Forms.View.Details;
			this.listViewResults.SelectedIndexChanged += new System.EventHandler(this.listViewResults_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "File name";
			this.columnHeader1.Width = 203;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Resolution";
			this.columnHeader2.Width = 73;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Camera";
			this.columnHeader3.Width = 100;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Description";
			this.columnHeader4.Width = 99;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "ISO";
			this.columnHeader5.Width = 34;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "F";
			this.columnHeader6.Width = 34;
			// 
			// columnHeader7
			// 
			this.columnHeader7.Text = "Focal length";
			this.columnHeader7.Width = 70;
			// 
			// columnHeader8
			// 
			this.columnHeader8.Text = "Exposure";
			// 
			// columnHeader9
			// 
			this.columnHeader9.Text = "Date";
			this.columnHeader9.Width = 154;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.progressBar1);
			this.panel1.Controls.Add(this.pictureBoxStop);
			this.panel1.Controls.Add(this.labelStatus);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 445);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(792, 16);
			this.panel1.TabIndex = 14;
			// 
			// panelBack
			// 
			this.panelBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.panelBack.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBack.Controls.Add(this.pictureViewerBox);
			this.panelBack.Location = new System.Drawing.Point(576, 232);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(208, 160);
			this.panelBack.TabIndex = 15;
			// 
			// pictureViewerBox
			// 
			this.pictureViewerBox.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureViewerBox.Location = new System.Drawing.Point(56, 16);
			this.pictureViewerBox.Name = "pictureViewerBox";
			this.pictureViewerBox.Size = new System.Drawing.Size(96, 136);
			this.pictureViewerBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureViewerBox.TabIndex = 17;
			this.pictureViewerBox.TabStop = false;
			// 
			// label5
			// 
			this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.label5.Location = new System.Drawing.Point(576, 216);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(208, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "Image preview:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 216);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 17;
			this.label6.Text = "Search results:";
			// 
			// Form1
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(792, 461);
			this.Controls.Add(this.buttonDel);
			this.Controls.Add(this.buttonCopyImg);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.panelBack);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.listViewResults);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(600, 480);
			this.Name = "Form1";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Smart Photo Search";
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// STAThread on Main is needed for the clipboard call and the modal dialogs.
			Application.Run(new Form1());
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The form is shown and activated first so the trial dialogs open over a visible main
			// window.
			this.Visible = true;
			this.Activate();

			bool is_registered;
			is_registered = Shareware.App.IsRegistered();
			if (!is_registered)
			{
				int days;
				days = Shareware.App.GetTrialDays();
				if (days > 0)
				{
					Shared.TrialActive dlgTrial = new Shared.TrialActive(days);
					dlgTrial.ShowDialog();
					// In the trial period the dialog is only informative and the form stays open.
					return;
				}
				else
				{
					Shared.TrialExpired dlgExpired = new Shared.TrialExpired();
					// After the trial has ended, any result other than OK closes the main window.
					if (dlgExpired.ShowDialog() != DialogResult.OK)
						this.Close();
				}
			}
		}

        private void buttonStartSearch_Click(object sender, System.EventArgs e)
		{
			// check expression
			string sExpr = "";
			sExpr = this.textLogExpr.Text;
			SearchImpl scheck = new SearchImpl();
			scheck.LoadExpression(sExpr, false);
			scheck.ProcessFile("D:\\IMG_0017.JPG");
		}

		private void ShowProgressPos(int nPosPercent)
		{
			progressBar1.Position = nPosPercent;
		}

		private void ShowProgressText(string sText)
		{
			progressBar1.Text = sText;
		}

		private delegate void AddFileToListDelegate (string fName);
		
		private void AddFileToList(string fName)
		{
			// create list item
			ListViewItem lvi = listViewResults.Items.Add(fName);
	
			// Every field starts empty so a missing EXIF tag gives an empty cell and not a null
			// sub-item.
			string sRes, sCamera, sDescr, sISO, sFstop, sFocal, sShutter, sDate;
			sRes = "";
			sCamera = "";
			sDescr = "";
			sISO = "";
			sFstop = "";
			sFocal = "";
			sShutter = "";
			sDate = "";

			// read exif
			Misc.ExifReader exif = new Misc.ExifReader();
			exif.ReadExifFromFile(fName);
			Misc.ExifReader.ExifField picWidth, picHeight;
			picWidth = exif.GetField(Misc.ExifReader.ExifPropertyTagId.FldImgWidth);
			picHeight = exif.GetField(Misc.ExifReader.ExifPropertyTagId.FldImgHeight);
			if (picWidth.IsLoaded() && picHeight.IsLoaded())
				sRes = String.Format("{0}x{1}", picWidth.m_nData1, picHeight.m_nData1);

			Misc.ExifReader.ExifField model = exif.GetField(Misc.ExifReader.ExifPropertyTagId.ExifModel);
			if (model.IsLoaded())
				sCamera = model.m_sData;

			Misc.ExifReader.ExifField iso = exif.GetField(Misc.ExifReader.ExifPropertyTagId.ExifISOSpeed);
			if (iso.IsLoaded())
				sISO = (iso.m_nData1 / iso.m_nData2).ToString();

			Misc.ExifReader.ExifField avsteps = exif.GetField(Misc.ExifReader.ExifPropertyTagId.ExifAperture);
			if (avsteps.IsLoaded())
				sFstop = ((float)avsteps.m_nData1 / (float)avsteps.m_nData2).ToString("0.0").Replace(',', '.');

			sFocal = exif.GetFocalAsString(true).Replace(',', '.');
			sShutter  = exif.GetShutterAsString();
		
			Misc.ExifReader.ExifField exif_date = exif.GetField(Misc.ExifReader.ExifPropertyTagId.ExifDTOrig);
			sDate = exif.GetDateAsString();

			// description
			Misc.ExifReader.ExifField userComment = exif.GetField(Misc.ExifReader.ExifPropertyTagId.ExifUserComment);
			// An EXIF user comment is preferred; when it is missing or empty the description comes
			// from GetFileDescription.
			if (userComment.IsLoaded() && userComment.m_sData.Length > 0)
				sDescr = userComment.m_sData;
			else 
				sDescr = Misc.CDescriptIon.GetFileDescription(fName);

			// Sub-items must be added in the column order: resolution, camera, description, ISO,
			// F, focal length, exposure, date.
			lvi.SubItems.Add(sRes);
			lvi.SubItems.Add(sCamera);
			lvi.SubItems.Add(sDescr);
			lvi.SubItems.Add(sISO);
			lvi.SubItems.Add(sFstop);
			lvi.SubItems.Add(sFocal);
			lvi.SubItems.Add(sShutter);
			lvi.SubItems.Add(sDate);
		}

		/// <summary>
		/// Per-file callback handed to m_fSearch; it runs on the worker thread, and any exception
		/// from a searcher leaves res at res_false, so that file is treated as no match.
		/// </summary>
		private void ProcessFile(string fName)
		{
			RunResult res = RunResult.res_false;
			try
			{
				if (m_cSearchType == SearchType.LogicSearch)
					res = this.m_LogicSearch.ProcessFile(fName);
				else
				if (m_cSearchType == SearchType.TextSearch)
					res = this.m_TextSearch.ProcessFile(fName);
			}
			catch
			{
				;
			}

			if (res == RunResult.res_true)
			{
				// The results list belongs to the UI thread, so the row is added through Invoke.
				this.Invoke(new AddFileToListDelegate(AddFileToList), new object[] {fName});
			}
		}

		private void ShowProgressBar(bool bShow)
		{
			if (bShow)
			{
				this.progressBar1.Visible = true;
				pictureBoxStop.Visible = true;
				labelStatus.Text = "Working:";
			}
			else
			{
				this.progressBar1.Visible = false;
				pictureBoxStop.Visible = false;
				labelStatus.Text = "Ready";
			}
		}

		private delegate void EndThreadUpdateDelegate ();

		/// <summary>
		/// Called through Invoke at the end of the worker; clearing m_bProcessing here lets the
		/// next search start.
		/// </summary>
		private void EndThreadUpdate()
		{
			progressBar1.Position = 0;
			ShowProgressBar(false);
			m_fSearch.m_bProcessing = false;
		}

		private void buttonLogSearch_Click(object sender, System.EventArgs e)
		{
			// A search is already running, so the click is ignored without a message.
			if (m_fSearch.m_bProcessing)
				return;

			if (m_SFoldersList.Count == 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Nothing to search, the folders list is empty", "Warning");
				return;
			}
			if (textLogExpr.Text.Trim().Length == 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Expression is not loaded", "Warning");
				textLogExpr.Focus();
				return;
			}
			// The expression is loaded before StartSearch because the worker uses m_LogicSearch as
			// it stands when it runs.
			m_LogicSearch.LoadExpression(textLogExpr.Text, checkUseCase.Checked);
			StartSearch(SearchType.LogicSearch);
		}

		private void buttonTextSearch_Click(object sender, System.EventArgs e)
		{
			if (m_fSearch.m_bProcessing)
				return;

			if (m_SFoldersList.Count == 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Nothing to search, the folders list is empty", "Warning");
				return;
			}
			// One of the two fields is enough; a search with both empty is refused.
			if (textBoxCamera.Text.Trim().Length == 0 && 
				textBoxDescription.Text.Trim().Length == 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Expression is not loaded", "Warning");
				textBoxCamera.Focus();
				return;
			}
			m_TextSearch.m_sCamera = textBoxCamera.Text;
			m_TextSearch.m_sDescription = textBoxDescription.Text;
			// Text search always does plain matching here, never regular expressions.
			m_TextSearch.m_bUseRegexp = false;
			m_TextSearch.m_bUseCase = checkUseCaseText.Checked;
			StartSearch(SearchType.TextSearch);
		}

		private delegate void ProcessFolderThreadDelegate (System.Collections.Specialized.StringCollection sFolder, bool bRecurse);

		private void StartSearch(SearchType s_type)
		{
			this.m_cSearchType = s_type;

			// The old preview is released before the results it belongs to are cleared.
			HidePreviewImage();

			this.listViewResults.Items.Clear();
			ShowProgressBar(true);
			// Set here, on the UI thread, so a click that comes before the worker starts is
			// already refused by the search handlers.
			m_fSearch.m_bProcessing = true;

			// The worker gets a snapshot of the folder list, so edits on the setup tab during a
			// search don't change what it walks.
			System.Collections.Specialized.StringCollection scFolders = new System.Collections.Specialized.StringCollection();
			for (int n = 0; n < m_SFoldersList.Count; n++)
			{
				scFolders.Add(m_SFoldersList[n]);
			}

			ProcessFolderThreadDelegate thr = new ProcessFolderThreadDelegate(this.processFolderThread);
			// BeginInvoke runs processFolderThread on a thread-pool thread and returns at once,
			// leaving the UI responsive.
			thr.BeginInvoke(scFolders, true, null, null);
		}

		private void processFolderThread(System.Collections.Specialized.StringCollection sFolders, bool bRecurse)
		{
			// The callbacks are wired on every run before any folder is walked.
			m_fSearch.m_cParentForm = this;
			m_fSearch.m_fShowProgress = new Misc.FileSearchImpl.ShowProgressDelegate(ShowProgressPos);
			m_fSearch.m_fShowText = new Misc.FileSearchImpl.ShowProgressTextDelegate(ShowProgressText);
			m_fSearch.m_fProcessFunc = new Misc.FileSearchImpl.ProcessFileDelegate(ProcessFile);
			// Controls are touched on the UI thread only, through Invoke.
			this.Invoke((MethodInvoker)delegate { ShowProgressBar(true); });
			string[] files_ext = { "*.jpg", "*.tif", "*.gif" };
			for (int n = 0; n < sFolders.Count; n++)
			{
				// Stop is checked between folders; a stop click takes effect no later than the end
				// of the current folder.
				if (!m_fSearch.m_bProcessing)
					break;
				try
				{
					m_fSearch.processFolderImpl(sFolders[n], files_ext, bRecurse);
				}
				catch (Exception ex)
				{
					// A folder that can't be read is told of, and the other folders are still searched.
					this.Invoke((MethodInvoker)delegate { Misc.MsgBox.ShowMessageBox(this, ex.Message, "Error"); });
				}
			}
			// Runs after every folder, or after a stop, to reset the progress display on the UI
			// thread.
			this.Invoke(new EndThreadUpdateDelegate(EndThreadUpdate));
		}

		private void pictureBoxStop_Click(object sender, System.EventArgs e)
		{
			// Only clears the shared flag; the worker sees it and winds down on its own.
			m_fSearch.m_bProcessing = false;
		}

		private void ShowPreviewImage(string sPath)
		{
			// clear picture
			if (is_loaded)
				pictureViewerBox.Image.Dispose();

			try
			{
				pictureViewerBox.Image = Image.FromFile(sPath, false);
				is_loaded = true;
				// The preview is fitted to the panel by aspect ratio; for a 3000x2000 image in a
				// 200x150 client area, 1.5 > 1.33, so the width becomes 200, the height
				// 200*2000/3000 = 133 and the top (150-133)/2 = 8.
				if ((float)pictureViewerBox.Image.Width / (float)pictureViewerBox.Image.Height >
					(float)panelBack.ClientRectangle.Width / (float)panelBack.ClientRectangle.Height)
				{
					pictureViewerBox.Left = 0;
					pictureViewerBox.Width = panelBack.ClientRectangle.Width;
					pictureViewerBox.Height = pictureViewerBox.Width * pictureViewerBox.Image.Height / pictureViewerBox.Image.Width;
					pictureViewerBox.Top = (panelBack.ClientRectangle.Height - pictureViewerBox.Height) / 2;
				}
				else
				{
					// Taller images fill the height and are centred across the width instead.
					pictureViewerBox.Top = 0;
					pictureViewerBox.Height = panelBack.ClientRectangle.Height;
					pictureViewerBox.Width = pictureViewerBox.Height * pictureViewerBox.Image.Width / pictureViewerBox.Image.Height;
					pictureViewerBox.Left = (panelBack.ClientRectangle.Width - pictureViewerBox.Width) / 2;
				}
			}
			catch 
			{
				// An unreadable file leaves an empty preview; the buttons are only enabled below
				// when loading worked.
				is_loaded = false;
				pictureViewerBox.Image = null;
			}
			if (is_loaded)
			{
				buttonOpen.Enabled = true;
				buttonCopyImg.Enabled = true;
				buttonDel.Enabled = true;
			}
		}

		private void HidePreviewImage()
		{
			if (is_loaded)
				pictureViewerBox.Image.Dispose();
			is_loaded = false;
			pictureViewerBox.Image = null;
			buttonOpen.Enabled = false;
			buttonCopyImg.Enabled = false;
			buttonDel.Enabled = false;
		}

		private void listViewResults_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (listViewResults.SelectedItems.Count > 0)
			{
				// Only the first selected row is previewed; the list allows several rows to be
				// selected.
				ShowPreviewImage(listViewResults.SelectedItems[0].Text);
			}
		}

		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			if (listViewResults.SelectedItems.Count <= 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Image is not selected", "Warning");
				return;
			}
			Cursor = Cursors.WaitCursor;
			Misc.Utils.ShellOpen(listViewResults.SelectedItems[0].Text);
			Cursor = Cursors.Default;
		}

		private void buttonCopyImg_Click(object sender, System.EventArgs e)
		{
			if (listViewResults.SelectedItems.Count <= 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Image is not selected", "Warning");
				return;
			}
			// Passing true keeps the path on the clipboard after the program exits.
			Clipboard.SetDataObject(listViewResults.SelectedItems[0].Text, true);
			Misc.MsgBox.ShowMessageBox(this, "Path to image was placed in clipboard", "Information");
		}

		private void buttonDel_Click(object sender, System.EventArgs e)
		{
			if (listViewResults.SelectedItems.Count <= 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Image is not selected", "Warning");
				return;
			}
			string sFile = listViewResults.SelectedItems[0].Text;
			if (Misc.MsgBoxYN.ShowMessageBox(this, "Really delete this file?", "Warning"))
			{
				try
				{
					// The row is grayed and kept, not removed, so its index stays valid for the
					// reselection below.
					int n = this.listViewResults.Items.IndexOf(listViewResults.SelectedItems[0]);
					listViewResults.Items[n].ForeColor = Color.Gray;
					this.listViewResults.SelectedItems.Clear();
					// The preview is released before File.Delete, because the loaded image keeps
					// the file open.
					if (is_loaded)
					{
						this.pictureViewerBox.Image.Dispose();
						this.pictureViewerBox.Image = null;
						this.pictureViewerBox.Invalidate();
						is_loaded = false;
					}
					File.Delete(sFile);
					Misc.MsgBox.ShowMessageBox(this, "File was deleted", "Information");
					// The row before the deleted one is selected next; for the first row n stays 0
					// and the same grayed row is selected again.
					if (n > 0)
						n--;
					if (listViewResults.Items.Count > 0)
					{
						// Selecting a row raises SelectedIndexChanged, which loads that row's
						// preview.
						listViewResults.Items[n].Selected = true;
						listViewResults.Items[n].Focused = true;
						listViewResults.Focus();
						listViewResults.Invalidate();
					}
				}
				catch
				{
					Misc.MsgBox.ShowMessageBox(this, "Cannot delete file", "Information");
				}
			}
		}

		private void buttonEditFld_Click(object sender, System.EventArgs e)
		{
			foldersListEditItem();
		}

		private void listViewFoldersSetup_DoubleClick(object sender, System.EventArgs e)
		{
			foldersListEditItem();
		}

		private void foldersListEditItem()
		{
			if (listViewFoldersSetup.SelectedItems.Count <= 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Folder is not selected", "Warning");
				return;
			}
			Shared.FolderBrowse dlg = new Shared.FolderBrowse(listViewFoldersSetup.SelectedItems[0].Text);
			dlg.ShowDialog(this);
			if (dlg.bOk)
			{
				listViewFoldersSetup.SelectedItems[0].Text = dlg.sFolder;
				// The saved list is rebuilt from the list view rows in their order, so it matches
				// the rows after the edit.
				m_SFoldersList.Clear();
				for (int n = 0; n < listViewFoldersSetup.Items.Count; n++)
					m_SFoldersList.AddFolder(listViewFoldersSetup.Items[n].Text);
				m_SFoldersList.SaveList();
			}
		}

		private void foldersListAddItem()
		{
			Shared.FolderBrowse dlg = new Shared.FolderBrowse("");
			dlg.ShowDialog(this);
			if (dlg.bOk)
			{
				// When AddFolder returns false, no row is added and nothing is saved.
				bool bAdded = m_SFoldersList.AddFolder(dlg.sFolder);
				if (bAdded)
				{
					listViewFoldersSetup.Items.Add(dlg.sFolder);
					m_SFoldersList.SaveList();
				}
			}
		}

		private void buttonAddFld_Click(object sender, System.EventArgs e)
		{
			foldersListAddItem();
		}

		private void buttonDelFld_Click(object sender, System.EventArgs e)
		{
			if (listViewFoldersSetup.SelectedItems.Count <= 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Folder is not selected", "Warning");
				return;
			}
			if (Misc.MsgBoxYN.ShowMessageBox(this, "Really delete this folder from the list?", "Warning"))
			{
				// After the row is removed, the saved list is rebuilt from the remaining rows and
				// saved.
				listViewFoldersSetup.Items.Remove(listViewFoldersSetup.SelectedItems[0]);
				m_SFoldersList.Clear();
				for (int n = 0; n < listViewFoldersSetup.Items.Count; n++)
					m_SFoldersList.AddFolder(listViewFoldersSetup.Items[n].Text);
				m_SFoldersList.SaveList();
			}
		}

		private void buttonWeb_Click(object sender, System.EventArgs e)
		{
			// Opens the .url shortcut kept in the program folder with its default handler.
			Misc.Utils.ShellOpen(Misc.Utils.GetPrgPathName("\\About.url"));
		}

		private void buttonMail_Click(object sender, System.EventArgs e)
		{
			Misc.Utils.ShellOpen(Misc.Utils.GetPrgPathName("\\Mail.url"));
		}

		private void buttonOrder_Click(object sender, System.EventArgs e)
		{
			Misc.Utils.ShellOpen(Misc.Utils.GetPrgPathName("\\Buy.url"));
		}

		/// <summary>
		/// Selects which searcher ProcessFile uses for each file of the current run.
		/// </summary>
		private enum SearchType
		{
			LogicSearch = 0,
			TextSearch = 1
		}

	}
}
