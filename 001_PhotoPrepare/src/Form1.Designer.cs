using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using ImageConvert;
using Microsoft.Win32;
using Stimulsoft.Controls;
using System.IO;


namespace PhotoPrepare
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer-generated layout; tab pages share one 200x495 area, so only the selected tab's
		/// controls show.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.stiToolBar1 = new Stimulsoft.Controls.StiToolBar();
			this.stiToolButtonAbout = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButton1 = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonOptions = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButton6 = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonGenerate = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonSelFormat = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButton2 = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonOpenFolder = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonOpen = new Stimulsoft.Controls.StiToolButton();
			this.stiTabControl1 = new Stimulsoft.Controls.StiTabControl();
			this.stiTabPage1 = new Stimulsoft.Controls.StiTabPage();
			this.stiToolButtonRotate = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonCD = new Stimulsoft.Controls.StiToolButton();
			this.stiCheckBoxFixFrame = new Stimulsoft.Controls.StiCheckBox();
			this.label26 = new System.Windows.Forms.Label();
			this.stiGroupLine8 = new Stimulsoft.Controls.StiGroupLine();
			this.stiGroupLine7 = new Stimulsoft.Controls.StiGroupLine();
			this.checkBoxAutoPlace = new System.Windows.Forms.CheckBox();
			this.stiButtonProcessAll = new Stimulsoft.Controls.StiButton();
			this.stiButtonProcess = new Stimulsoft.Controls.StiButton();
			this.stiGroupLine3 = new Stimulsoft.Controls.StiGroupLine();
			this.stiButtonSelFormat = new Stimulsoft.Controls.StiButton();
			this.stiToolButtonRemImg = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonAddImg = new Stimulsoft.Controls.StiToolButton();
			this.stiGroupLine2 = new Stimulsoft.Controls.StiGroupLine();
			this.stiGroupLine1 = new Stimulsoft.Controls.StiGroupLine();
			this.textBoxImgSize = new System.Windows.Forms.TextBox();
			this.checkBoxDestAsSource = new System.Windows.Forms.CheckBox();
			this.stiButtonEditDest = new Stimulsoft.Controls.StiButtonEdit();
			this.listViewFiles = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.stiTabPage2 = new Stimulsoft.Controls.StiTabPage();
			this.stiGroupBox2 = new Stimulsoft.Controls.StiGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listViewExif = new System.Windows.Forms.ListView();
			this.columnHeaderExifField = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderExifData = new System.Windows.Forms.ColumnHeader();
			this.stiGroupBoxText = new Stimulsoft.Controls.StiGroupBox();
			this.stiToolButtonTextBR = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonTextBC = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonTextBL = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonTextTR = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonTextTC = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonTextLT = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonMgYDecr = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonMgYIncr = new Stimulsoft.Controls.StiToolButton();
			this.labelTxtMarginSizeModeY = new System.Windows.Forms.Label();
			this.stiToolButtonMgXDecr = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonMgXIncr = new Stimulsoft.Controls.StiToolButton();
			this.labelTxtMarginSizeModeX = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.stiTextBoxMgY = new Stimulsoft.Controls.StiTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.stiTextBoxMgX = new Stimulsoft.Controls.StiTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.stiCheckBoxUnderline = new Stimulsoft.Controls.StiCheckBox();
			this.stiCheckBoxStriked = new Stimulsoft.Controls.StiCheckBox();
			this.stiCheckBoxFItalic = new Stimulsoft.Controls.StiCheckBox();
			this.stiCheckBoxFBold = new Stimulsoft.Controls.StiCheckBox();
			this.stiToolButtonSizeDecr = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonSizeIncr = new Stimulsoft.Controls.StiToolButton();
			this.stiGroupLine4 = new Stimulsoft.Controls.StiGroupLine();
			this.stiTextSize = new Stimulsoft.Controls.StiTextBox();
			this.labelTxtSizeMode = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.stiFontText = new Stimulsoft.Controls.StiFontBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPhotoTxt = new System.Windows.Forms.TextBox();
			this.stiColorBoxText = new Stimulsoft.Controls.StiColorBox();
			this.stiToolButtonBlockDel = new Stimulsoft.Controls.StiToolButton();
			this.stiToolTxtNextBlock = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonBlockAdd = new Stimulsoft.Controls.StiToolButton();
			this.stiToolTxtPrevBlock = new Stimulsoft.Controls.StiToolButton();
			this.stiTabPage3 = new Stimulsoft.Controls.StiTabPage();
			this.labelLogoSizeMode = new System.Windows.Forms.Label();
			this.stiRadioLogoPosBL = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioLogoPosTL = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioLogoPosBR = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioLogoPosBC = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioLogoPosTR = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioLogoPosTC = new Stimulsoft.Controls.StiRadioButton();
			this.label18 = new System.Windows.Forms.Label();
			this.stiColorLogo = new Stimulsoft.Controls.StiColorBox();
			this.stiToolButtonLogoMgYDecr = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonLogoMgYIncr = new Stimulsoft.Controls.StiToolButton();
			this.labelLogoMarginSizeModeY = new System.Windows.Forms.Label();
			this.stiToolButtonLogoMgXDecr = new Stimulsoft.Controls.StiToolButton();
			this.stiToolButtonLogoMgXIncr = new Stimulsoft.Controls.StiToolButton();
			this.labelLogoMarginSizeModeX = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.stiTextBoxLogoMgY = new Stimulsoft.Controls.StiTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.stiTextBoxLogoMgX = new Stimulsoft.Controls.StiTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.stiGroupBox1 = new Stimulsoft.Controls.StiGroupBox();
			this.label6 = new System.Windows.Forms.Label();
			this.stiButtonHideLogo = new Stimulsoft.Controls.StiButton();
			this.stiToolLogoOutSizeDecr = new Stimulsoft.Controls.StiToolButton();
			this.stiToolLogoOutSizeIncr = new Stimulsoft.Controls.StiToolButton();
			this.stiTextLogoOutSize = new Stimulsoft.Controls.StiTextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.trackBarLogoTransparency = new System.Windows.Forms.TrackBar();
			this.label20 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.panelPct = new System.Windows.Forms.Panel();
			this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
			this.label12 = new System.Windows.Forms.Label();
			this.stiButtonOpenLogo = new Stimulsoft.Controls.StiButton();
			this.labelLogo = new System.Windows.Forms.Label();
			this.stiLogoFName = new Stimulsoft.Controls.StiTextBox();
			this.stiTabPage4 = new Stimulsoft.Controls.StiTabPage();
			this.stiGroupBoxAdjustment = new Stimulsoft.Controls.StiGroupBox();
			this.stiTextBoxContrast = new Stimulsoft.Controls.StiTextBox();
			this.stiTextBoxBrightness = new Stimulsoft.Controls.StiTextBox();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.label23 = new System.Windows.Forms.Label();
			this.stiCheckBoxGrayscale = new Stimulsoft.Controls.StiCheckBox();
			this.stiGroupLine6 = new Stimulsoft.Controls.StiGroupLine();
			this.stiTextBox1 = new Stimulsoft.Controls.StiTextBox();
			this.stiTextBoxRotation = new Stimulsoft.Controls.StiTextBox();
			this.stiCheckBoxAdjustFlipV = new Stimulsoft.Controls.StiCheckBox();
			this.trackBarRotation = new System.Windows.Forms.TrackBar();
			this.stiCheckBoxAdjustFlipH = new Stimulsoft.Controls.StiCheckBox();
			this.labelRotateAngle = new System.Windows.Forms.Label();
			this.stiGroupLine5 = new Stimulsoft.Controls.StiGroupLine();
			this.label24 = new System.Windows.Forms.Label();
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.stiButtonAdjustReset = new Stimulsoft.Controls.StiButton();
			this.stiTabPage5 = new Stimulsoft.Controls.StiTabPage();
			this.stiGroupBox3 = new Stimulsoft.Controls.StiGroupBox();
			this.stiButtonFrBottom = new Stimulsoft.Controls.StiButton();
			this.stiButtonFrRight = new Stimulsoft.Controls.StiButton();
			this.stiButtonFrTop = new Stimulsoft.Controls.StiButton();
			this.stiButtonFrLeft = new Stimulsoft.Controls.StiButton();
			this.stiGroupLine10 = new Stimulsoft.Controls.StiGroupLine();
			this.stiGroupLine9 = new Stimulsoft.Controls.StiGroupLine();
			this.stiButtonFrAlignVer = new Stimulsoft.Controls.StiButton();
			this.stiButtonFrAlignHor = new Stimulsoft.Controls.StiButton();
			this.stiColorBoxImgBack = new Stimulsoft.Controls.StiColorBox();
			this.label10 = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelImage = new System.Windows.Forms.Panel();
			this.pictureData = new PictureOut();
			this.openImgDialog = new System.Windows.Forms.OpenFileDialog();
			this.openLogoFile = new System.Windows.Forms.OpenFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.stiToolBar1.SuspendLayout();
			this.stiTabControl1.SuspendLayout();
			this.stiTabPage1.SuspendLayout();
			this.stiTabPage2.SuspendLayout();
			this.stiGroupBox2.SuspendLayout();
			this.stiGroupBoxText.SuspendLayout();
			this.stiTabPage3.SuspendLayout();
			this.stiGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLogoTransparency)).BeginInit();
			this.panelPct.SuspendLayout();
			this.stiTabPage4.SuspendLayout();
			this.stiGroupBoxAdjustment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			this.stiGroupLine6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarRotation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
			this.stiTabPage5.SuspendLayout();
			this.stiGroupBox3.SuspendLayout();
			this.panelImage.SuspendLayout();
			this.SuspendLayout();
			// 
			// stiToolBar1
			// 
			this.stiToolBar1.Controls.Add(this.stiToolButtonAbout);
			this.stiToolBar1.Controls.Add(this.stiToolButton1);
			this.stiToolBar1.Controls.Add(this.stiToolButtonOptions);
			this.stiToolBar1.Controls.Add(this.stiToolButton6);
			this.stiToolBar1.Controls.Add(this.stiToolButtonGenerate);
			this.stiToolBar1.Controls.Add(this.stiToolButtonSelFormat);
			this.stiToolBar1.Controls.Add(this.stiToolButton2);
			this.stiToolBar1.Controls.Add(this.stiToolButtonOpenFolder);
			this.stiToolBar1.Controls.Add(this.stiToolButtonOpen);
			this.stiToolBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.stiToolBar1.DockPadding.Bottom = 3;
			this.stiToolBar1.DockPadding.Left = 12;
			this.stiToolBar1.DockPadding.Right = 3;
			this.stiToolBar1.DockPadding.Top = 3;
			this.stiToolBar1.Location = new System.Drawing.Point(0, 0);
			this.stiToolBar1.Name = "stiToolBar1";
			this.stiToolBar1.Size = new System.Drawing.Size(688, 24);
			this.stiToolBar1.TabIndex = 5;
			// 
			// stiToolButtonAbout
			// 
			this.stiToolButtonAbout.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonAbout.Draw3DButton = false;
			this.stiToolButtonAbout.DropDownMenu = null;
			this.stiToolButtonAbout.HotDragDrop = false;
			this.stiToolButtonAbout.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonAbout.Image")));
			this.stiToolButtonAbout.Location = new System.Drawing.Point(146, 3);
			this.stiToolButtonAbout.Name = "stiToolButtonAbout";
			this.stiToolButtonAbout.Size = new System.Drawing.Size(22, 18);
			this.stiToolButtonAbout.TabIndex = 5;
			this.toolTip.SetToolTip(this.stiToolButtonAbout, "About");
			this.stiToolButtonAbout.Click += new System.EventHandler(this.stiToolButtonAbout_Click);
			// 
			// stiToolButton1
			// 
			this.stiToolButton1.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButton1.Draw3DButton = false;
			this.stiToolButton1.DropDownMenu = null;
			this.stiToolButton1.HotDragDrop = false;
			this.stiToolButton1.Location = new System.Drawing.Point(138, 3);
			this.stiToolButton1.Name = "stiToolButton1";
			this.stiToolButton1.Size = new System.Drawing.Size(8, 18);
			this.stiToolButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.stiToolButton1.TabIndex = 4;

			// 
			// stiToolButtonOptions
			// 
			this.stiToolButtonOptions.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonOptions.Draw3DButton = false;
			this.stiToolButtonOptions.DropDownMenu = null;
			this.stiToolButtonOptions.HotDragDrop = false;
			this.stiToolButtonOptions.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonOptions.Image")));
			this.stiToolButtonOptions.Location = new System.Drawing.Point(116, 3);
			this.stiToolButtonOptions.Name = "stiToolButtonOptions";
			this.stiToolButtonOptions.Size = new System.Drawing.Size(22, 18);
			this.stiToolButtonOptions.TabIndex = 3;
			this.toolTip.SetToolTip(this.stiToolButtonOptions, "Program settings");
			this.stiToolButtonOptions.Click += new System.EventHandler(this.stiToolButtonOptions_Click);
			// 
			// stiToolButton6
			// 
			this.stiToolButton6.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButton6.Draw3DButton = false;
			this.stiToolButton6.DropDownMenu = null;
			this.stiToolButton6.HotDragDrop = false;
			this.stiToolButton6.Location = new System.Drawing.Point(108, 3);
			this.stiToolButton6.Name = "stiToolButton6";
			this.stiToolButton6.Size = new System.Drawing.Size(8, 18);
			this.stiToolButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.stiToolButton6.TabIndex = 2;
			// 
			// stiToolButtonGenerate
			// 
			this.stiToolButtonGenerate.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonGenerate.Draw3DButton = false;
			this.stiToolButtonGenerate.DropDownMenu = null;
			this.stiToolButtonGenerate.HotDragDrop = false;
			this.stiToolButtonGenerate.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonGenerate.Image")));
			this.stiToolButtonGenerate.Location = new System.Drawing.Point(86, 3);
			this.stiToolButtonGenerate.Name = "stiToolButtonGenerate";
			this.stiToolButtonGenerate.Size = new System.Drawing.Size(22, 18);
			this.stiToolButtonGenerate.TabIndex = 8;
			this.toolTip.SetToolTip(this.stiToolButtonGenerate, "Process selected image");
			this.stiToolButtonGenerate.Click += new System.EventHandler(this.stiToolButtonGenerate_Click);
			// 
			// stiToolButtonSelFormat
			// 
			this.stiToolButtonSelFormat.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonSelFormat.Draw3DButton = false;
			this.stiToolButtonSelFormat.DropDownMenu = null;
			this.stiToolButtonSelFormat.HotDragDrop = false;
			this.stiToolButtonSelFormat.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonSelFormat.Image")));
			this.stiToolButtonSelFormat.Location = new System.Drawing.Point(64, 3);
			this.stiToolButtonSelFormat.Name = "stiToolButtonSelFormat";
			this.stiToolButtonSelFormat.Size = new System.Drawing.Size(22, 18);
			this.stiToolButtonSelFormat.TabIndex = 1;
			this.toolTip.SetToolTip(this.stiToolButtonSelFormat, "Select output image format");
			this.stiToolButtonSelFormat.Click += new System.EventHandler(this.stiToolButtonSelFormat_Click);
			// 
			// stiToolButton2
			// 
			this.stiToolButton2.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButton2.Draw3DButton = false;
			this.stiToolButton2.DropDownMenu = null;
			this.stiToolButton2.HotDragDrop = false;
			this.stiToolButton2.Location = new System.Drawing.Point(56, 3);
			this.stiToolButton2.Name = "stiToolButton2";
			this.stiToolButton2.Size = new System.Drawing.Size(8, 18);
			this.stiToolButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.stiToolButton2.TabIndex = 7;
			// 
			// stiToolButtonOpenFolder
			// 
			this.stiToolButtonOpenFolder.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonOpenFolder.Draw3DButton = false;
			this.stiToolButtonOpenFolder.DropDownMenu = null;
			this.stiToolButtonOpenFolder.HotDragDrop = false;
			this.stiToolButtonOpenFolder.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonOpenFolder.Image")));
			this.stiToolButtonOpenFolder.Location = new System.Drawing.Point(34, 3);
			this.stiToolButtonOpenFolder.Name = "stiToolButtonOpenFolder";
			this.stiToolButtonOpenFolder.Size = new System.Drawing.Size(22, 18);
			this.stiToolButtonOpenFolder.TabIndex = 6;
			this.toolTip.SetToolTip(this.stiToolButtonOpenFolder, "Open all images from the folder");
			this.stiToolButtonOpenFolder.Click += new System.EventHandler(this.stiToolButtonOpenFolder_Click);
			// 
			// stiToolButtonOpen
			// 
			this.stiToolButtonOpen.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiToolButtonOpen.Draw3DButton = false;
			this.stiToolButtonOpen.DropDownMenu = null;
			this.stiToolButtonOpen.HotDragDrop = false;
			this.stiToolButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonOpen.Image")));
			this.stiToolButtonOpen.Location = new System.Drawing.Point(12, 3);
			this.stiToolButtonOpen.Name = "stiToolButtonOpen";
			this.stiToolButtonOpen.Size = new System.Drawing.Size(22, 18);
			this.stiToolButtonOpen.TabIndex = 0;
			this.toolTip.SetToolTip(this.stiToolButtonOpen, "Open image file");
			this.stiToolButtonOpen.Click += new System.EventHandler(this.stiToolButtonOpen_Click);
			// 
			// stiTabControl1
			// 
			this.stiTabControl1.AutoScroll = true;
			this.stiTabControl1.Controls.Add(this.stiTabPage1);
			this.stiTabControl1.Controls.Add(this.stiTabPage2);
			this.stiTabControl1.Controls.Add(this.stiTabPage3);
			this.stiTabControl1.Controls.Add(this.stiTabPage4);
			this.stiTabControl1.Controls.Add(this.stiTabPage5);
			this.stiTabControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.stiTabControl1.Location = new System.Drawing.Point(0, 24);
			this.stiTabControl1.Name = "stiTabControl1";
			this.stiTabControl1.PositionAtBottom = true;
			this.stiTabControl1.Size = new System.Drawing.Size(200, 517);
			this.stiTabControl1.TabIndex = 6;
			// 
			// stiTabPage1
			// 
			this.stiTabPage1.Controls.Add(this.stiToolButtonRotate);
			this.stiTabPage1.Controls.Add(this.stiToolButtonCD);
			this.stiTabPage1.Controls.Add(this.stiCheckBoxFixFrame);
			this.stiTabPage1.Controls.Add(this.label26);
			this.stiTabPage1.Controls.Add(this.stiGroupLine8);
			this.stiTabPage1.Controls.Add(this.stiGroupLine7);
			this.stiTabPage1.Controls.Add(this.checkBoxAutoPlace);
			this.stiTabPage1.Controls.Add(this.stiButtonProcessAll);
			this.stiTabPage1.Controls.Add(this.stiButtonProcess);
			this.stiTabPage1.Controls.Add(this.stiGroupLine3);
			this.stiTabPage1.Controls.Add(this.stiButtonSelFormat);
			this.stiTabPage1.Controls.Add(this.stiToolButtonRemImg);
			this.stiTabPage1.Controls.Add(this.stiToolButtonAddImg);
			this.stiTabPage1.Controls.Add(this.stiGroupLine2);
			this.stiTabPage1.Controls.Add(this.stiGroupLine1);
			this.stiTabPage1.Controls.Add(this.textBoxImgSize);
			this.stiTabPage1.Controls.Add(this.checkBoxDestAsSource);
			this.stiTabPage1.Controls.Add(this.stiButtonEditDest);
			this.stiTabPage1.Controls.Add(this.listViewFiles);
			this.stiTabPage1.Controls.Add(this.label1);
			this.stiTabPage1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stiTabPage1.Location = new System.Drawing.Point(0, 0);
			this.stiTabPage1.Name = "stiTabPage1";
			this.stiTabPage1.Size = new System.Drawing.Size(200, 495);
			this.stiTabPage1.TabIndex = 0;
			this.stiTabPage1.Text = "Files list";
			this.stiTabPage1.TitleContextMenu = null;
			this.stiTabPage1.Visible = false;
			// 
			// stiToolButtonRotate
			// 
			this.stiToolButtonRotate.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.stiToolButtonRotate.Draw3DButton = false;
			this.stiToolButtonRotate.DropDownMenu = null;
			this.stiToolButtonRotate.HotDragDrop = false;
			this.stiToolButtonRotate.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonRotate.Image")));
			this.stiToolButtonRotate.Location = new System.Drawing.Point(96, 304);
			this.stiToolButtonRotate.Name = "stiToolButtonRotate";
			this.stiToolButtonRotate.Size = new System.Drawing.Size(22, 20);
			this.stiToolButtonRotate.TabIndex = 28;
			this.toolTip.SetToolTip(this.stiToolButtonRotate, "Set horizontal/vertical frame placement");
			this.stiToolButtonRotate.Click += new System.EventHandler(this.stiToolButtonRotate_Click);
			// 
			// stiToolButtonCD
			// 
			this.stiToolButtonCD.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.stiToolButtonCD.Draw3DButton = false;
			this.stiToolButtonCD.DropDownMenu = null;
			this.stiToolButtonCD.HotDragDrop = false;
			this.stiToolButtonCD.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonCD.Image")));
			this.stiToolButtonCD.Location = new System.Drawing.Point(168, 232);
			this.stiToolButtonCD.Name = "stiToolButtonCD";
			this.stiToolButtonCD.Size = new System.Drawing.Size(24, 24);
			this.stiToolButtonCD.TabIndex = 27;
			this.toolTip.SetToolTip(this.stiToolButtonCD, "Burn images on CD (available only in XP and higher)");
			this.stiToolButtonCD.Click += new System.EventHandler(this.stiToolButtonCD_Click);
			// 
			// stiCheckBoxFixFrame
			// 
			this.stiCheckBoxFixFrame.Checked = true;
			this.stiCheckBoxFixFrame.CheckState = System.Windows.Forms.CheckState.Checked;
			this.stiCheckBoxFixFrame.Image = null;
			this.stiCheckBoxFixFrame.Location = new System.Drawing.Point(120, 168);
			this.stiCheckBoxFixFrame.Name = "stiCheckBoxFixFrame";
			this.stiCheckBoxFixFrame.Size = new System.Drawing.Size(72, 16);
			this.stiCheckBoxFixFrame.TabIndex = 26;
			this.stiCheckBoxFixFrame.Text = "Fix frame";
			this.toolTip.SetToolTip(this.stiCheckBoxFixFrame, "Do not change frame position, if images have the same size");
			// 
			// label26
			// 
			this.label26.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label26.Location = new System.Drawing.Point(8, 352);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(184, 48);
			this.label26.TabIndex = 25;
			this.label26.Text = "You can set different settings, such as adding text, logo, image adjustment, etc." +
				" Open other tabs for more details.";
			// 
			// stiGroupLine8
			// 
			this.stiGroupLine8.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine8.Location = new System.Drawing.Point(8, 336);
			this.stiGroupLine8.Name = "stiGroupLine8";
			this.stiGroupLine8.Size = new System.Drawing.Size(184, 16);
			this.stiGroupLine8.TabIndex = 24;
			this.stiGroupLine8.Text = "Step-4: Set additional settings";
			// 
			// stiGroupLine7
			// 
			this.stiGroupLine7.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine7.Location = new System.Drawing.Point(8, 8);
			this.stiGroupLine7.Name = "stiGroupLine7";
			this.stiGroupLine7.Size = new System.Drawing.Size(184, 16);
			this.stiGroupLine7.TabIndex = 21;
			this.stiGroupLine7.Text = "Step-1: Select source files";
			// 
			// checkBoxAutoPlace
			// 
			this.checkBoxAutoPlace.Enabled = false;
			this.checkBoxAutoPlace.Location = new System.Drawing.Point(8, 264);
			this.checkBoxAutoPlace.Name = "checkBoxAutoPlace";
			this.checkBoxAutoPlace.Size = new System.Drawing.Size(184, 16);
			this.checkBoxAutoPlace.TabIndex = 20;
			this.checkBoxAutoPlace.Text = "Place output files in subfolders";
			// 
			// stiButtonProcessAll
			// 
			this.stiButtonProcessAll.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonProcessAll.Location = new System.Drawing.Point(8, 456);
			this.stiButtonProcessAll.Name = "stiButtonProcessAll";
			this.stiButtonProcessAll.Size = new System.Drawing.Size(184, 24);
			this.stiButtonProcessAll.TabIndex = 19;
			this.stiButtonProcessAll.Text = "Process all files...";
			this.stiButtonProcessAll.Click += new System.EventHandler(this.stiButtonProcessAll_Click);
			// 
			// stiButtonProcess
			// 
			this.stiButtonProcess.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonProcess.Location = new System.Drawing.Point(8, 424);
			this.stiButtonProcess.Name = "stiButtonProcess";
			this.stiButtonProcess.Size = new System.Drawing.Size(184, 24);
			this.stiButtonProcess.TabIndex = 18;
			this.stiButtonProcess.Text = "Process selected file...";
			this.stiButtonProcess.Click += new System.EventHandler(this.stiButtonProcess_Click);
			// 
			// stiGroupLine3
			// 
			this.stiGroupLine3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine3.Location = new System.Drawing.Point(8, 408);
			this.stiGroupLine3.Name = "stiGroupLine3";
			this.stiGroupLine3.Size = new System.Drawing.Size(184, 16);
			this.stiGroupLine3.TabIndex = 17;
			this.stiGroupLine3.Text = "Step-5: Process file(s)";
			// 
			// stiButtonSelFormat
			// 
			this.stiButtonSelFormat.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonSelFormat.Location = new System.Drawing.Point(120, 304);
			this.stiButtonSelFormat.Name = "stiButtonSelFormat";
			this.stiButtonSelFormat.Size = new System.Drawing.Size(72, 20);
			this.stiButtonSelFormat.TabIndex = 16;
			this.stiButtonSelFormat.Text = "Change...";
			this.stiButtonSelFormat.Click += new System.EventHandler(this.stiButtonSelFormat_Click);
			// 
			// stiToolButtonRemImg
			// 
			this.stiToolButtonRemImg.Draw3DButton = false;
			this.stiToolButtonRemImg.DropDownMenu = null;
			this.stiToolButtonRemImg.HotDragDrop = false;
			this.stiToolButtonRemImg.Location = new System.Drawing.Point(40, 168);
			this.stiToolButtonRemImg.Name = "stiToolButtonRemImg";
			this.stiToolButtonRemImg.Size = new System.Drawing.Size(24, 16);
			this.stiToolButtonRemImg.TabIndex = 15;
			this.stiToolButtonRemImg.Text = "-";
			this.toolTip.SetToolTip(this.stiToolButtonRemImg, "Remove image from list");
			this.stiToolButtonRemImg.Click += new System.EventHandler(this.stiToolButtonRemImg_Click);
			// 
			// stiToolButtonAddImg
			// 
			this.stiToolButtonAddImg.Draw3DButton = false;
			this.stiToolButtonAddImg.DropDownMenu = null;
			this.stiToolButtonAddImg.HotDragDrop = false;
			this.stiToolButtonAddImg.Location = new System.Drawing.Point(8, 168);
			this.stiToolButtonAddImg.Name = "stiToolButtonAddImg";
			this.stiToolButtonAddImg.Size = new System.Drawing.Size(24, 16);
			this.stiToolButtonAddImg.TabIndex = 14;
			this.stiToolButtonAddImg.Text = "+";
			this.toolTip.SetToolTip(this.stiToolButtonAddImg, "Add image to list");
			this.stiToolButtonAddImg.Click += new System.EventHandler(this.stiToolButtonAddImg_Click);
			// 
			// stiGroupLine2
			// 
			this.stiGroupLine2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine2.Location = new System.Drawing.Point(8, 192);
			this.stiGroupLine2.Name = "stiGroupLine2";
			this.stiGroupLine2.Size = new System.Drawing.Size(184, 16);
			this.stiGroupLine2.TabIndex = 13;
			this.stiGroupLine2.Text = "Step-2: Set destination folder";
			// 
			// stiGroupLine1
			// 
			this.stiGroupLine1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine1.Location = new System.Drawing.Point(8, 288);
			this.stiGroupLine1.Name = "stiGroupLine1";
			this.stiGroupLine1.Size = new System.Drawing.Size(184, 16);
			this.stiGroupLine1.TabIndex = 12;
			this.stiGroupLine1.Text = "Step-3: Select output format";
			// 
			// textBoxImgSize
			// 
			this.textBoxImgSize.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textBoxImgSize.Location = new System.Drawing.Point(8, 304);
			this.textBoxImgSize.Name = "textBoxImgSize";
			this.textBoxImgSize.ReadOnly = true;
			this.textBoxImgSize.Size = new System.Drawing.Size(88, 20);
			this.textBoxImgSize.TabIndex = 9;
			this.textBoxImgSize.Text = "15.2x10.2 cm";
			// 
			// checkBoxDestAsSource
			// 
			this.checkBoxDestAsSource.Checked = true;
			this.checkBoxDestAsSource.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDestAsSource.Location = new System.Drawing.Point(8, 208);
			this.checkBoxDestAsSource.Name = "checkBoxDestAsSource";
			this.checkBoxDestAsSource.Size = new System.Drawing.Size(160, 16);
			this.checkBoxDestAsSource.TabIndex = 6;
			this.checkBoxDestAsSource.Text = "same as source file(s)";
			this.checkBoxDestAsSource.Click += new System.EventHandler(this.checkBoxDestAsSource_Click);
			// 
			// stiButtonEditDest
			// 
			this.stiButtonEditDest.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonEditDest.BackColor = System.Drawing.SystemColors.Window;
			this.stiButtonEditDest.ButtonIcon = null;
			this.stiButtonEditDest.ButtonWidth = 20;
			this.stiButtonEditDest.Enabled = false;
			this.stiButtonEditDest.Flat = false;
			this.stiButtonEditDest.Location = new System.Drawing.Point(8, 232);
			this.stiButtonEditDest.Name = "stiButtonEditDest";
			this.stiButtonEditDest.Size = new System.Drawing.Size(160, 24);
			this.stiButtonEditDest.TabIndex = 5;
			this.stiButtonEditDest.ButtonClick += new System.EventHandler(this.stiButtonEditDest_ButtonClick);
			// 
			// listViewFiles
			// 
			this.listViewFiles.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeader1,
																							 this.columnHeader2});
			this.listViewFiles.FullRowSelect = true;
			this.listViewFiles.GridLines = true;
			this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewFiles.HideSelection = false;
			this.listViewFiles.Location = new System.Drawing.Point(8, 40);
			this.listViewFiles.MultiSelect = false;
			this.listViewFiles.Name = "listViewFiles";
			this.listViewFiles.Size = new System.Drawing.Size(184, 128);
			this.listViewFiles.TabIndex = 3;
			this.listViewFiles.View = System.Windows.Forms.View.Details;
			this.listViewFiles.SelectedIndexChanged += new System.EventHandler(this.listViewFiles_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "File name";
			this.columnHeader1.Width = 153;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Pixel size";
			this.columnHeader2.Width = 96;
			// 
			// label1
			// 
			this.label1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label1.Location = new System.Drawing.Point(8, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Source files:";
			// 
			// stiTabPage2
			// 
			this.stiTabPage2.Controls.Add(this.stiGroupBox2);
			this.stiTabPage2.Controls.Add(this.stiGroupBoxText);
			this.stiTabPage2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stiTabPage2.Location = new System.Drawing.Point(0, 0);
			this.stiTabPage2.Name = "stiTabPage2";
			this.stiTabPage2.Size = new System.Drawing.Size(200, 495);
			this.stiTabPage2.TabIndex = 1;
			this.stiTabPage2.Text = "Text";
			this.stiTabPage2.TitleContextMenu = null;
			this.stiTabPage2.Visible = false;
			// 
			// stiGroupBox2
			// 
			this.stiGroupBox2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupBox2.Controls.Add(this.label3);
			this.stiGroupBox2.Controls.Add(this.listViewExif);
			this.stiGroupBox2.DockPadding.Bottom = 6;
			this.stiGroupBox2.DockPadding.Left = 6;
			this.stiGroupBox2.DockPadding.Right = 6;
			this.stiGroupBox2.DockPadding.Top = 16;
			this.stiGroupBox2.Location = new System.Drawing.Point(8, 304);
			this.stiGroupBox2.Name = "stiGroupBox2";
			this.stiGroupBox2.Size = new System.Drawing.Size(184, 184);
			this.stiGroupBox2.TabIndex = 9;
			this.stiGroupBox2.Text = "Photo information:";
			// 
			// label3
			// 
			this.label3.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.label3.Location = new System.Drawing.Point(8, 160);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(168, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "(double-click - add to text)";
			// 
			// listViewExif
			// 
			this.listViewExif.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.listViewExif.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.columnHeaderExifField,
																							this.columnHeaderExifData});
			this.listViewExif.FullRowSelect = true;
			this.listViewExif.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewExif.Location = new System.Drawing.Point(8, 16);
			this.listViewExif.Name = "listViewExif";
			this.listViewExif.Size = new System.Drawing.Size(168, 144);
			this.listViewExif.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewExif.TabIndex = 0;
			this.listViewExif.View = System.Windows.Forms.View.Details;
			this.listViewExif.DoubleClick += new System.EventHandler(this.listViewExif_DoubleClick);
			// 
			// columnHeaderExifField
			// 
			this.columnHeaderExifField.Text = "Macro";
			this.columnHeaderExifField.Width = 76;
			// 
			// columnHeaderExifData
			// 
			this.columnHeaderExifData.Text = "Value";
			this.columnHeaderExifData.Width = 201;
			// 
			// stiGroupBoxText
			// 
			this.stiGroupBoxText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonTextBR);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonTextBC);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonTextBL);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonTextTR);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonTextTC);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonTextLT);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonMgYDecr);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonMgYIncr);
			this.stiGroupBoxText.Controls.Add(this.labelTxtMarginSizeModeY);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonMgXDecr);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonMgXIncr);
			this.stiGroupBoxText.Controls.Add(this.labelTxtMarginSizeModeX);
			this.stiGroupBoxText.Controls.Add(this.label9);
			this.stiGroupBoxText.Controls.Add(this.stiTextBoxMgY);
			this.stiGroupBoxText.Controls.Add(this.label8);
			this.stiGroupBoxText.Controls.Add(this.stiTextBoxMgX);
			this.stiGroupBoxText.Controls.Add(this.label7);
			this.stiGroupBoxText.Controls.Add(this.stiCheckBoxUnderline);
			this.stiGroupBoxText.Controls.Add(this.stiCheckBoxStriked);
			this.stiGroupBoxText.Controls.Add(this.stiCheckBoxFItalic);
			this.stiGroupBoxText.Controls.Add(this.stiCheckBoxFBold);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonSizeDecr);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonSizeIncr);
			this.stiGroupBoxText.Controls.Add(this.stiGroupLine4);
			this.stiGroupBoxText.Controls.Add(this.stiTextSize);
			this.stiGroupBoxText.Controls.Add(this.labelTxtSizeMode);
			this.stiGroupBoxText.Controls.Add(this.label5);
			this.stiGroupBoxText.Controls.Add(this.stiFontText);
			this.stiGroupBoxText.Controls.Add(this.label4);
			this.stiGroupBoxText.Controls.Add(this.label2);
			this.stiGroupBoxText.Controls.Add(this.textBoxPhotoTxt);
			this.stiGroupBoxText.Controls.Add(this.stiColorBoxText);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonBlockDel);
			this.stiGroupBoxText.Controls.Add(this.stiToolTxtNextBlock);
			this.stiGroupBoxText.Controls.Add(this.stiToolButtonBlockAdd);
			this.stiGroupBoxText.Controls.Add(this.stiToolTxtPrevBlock);
			this.stiGroupBoxText.DockPadding.Bottom = 6;
			this.stiGroupBoxText.DockPadding.Left = 6;
			this.stiGroupBoxText.DockPadding.Right = 6;
			this.stiGroupBoxText.DockPadding.Top = 16;
			this.stiGroupBoxText.Location = new System.Drawing.Point(8, 8);
			this.stiGroupBoxText.Name = "stiGroupBoxText";
			this.stiGroupBoxText.Size = new System.Drawing.Size(184, 296);
			this.stiGroupBoxText.TabIndex = 8;
			this.stiGroupBoxText.Text = "Text: 1/1";
			this.stiGroupBoxText.Click += new System.EventHandler(this.stiGroupBoxText_Click);
			// 
			// stiToolButtonTextBR
			// 
			this.stiToolButtonTextBR.Draw3DButton = false;
			this.stiToolButtonTextBR.DropDownMenu = null;
			this.stiToolButtonTextBR.HotDragDrop = false;
			this.stiToolButtonTextBR.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonTextBR.Image")));
			this.stiToolButtonTextBR.Location = new System.Drawing.Point(152, 104);
			this.stiToolButtonTextBR.Name = "stiToolButtonTextBR";
			this.stiToolButtonTextBR.Size = new System.Drawing.Size(16, 16);
			this.stiToolButtonTextBR.TabIndex = 51;
			this.stiToolButtonTextBR.Click += new System.EventHandler(this.stiToolButtonTextBR_Click);
			// 
			// stiToolButtonTextBC
			// 
			this.stiToolButtonTextBC.Draw3DButton = false;
			this.stiToolButtonTextBC.DropDownMenu = null;
			this.stiToolButtonTextBC.HotDragDrop = false;
			this.stiToolButtonTextBC.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonTextBC.Image")));
			this.stiToolButtonTextBC.Location = new System.Drawing.Point(136, 104);
			this.stiToolButtonTextBC.Name = "stiToolButtonTextBC";
			this.stiToolButtonTextBC.Size = new System.Drawing.Size(16, 16);
			this.stiToolButtonTextBC.TabIndex = 50;
			this.stiToolButtonTextBC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.stiToolButtonTextBC.Click += new System.EventHandler(this.stiToolButtonTextBC_Click);
			// 
			// stiToolButtonTextBL
			// 
			this.stiToolButtonTextBL.Draw3DButton = false;
			this.stiToolButtonTextBL.DropDownMenu = null;
			this.stiToolButtonTextBL.HotDragDrop = false;
			this.stiToolButtonTextBL.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonTextBL.Image")));
			this.stiToolButtonTextBL.Location = new System.Drawing.Point(120, 104);
			this.stiToolButtonTextBL.Name = "stiToolButtonTextBL";
			this.stiToolButtonTextBL.Size = new System.Drawing.Size(16, 16);
			this.stiToolButtonTextBL.TabIndex = 49;
			this.stiToolButtonTextBL.Click += new System.EventHandler(this.stiToolButtonTextBL_Click);
			// 
			// stiToolButtonTextTR
			// 
			this.stiToolButtonTextTR.Draw3DButton = false;
			this.stiToolButtonTextTR.DropDownMenu = null;
			this.stiToolButtonTextTR.HotDragDrop = false;
			this.stiToolButtonTextTR.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonTextTR.Image")));
			this.stiToolButtonTextTR.Location = new System.Drawing.Point(152, 88);
			this.stiToolButtonTextTR.Name = "stiToolButtonTextTR";
			this.stiToolButtonTextTR.Size = new System.Drawing.Size(16, 16);
			this.stiToolButtonTextTR.TabIndex = 48;
			this.stiToolButtonTextTR.Click += new System.EventHandler(this.stiToolButtonTextTR_Click);
			// 
			// stiToolButtonTextTC
			// 
			this.stiToolButtonTextTC.Draw3DButton = false;
			this.stiToolButtonTextTC.DropDownMenu = null;
			this.stiToolButtonTextTC.HotDragDrop = false;
			this.stiToolButtonTextTC.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonTextTC.Image")));
			this.stiToolButtonTextTC.Location = new System.Drawing.Point(136, 88);
			this.stiToolButtonTextTC.Name = "stiToolButtonTextTC";
			this.stiToolButtonTextTC.Size = new System.Drawing.Size(16, 16);
			this.stiToolButtonTextTC.TabIndex = 47;
			this.stiToolButtonTextTC.Click += new System.EventHandler(this.stiToolButtonTextTC_Click);
			// 
			// stiToolButtonTextLT
			// 
			this.stiToolButtonTextLT.Draw3DButton = false;
			this.stiToolButtonTextLT.DropDownMenu = null;
			this.stiToolButtonTextLT.HotDragDrop = false;
			this.stiToolButtonTextLT.Image = ((System.Drawing.Image)(resources.GetObject("stiToolButtonTextLT.Image")));
			this.stiToolButtonTextLT.Location = new System.Drawing.Point(120, 88);
			this.stiToolButtonTextLT.Name = "stiToolButtonTextLT";
			this.stiToolButtonTextLT.Size = new System.Drawing.Size(16, 16);
			this.stiToolButtonTextLT.TabIndex = 46;
			this.stiToolButtonTextLT.Click += new System.EventHandler(this.stiToolButtonTextLT_Click);
			// 
			// stiToolButtonMgYDecr
			// 
			this.stiToolButtonMgYDecr.Draw3DButton = false;
			this.stiToolButtonMgYDecr.DropDownMenu = null;
			this.stiToolButtonMgYDecr.HotDragDrop = false;
			this.stiToolButtonMgYDecr.Location = new System.Drawing.Point(120, 235);
			this.stiToolButtonMgYDecr.Name = "stiToolButtonMgYDecr";
			this.stiToolButtonMgYDecr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonMgYDecr.TabIndex = 45;
			this.stiToolButtonMgYDecr.Click += new System.EventHandler(this.stiToolButtonMgYDecr_Click);
			// 
			// stiToolButtonMgYIncr
			// 
			this.stiToolButtonMgYIncr.Draw3DButton = false;
			this.stiToolButtonMgYIncr.DropDownMenu = null;
			this.stiToolButtonMgYIncr.HotDragDrop = false;
			this.stiToolButtonMgYIncr.Location = new System.Drawing.Point(120, 224);
			this.stiToolButtonMgYIncr.Name = "stiToolButtonMgYIncr";
			this.stiToolButtonMgYIncr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonMgYIncr.TabIndex = 44;
			this.stiToolButtonMgYIncr.Click += new System.EventHandler(this.stiToolButtonMgYIncr_Click);
			// 
			// labelTxtMarginSizeModeY
			// 
			this.labelTxtMarginSizeModeY.Location = new System.Drawing.Point(136, 224);
			this.labelTxtMarginSizeModeY.Name = "labelTxtMarginSizeModeY";
			this.labelTxtMarginSizeModeY.Size = new System.Drawing.Size(32, 20);
			this.labelTxtMarginSizeModeY.TabIndex = 43;
			this.labelTxtMarginSizeModeY.Text = "cm";
			this.labelTxtMarginSizeModeY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiToolButtonMgXDecr
			// 
			this.stiToolButtonMgXDecr.Draw3DButton = false;
			this.stiToolButtonMgXDecr.DropDownMenu = null;
			this.stiToolButtonMgXDecr.HotDragDrop = false;
			this.stiToolButtonMgXDecr.Location = new System.Drawing.Point(120, 211);
			this.stiToolButtonMgXDecr.Name = "stiToolButtonMgXDecr";
			this.stiToolButtonMgXDecr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonMgXDecr.TabIndex = 42;
			this.stiToolButtonMgXDecr.Click += new System.EventHandler(this.stiToolButtonMgXDecr_Click);
			// 
			// stiToolButtonMgXIncr
			// 
			this.stiToolButtonMgXIncr.Draw3DButton = false;
			this.stiToolButtonMgXIncr.DropDownMenu = null;
			this.stiToolButtonMgXIncr.HotDragDrop = false;
			this.stiToolButtonMgXIncr.Location = new System.Drawing.Point(120, 200);
			this.stiToolButtonMgXIncr.Name = "stiToolButtonMgXIncr";
			this.stiToolButtonMgXIncr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonMgXIncr.TabIndex = 41;
			this.stiToolButtonMgXIncr.Click += new System.EventHandler(this.stiToolButtonMgXIncr_Click);
			// 
			// labelTxtMarginSizeModeX
			// 
			this.labelTxtMarginSizeModeX.Location = new System.Drawing.Point(136, 200);
			this.labelTxtMarginSizeModeX.Name = "labelTxtMarginSizeModeX";
			this.labelTxtMarginSizeModeX.Size = new System.Drawing.Size(40, 20);
			this.labelTxtMarginSizeModeX.TabIndex = 40;
			this.labelTxtMarginSizeModeX.Text = "cm";
			this.labelTxtMarginSizeModeX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(56, 200);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(24, 20);
			this.label9.TabIndex = 39;
			this.label9.Text = "hor.";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiTextBoxMgY
			// 
			this.stiTextBoxMgY.Location = new System.Drawing.Point(80, 224);
			this.stiTextBoxMgY.Name = "stiTextBoxMgY";
			this.stiTextBoxMgY.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxMgY.TabIndex = 38;
			this.stiTextBoxMgY.Text = "0,5";
			this.stiTextBoxMgY.TextChanged += new System.EventHandler(this.stiTextBoxMgY_TextChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(56, 224);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(24, 20);
			this.label8.TabIndex = 37;
			this.label8.Text = "ver.";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiTextBoxMgX
			// 
			this.stiTextBoxMgX.Location = new System.Drawing.Point(80, 200);
			this.stiTextBoxMgX.Name = "stiTextBoxMgX";
			this.stiTextBoxMgX.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxMgX.TabIndex = 36;
			this.stiTextBoxMgX.Text = "0,5";
			this.stiTextBoxMgX.TextChanged += new System.EventHandler(this.stiTextBoxMgX_TextChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 200);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 20);
			this.label7.TabIndex = 35;
			this.label7.Text = "Margin:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiCheckBoxUnderline
			// 
			this.stiCheckBoxUnderline.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiCheckBoxUnderline.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiCheckBoxUnderline.Image = null;
			this.stiCheckBoxUnderline.Location = new System.Drawing.Point(88, 91);
			this.stiCheckBoxUnderline.Name = "stiCheckBoxUnderline";
			this.stiCheckBoxUnderline.Size = new System.Drawing.Size(24, 24);
			this.stiCheckBoxUnderline.TabIndex = 34;
			this.stiCheckBoxUnderline.Text = "U";
			this.stiCheckBoxUnderline.Click += new System.EventHandler(this.stiCheckBoxUnderline_Click);
			// 
			// stiCheckBoxStriked
			// 
			this.stiCheckBoxStriked.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiCheckBoxStriked.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiCheckBoxStriked.Image = null;
			this.stiCheckBoxStriked.Location = new System.Drawing.Point(64, 91);
			this.stiCheckBoxStriked.Name = "stiCheckBoxStriked";
			this.stiCheckBoxStriked.Size = new System.Drawing.Size(24, 24);
			this.stiCheckBoxStriked.TabIndex = 33;
			this.stiCheckBoxStriked.Text = "S";
			this.stiCheckBoxStriked.Click += new System.EventHandler(this.stiCheckBoxStriked_Click);
			// 
			// stiCheckBoxFItalic
			// 
			this.stiCheckBoxFItalic.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiCheckBoxFItalic.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiCheckBoxFItalic.Image = null;
			this.stiCheckBoxFItalic.Location = new System.Drawing.Point(40, 91);
			this.stiCheckBoxFItalic.Name = "stiCheckBoxFItalic";
			this.stiCheckBoxFItalic.Size = new System.Drawing.Size(24, 24);
			this.stiCheckBoxFItalic.TabIndex = 26;
			this.stiCheckBoxFItalic.Text = "I";
			this.stiCheckBoxFItalic.Click += new System.EventHandler(this.stiCheckBoxFItalic_Click);
			// 
			// stiCheckBoxFBold
			// 
			this.stiCheckBoxFBold.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiCheckBoxFBold.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiCheckBoxFBold.Image = null;
			this.stiCheckBoxFBold.Location = new System.Drawing.Point(16, 91);
			this.stiCheckBoxFBold.Name = "stiCheckBoxFBold";
			this.stiCheckBoxFBold.Size = new System.Drawing.Size(24, 24);
			this.stiCheckBoxFBold.TabIndex = 25;
			this.stiCheckBoxFBold.Text = "B";
			this.stiCheckBoxFBold.Click += new System.EventHandler(this.stiCheckBoxFBold_Click);
			// 
			// stiToolButtonSizeDecr
			// 
			this.stiToolButtonSizeDecr.Draw3DButton = false;
			this.stiToolButtonSizeDecr.DropDownMenu = null;
			this.stiToolButtonSizeDecr.HotDragDrop = false;
			this.stiToolButtonSizeDecr.Location = new System.Drawing.Point(96, 163);
			this.stiToolButtonSizeDecr.Name = "stiToolButtonSizeDecr";
			this.stiToolButtonSizeDecr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonSizeDecr.TabIndex = 24;
			this.stiToolButtonSizeDecr.Click += new System.EventHandler(this.stiToolButtonSizeDecr_Click);
			// 
			// stiToolButtonSizeIncr
			// 
			this.stiToolButtonSizeIncr.Draw3DButton = false;
			this.stiToolButtonSizeIncr.DropDownMenu = null;
			this.stiToolButtonSizeIncr.HotDragDrop = false;
			this.stiToolButtonSizeIncr.Location = new System.Drawing.Point(96, 152);
			this.stiToolButtonSizeIncr.Name = "stiToolButtonSizeIncr";
			this.stiToolButtonSizeIncr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonSizeIncr.TabIndex = 23;
			this.stiToolButtonSizeIncr.Click += new System.EventHandler(this.stiToolButtonSizeIncr_Click);
			// 
			// stiGroupLine4
			// 
			this.stiGroupLine4.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine4.Location = new System.Drawing.Point(8, 248);
			this.stiGroupLine4.Name = "stiGroupLine4";
			this.stiGroupLine4.Size = new System.Drawing.Size(168, 16);
			this.stiGroupLine4.TabIndex = 16;
			this.stiGroupLine4.Text = "Text block";
			// 
			// stiTextSize
			// 
			this.stiTextSize.Location = new System.Drawing.Point(56, 152);
			this.stiTextSize.Name = "stiTextSize";
			this.stiTextSize.Size = new System.Drawing.Size(40, 20);
			this.stiTextSize.TabIndex = 13;
			this.stiTextSize.Text = "1";
			this.stiTextSize.TextChanged += new System.EventHandler(this.stiTextSize_TextChanged);
			// 
			// labelTxtSizeMode
			// 
			this.labelTxtSizeMode.Location = new System.Drawing.Point(112, 152);
			this.labelTxtSizeMode.Name = "labelTxtSizeMode";
			this.labelTxtSizeMode.Size = new System.Drawing.Size(40, 20);
			this.labelTxtSizeMode.TabIndex = 12;
			this.labelTxtSizeMode.Text = "cm";
			this.labelTxtSizeMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 176);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 20);
			this.label5.TabIndex = 10;
			this.label5.Text = "Font:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiFontText
			// 
			this.stiFontText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiFontText.ItemHeight = 14;
			this.stiFontText.Location = new System.Drawing.Point(56, 176);
			this.stiFontText.Name = "stiFontText";
			this.stiFontText.SelectedFont = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.stiFontText.Size = new System.Drawing.Size(120, 20);
			this.stiFontText.TabIndex = 9;
			this.stiFontText.SelectedIndexChanged += new System.EventHandler(this.stiFontText_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 152);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 20);
			this.label4.TabIndex = 8;
			this.label4.Text = "Size:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 128);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.TabIndex = 1;
			this.label2.Text = "Color:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxPhotoTxt
			// 
			this.textBoxPhotoTxt.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textBoxPhotoTxt.Location = new System.Drawing.Point(8, 16);
			this.textBoxPhotoTxt.Multiline = true;
			this.textBoxPhotoTxt.Name = "textBoxPhotoTxt";
			this.textBoxPhotoTxt.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxPhotoTxt.Size = new System.Drawing.Size(168, 64);
			this.textBoxPhotoTxt.TabIndex = 0;
			this.textBoxPhotoTxt.Text = "sample";
			this.textBoxPhotoTxt.TextChanged += new System.EventHandler(this.textBoxPhotoTxt_TextChanged);
			// 
			// stiColorBoxText
			// 
			this.stiColorBoxText.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiColorBoxText.BackColor = System.Drawing.SystemColors.Window;
			this.stiColorBoxText.Location = new System.Drawing.Point(56, 128);
			this.stiColorBoxText.Name = "stiColorBoxText";
			this.stiColorBoxText.SelectedColor = System.Drawing.Color.Red;
			this.stiColorBoxText.Size = new System.Drawing.Size(120, 20);
			this.stiColorBoxText.TabIndex = 7;
			this.stiColorBoxText.SelectedIndexChanged += new System.EventHandler(this.stiColorBoxText_SelectedIndexChanged);
			// 
			// stiToolButtonBlockDel
			// 
			this.stiToolButtonBlockDel.Draw3DButton = false;
			this.stiToolButtonBlockDel.DropDownMenu = null;
			this.stiToolButtonBlockDel.HotDragDrop = false;
			this.stiToolButtonBlockDel.Location = new System.Drawing.Point(64, 264);
			this.stiToolButtonBlockDel.Name = "stiToolButtonBlockDel";
			this.stiToolButtonBlockDel.Size = new System.Drawing.Size(16, 21);
			this.stiToolButtonBlockDel.TabIndex = 6;
			this.stiToolButtonBlockDel.Text = "-";
			this.toolTip.SetToolTip(this.stiToolButtonBlockDel, "Remove current text block");
			this.stiToolButtonBlockDel.Click += new System.EventHandler(this.stiToolButtonBlockDel_Click);
			// 
			// stiToolTxtNextBlock
			// 
			this.stiToolTxtNextBlock.Draw3DButton = false;
			this.stiToolTxtNextBlock.DropDownMenu = null;
			this.stiToolTxtNextBlock.HotDragDrop = false;
			this.stiToolTxtNextBlock.Location = new System.Drawing.Point(128, 264);
			this.stiToolTxtNextBlock.Name = "stiToolTxtNextBlock";
			this.stiToolTxtNextBlock.Size = new System.Drawing.Size(16, 21);
			this.stiToolTxtNextBlock.TabIndex = 10;
			this.stiToolTxtNextBlock.Text = ">";
			this.toolTip.SetToolTip(this.stiToolTxtNextBlock, "Activate next text block");
			this.stiToolTxtNextBlock.Click += new System.EventHandler(this.stiToolTxtNextBlock_Click);
			// 
			// stiToolButtonBlockAdd
			// 
			this.stiToolButtonBlockAdd.Draw3DButton = false;
			this.stiToolButtonBlockAdd.DropDownMenu = null;
			this.stiToolButtonBlockAdd.HotDragDrop = false;
			this.stiToolButtonBlockAdd.Location = new System.Drawing.Point(32, 264);
			this.stiToolButtonBlockAdd.Name = "stiToolButtonBlockAdd";
			this.stiToolButtonBlockAdd.Size = new System.Drawing.Size(16, 21);
			this.stiToolButtonBlockAdd.TabIndex = 5;
			this.stiToolButtonBlockAdd.Text = "+";
			this.stiToolButtonBlockAdd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolTip.SetToolTip(this.stiToolButtonBlockAdd, "Add new text block");
			this.stiToolButtonBlockAdd.Click += new System.EventHandler(this.stiToolButtonBlockAdd_Click);
			// 
			// stiToolTxtPrevBlock
			// 
			this.stiToolTxtPrevBlock.Draw3DButton = false;
			this.stiToolTxtPrevBlock.DropDownMenu = null;
			this.stiToolTxtPrevBlock.HotDragDrop = false;
			this.stiToolTxtPrevBlock.Location = new System.Drawing.Point(96, 264);
			this.stiToolTxtPrevBlock.Name = "stiToolTxtPrevBlock";
			this.stiToolTxtPrevBlock.Size = new System.Drawing.Size(16, 21);
			this.stiToolTxtPrevBlock.TabIndex = 9;
			this.stiToolTxtPrevBlock.Text = "<";
			this.toolTip.SetToolTip(this.stiToolTxtPrevBlock, "Activate previous text block");
			this.stiToolTxtPrevBlock.Click += new System.EventHandler(this.stiToolTxtPrevBlock_Click);
			// 
			// stiTabPage3
			// 
			this.stiTabPage3.Controls.Add(this.labelLogoSizeMode);
			this.stiTabPage3.Controls.Add(this.stiRadioLogoPosBL);
			this.stiTabPage3.Controls.Add(this.stiRadioLogoPosTL);
			this.stiTabPage3.Controls.Add(this.stiRadioLogoPosBR);
			this.stiTabPage3.Controls.Add(this.stiRadioLogoPosBC);
			this.stiTabPage3.Controls.Add(this.stiRadioLogoPosTR);
			this.stiTabPage3.Controls.Add(this.stiRadioLogoPosTC);
			this.stiTabPage3.Controls.Add(this.label18);
			this.stiTabPage3.Controls.Add(this.stiColorLogo);
			this.stiTabPage3.Controls.Add(this.stiToolButtonLogoMgYDecr);
			this.stiTabPage3.Controls.Add(this.stiToolButtonLogoMgYIncr);
			this.stiTabPage3.Controls.Add(this.labelLogoMarginSizeModeY);
			this.stiTabPage3.Controls.Add(this.stiToolButtonLogoMgXDecr);
			this.stiTabPage3.Controls.Add(this.stiToolButtonLogoMgXIncr);
			this.stiTabPage3.Controls.Add(this.labelLogoMarginSizeModeX);
			this.stiTabPage3.Controls.Add(this.label15);
			this.stiTabPage3.Controls.Add(this.stiTextBoxLogoMgY);
			this.stiTabPage3.Controls.Add(this.label16);
			this.stiTabPage3.Controls.Add(this.stiTextBoxLogoMgX);
			this.stiTabPage3.Controls.Add(this.label17);
			this.stiTabPage3.Controls.Add(this.stiGroupBox1);
			this.stiTabPage3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stiTabPage3.Location = new System.Drawing.Point(0, 0);
			this.stiTabPage3.Name = "stiTabPage3";
			this.stiTabPage3.Size = new System.Drawing.Size(200, 495);
			this.stiTabPage3.TabIndex = 2;
			this.stiTabPage3.Text = "Logo";
			this.stiTabPage3.TitleContextMenu = null;
			this.stiTabPage3.Visible = false;
			// 
			// labelLogoSizeMode
			// 
			this.labelLogoSizeMode.Location = new System.Drawing.Point(144, 288);
			this.labelLogoSizeMode.Name = "labelLogoSizeMode";
			this.labelLogoSizeMode.Size = new System.Drawing.Size(32, 20);
			this.labelLogoSizeMode.TabIndex = 59;
			this.labelLogoSizeMode.Text = "cm";
			this.labelLogoSizeMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiRadioLogoPosBL
			// 
			this.stiRadioLogoPosBL.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiRadioLogoPosBL.Flat = true;
			this.stiRadioLogoPosBL.Image = null;
			this.stiRadioLogoPosBL.Location = new System.Drawing.Point(64, 208);
			this.stiRadioLogoPosBL.Name = "stiRadioLogoPosBL";
			this.stiRadioLogoPosBL.Size = new System.Drawing.Size(16, 16);
			this.stiRadioLogoPosBL.TabIndex = 38;
			this.stiRadioLogoPosBL.Text = "stiRadioButton1";
			this.stiRadioLogoPosBL.Click += new System.EventHandler(this.stiRadioLogoPosBL_Click);
			// 
			// stiRadioLogoPosTL
			// 
			this.stiRadioLogoPosTL.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiRadioLogoPosTL.Flat = true;
			this.stiRadioLogoPosTL.Image = null;
			this.stiRadioLogoPosTL.Location = new System.Drawing.Point(64, 192);
			this.stiRadioLogoPosTL.Name = "stiRadioLogoPosTL";
			this.stiRadioLogoPosTL.Size = new System.Drawing.Size(16, 16);
			this.stiRadioLogoPosTL.TabIndex = 37;
			this.stiRadioLogoPosTL.Text = "stiRadioButton2";
			this.stiRadioLogoPosTL.Click += new System.EventHandler(this.stiRadioLogoPosTL_Click);
			// 
			// stiRadioLogoPosBR
			// 
			this.stiRadioLogoPosBR.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiRadioLogoPosBR.Flat = true;
			this.stiRadioLogoPosBR.Image = null;
			this.stiRadioLogoPosBR.Location = new System.Drawing.Point(96, 208);
			this.stiRadioLogoPosBR.Name = "stiRadioLogoPosBR";
			this.stiRadioLogoPosBR.Size = new System.Drawing.Size(16, 16);
			this.stiRadioLogoPosBR.TabIndex = 36;
			this.stiRadioLogoPosBR.Text = "stiRadioButton3";
			this.stiRadioLogoPosBR.Click += new System.EventHandler(this.stiRadioLogoPosBR_Click);
			// 
			// stiRadioLogoPosBC
			// 
			this.stiRadioLogoPosBC.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiRadioLogoPosBC.Flat = true;
			this.stiRadioLogoPosBC.Image = null;
			this.stiRadioLogoPosBC.Location = new System.Drawing.Point(80, 208);
			this.stiRadioLogoPosBC.Name = "stiRadioLogoPosBC";
			this.stiRadioLogoPosBC.Size = new System.Drawing.Size(16, 16);
			this.stiRadioLogoPosBC.TabIndex = 35;
			this.stiRadioLogoPosBC.Text = "stiRadioButton4";
			this.stiRadioLogoPosBC.Click += new System.EventHandler(this.stiRadioLogoPosBC_Click);
			// 
			// stiRadioLogoPosTR
			// 
			this.stiRadioLogoPosTR.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiRadioLogoPosTR.Flat = true;
			this.stiRadioLogoPosTR.Image = null;
			this.stiRadioLogoPosTR.Location = new System.Drawing.Point(96, 192);
			this.stiRadioLogoPosTR.Name = "stiRadioLogoPosTR";
			this.stiRadioLogoPosTR.Size = new System.Drawing.Size(16, 16);
			this.stiRadioLogoPosTR.TabIndex = 34;
			this.stiRadioLogoPosTR.Text = "stiRadioButton5";
			this.stiRadioLogoPosTR.Click += new System.EventHandler(this.stiRadioLogoPosTR_Click);
			// 
			// stiRadioLogoPosTC
			// 
			this.stiRadioLogoPosTC.Appearance = System.Windows.Forms.Appearance.Button;
			this.stiRadioLogoPosTC.Flat = true;
			this.stiRadioLogoPosTC.Image = null;
			this.stiRadioLogoPosTC.Location = new System.Drawing.Point(80, 192);
			this.stiRadioLogoPosTC.Name = "stiRadioLogoPosTC";
			this.stiRadioLogoPosTC.Size = new System.Drawing.Size(16, 16);
			this.stiRadioLogoPosTC.TabIndex = 33;
			this.stiRadioLogoPosTC.Text = "stiRadioButton6";
			this.stiRadioLogoPosTC.Click += new System.EventHandler(this.stiRadioLogoPosTC_Click);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 320);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(96, 20);
			this.label18.TabIndex = 57;
			this.label18.Text = "Transparent color:";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiColorLogo
			// 
			this.stiColorLogo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiColorLogo.BackColor = System.Drawing.SystemColors.Window;
			this.stiColorLogo.Location = new System.Drawing.Point(16, 344);
			this.stiColorLogo.Name = "stiColorLogo";
			this.stiColorLogo.SelectedColor = System.Drawing.Color.White;
			this.stiColorLogo.Size = new System.Drawing.Size(168, 20);
			this.stiColorLogo.TabIndex = 58;
			this.stiColorLogo.SelectedIndexChanged += new System.EventHandler(this.stiColorLogo_SelectedIndexChanged);
			// 
			// stiToolButtonLogoMgYDecr
			// 
			this.stiToolButtonLogoMgYDecr.Draw3DButton = false;
			this.stiToolButtonLogoMgYDecr.DropDownMenu = null;
			this.stiToolButtonLogoMgYDecr.HotDragDrop = false;
			this.stiToolButtonLogoMgYDecr.Location = new System.Drawing.Point(128, 267);
			this.stiToolButtonLogoMgYDecr.Name = "stiToolButtonLogoMgYDecr";
			this.stiToolButtonLogoMgYDecr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonLogoMgYDecr.TabIndex = 56;
			this.stiToolButtonLogoMgYDecr.Click += new System.EventHandler(this.stiToolButtonLogoMgYDecr_Click);
			// 
			// stiToolButtonLogoMgYIncr
			// 
			this.stiToolButtonLogoMgYIncr.Draw3DButton = false;
			this.stiToolButtonLogoMgYIncr.DropDownMenu = null;
			this.stiToolButtonLogoMgYIncr.HotDragDrop = false;
			this.stiToolButtonLogoMgYIncr.Location = new System.Drawing.Point(128, 256);
			this.stiToolButtonLogoMgYIncr.Name = "stiToolButtonLogoMgYIncr";
			this.stiToolButtonLogoMgYIncr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonLogoMgYIncr.TabIndex = 55;
			this.stiToolButtonLogoMgYIncr.Click += new System.EventHandler(this.stiToolButtonLogoMgYIncr_Click);
			// 
			// labelLogoMarginSizeModeY
			// 
			this.labelLogoMarginSizeModeY.Location = new System.Drawing.Point(144, 256);
			this.labelLogoMarginSizeModeY.Name = "labelLogoMarginSizeModeY";
			this.labelLogoMarginSizeModeY.Size = new System.Drawing.Size(32, 20);
			this.labelLogoMarginSizeModeY.TabIndex = 54;
			this.labelLogoMarginSizeModeY.Text = "cm";
			this.labelLogoMarginSizeModeY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiToolButtonLogoMgXDecr
			// 
			this.stiToolButtonLogoMgXDecr.Draw3DButton = false;
			this.stiToolButtonLogoMgXDecr.DropDownMenu = null;
			this.stiToolButtonLogoMgXDecr.HotDragDrop = false;
			this.stiToolButtonLogoMgXDecr.Location = new System.Drawing.Point(128, 243);
			this.stiToolButtonLogoMgXDecr.Name = "stiToolButtonLogoMgXDecr";
			this.stiToolButtonLogoMgXDecr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonLogoMgXDecr.TabIndex = 53;
			this.stiToolButtonLogoMgXDecr.Click += new System.EventHandler(this.stiToolButtonLogoMgXDecr_Click);
			// 
			// stiToolButtonLogoMgXIncr
			// 
			this.stiToolButtonLogoMgXIncr.Draw3DButton = false;
			this.stiToolButtonLogoMgXIncr.DropDownMenu = null;
			this.stiToolButtonLogoMgXIncr.HotDragDrop = false;
			this.stiToolButtonLogoMgXIncr.Location = new System.Drawing.Point(128, 232);
			this.stiToolButtonLogoMgXIncr.Name = "stiToolButtonLogoMgXIncr";
			this.stiToolButtonLogoMgXIncr.Size = new System.Drawing.Size(16, 9);
			this.stiToolButtonLogoMgXIncr.TabIndex = 52;
			this.stiToolButtonLogoMgXIncr.Click += new System.EventHandler(this.stiToolButtonLogoMgXIncr_Click);
			// 
			// labelLogoMarginSizeModeX
			// 
			this.labelLogoMarginSizeModeX.Location = new System.Drawing.Point(144, 232);
			this.labelLogoMarginSizeModeX.Name = "labelLogoMarginSizeModeX";
			this.labelLogoMarginSizeModeX.Size = new System.Drawing.Size(40, 20);
			this.labelLogoMarginSizeModeX.TabIndex = 51;
			this.labelLogoMarginSizeModeX.Text = "cm";
			this.labelLogoMarginSizeModeX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(64, 232);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(24, 20);
			this.label15.TabIndex = 50;
			this.label15.Text = "hor.";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiTextBoxLogoMgY
			// 
			this.stiTextBoxLogoMgY.Location = new System.Drawing.Point(88, 256);
			this.stiTextBoxLogoMgY.Name = "stiTextBoxLogoMgY";
			this.stiTextBoxLogoMgY.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxLogoMgY.TabIndex = 49;
			this.stiTextBoxLogoMgY.Text = "1";
			this.stiTextBoxLogoMgY.TextChanged += new System.EventHandler(this.stiTextBoxLogoMgY_TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(64, 256);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(24, 20);
			this.label16.TabIndex = 48;
			this.label16.Text = "ver.";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiTextBoxLogoMgX
			// 
			this.stiTextBoxLogoMgX.Location = new System.Drawing.Point(88, 232);
			this.stiTextBoxLogoMgX.Name = "stiTextBoxLogoMgX";
			this.stiTextBoxLogoMgX.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxLogoMgX.TabIndex = 47;
			this.stiTextBoxLogoMgX.Text = "1";
			this.stiTextBoxLogoMgX.TextChanged += new System.EventHandler(this.stiTextBoxLogoMgX_TextChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 232);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(48, 20);
			this.label17.TabIndex = 46;
			this.label17.Text = "Margin:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiGroupBox1
			// 
			this.stiGroupBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupBox1.Controls.Add(this.label6);
			this.stiGroupBox1.Controls.Add(this.stiButtonHideLogo);
			this.stiGroupBox1.Controls.Add(this.stiToolLogoOutSizeDecr);
			this.stiGroupBox1.Controls.Add(this.stiToolLogoOutSizeIncr);
			this.stiGroupBox1.Controls.Add(this.stiTextLogoOutSize);
			this.stiGroupBox1.Controls.Add(this.label21);
			this.stiGroupBox1.Controls.Add(this.trackBarLogoTransparency);
			this.stiGroupBox1.Controls.Add(this.label20);
			this.stiGroupBox1.Controls.Add(this.label19);
			this.stiGroupBox1.Controls.Add(this.panelPct);
			this.stiGroupBox1.Controls.Add(this.label12);
			this.stiGroupBox1.Controls.Add(this.stiButtonOpenLogo);
			this.stiGroupBox1.Controls.Add(this.labelLogo);
			this.stiGroupBox1.Controls.Add(this.stiLogoFName);
			this.stiGroupBox1.DockPadding.Bottom = 6;
			this.stiGroupBox1.DockPadding.Left = 6;
			this.stiGroupBox1.DockPadding.Right = 6;
			this.stiGroupBox1.DockPadding.Top = 16;
			this.stiGroupBox1.Location = new System.Drawing.Point(8, 8);
			this.stiGroupBox1.Name = "stiGroupBox1";
			this.stiGroupBox1.Size = new System.Drawing.Size(184, 480);
			this.stiGroupBox1.TabIndex = 3;
			this.stiGroupBox1.Text = "Draw logo on photo:";
			// 
			// label6
			// 
			this.label6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.label6.Location = new System.Drawing.Point(8, 360);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(168, 40);
			this.label6.TabIndex = 13;
			this.label6.Text = "(hint: click on the logo preview image will change transparent color)";
			// 
			// stiButtonHideLogo
			// 
			this.stiButtonHideLogo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonHideLogo.Location = new System.Drawing.Point(136, 16);
			this.stiButtonHideLogo.Name = "stiButtonHideLogo";
			this.stiButtonHideLogo.Size = new System.Drawing.Size(40, 24);
			this.stiButtonHideLogo.TabIndex = 12;
			this.stiButtonHideLogo.Text = "Hide";
			this.stiButtonHideLogo.Click += new System.EventHandler(this.stiButtonHideLogo_Click);
			// 
			// stiToolLogoOutSizeDecr
			// 
			this.stiToolLogoOutSizeDecr.Draw3DButton = false;
			this.stiToolLogoOutSizeDecr.DropDownMenu = null;
			this.stiToolLogoOutSizeDecr.HotDragDrop = false;
			this.stiToolLogoOutSizeDecr.Location = new System.Drawing.Point(120, 291);
			this.stiToolLogoOutSizeDecr.Name = "stiToolLogoOutSizeDecr";
			this.stiToolLogoOutSizeDecr.Size = new System.Drawing.Size(16, 9);
			this.stiToolLogoOutSizeDecr.TabIndex = 11;
			this.stiToolLogoOutSizeDecr.Click += new System.EventHandler(this.stiToolLogoOutSizeDecr_Click);
			// 
			// stiToolLogoOutSizeIncr
			// 
			this.stiToolLogoOutSizeIncr.Draw3DButton = false;
			this.stiToolLogoOutSizeIncr.DropDownMenu = null;
			this.stiToolLogoOutSizeIncr.HotDragDrop = false;
			this.stiToolLogoOutSizeIncr.Location = new System.Drawing.Point(120, 280);
			this.stiToolLogoOutSizeIncr.Name = "stiToolLogoOutSizeIncr";
			this.stiToolLogoOutSizeIncr.Size = new System.Drawing.Size(16, 9);
			this.stiToolLogoOutSizeIncr.TabIndex = 10;
			this.stiToolLogoOutSizeIncr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.stiToolLogoOutSizeIncr.Click += new System.EventHandler(this.stiToolLogoOutSizeIncr_Click);
			// 
			// stiTextLogoOutSize
			// 
			this.stiTextLogoOutSize.Location = new System.Drawing.Point(80, 280);
			this.stiTextLogoOutSize.Name = "stiTextLogoOutSize";
			this.stiTextLogoOutSize.Size = new System.Drawing.Size(40, 20);
			this.stiTextLogoOutSize.TabIndex = 9;
			this.stiTextLogoOutSize.Text = "2";
			this.stiTextLogoOutSize.TextChanged += new System.EventHandler(this.stiTextLogoOutSize_TextChanged);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 280);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(72, 20);
			this.label21.TabIndex = 8;
			this.label21.Text = "Output size:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// trackBarLogoTransparency
			// 
			this.trackBarLogoTransparency.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.trackBarLogoTransparency.Location = new System.Drawing.Point(8, 424);
			this.trackBarLogoTransparency.Maximum = 100;
			this.trackBarLogoTransparency.Name = "trackBarLogoTransparency";
			this.trackBarLogoTransparency.Size = new System.Drawing.Size(168, 45);
			this.trackBarLogoTransparency.SmallChange = 5;
			this.trackBarLogoTransparency.TabIndex = 7;
			this.trackBarLogoTransparency.TickFrequency = 5;
			this.trackBarLogoTransparency.Scroll += new System.EventHandler(this.trackBarLogoTransparency_Scroll);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 408);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(168, 16);
			this.label20.TabIndex = 6;
			this.label20.Text = "Transparency (0-100%):";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(8, 72);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(152, 16);
			this.label19.TabIndex = 5;
			this.label19.Text = "Preview:";
			// 
			// panelPct
			// 
			this.panelPct.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelPct.Controls.Add(this.pictureBoxLogo);
			this.panelPct.Location = new System.Drawing.Point(8, 88);
			this.panelPct.Name = "panelPct";
			this.panelPct.Size = new System.Drawing.Size(168, 88);
			this.panelPct.TabIndex = 4;
			// 
			// pictureBoxLogo
			// 
			this.pictureBoxLogo.BackColor = System.Drawing.SystemColors.ControlDark;
			this.pictureBoxLogo.Location = new System.Drawing.Point(32, 8);
			this.pictureBoxLogo.Name = "pictureBoxLogo";
			this.pictureBoxLogo.Size = new System.Drawing.Size(104, 72);
			this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxLogo.TabIndex = 0;
			this.pictureBoxLogo.TabStop = false;
			this.pictureBoxLogo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLogo_MouseDown);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 184);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(56, 16);
			this.label12.TabIndex = 3;
			this.label12.Text = "Position:";
			// 
			// stiButtonOpenLogo
			// 
			this.stiButtonOpenLogo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonOpenLogo.Location = new System.Drawing.Point(8, 16);
			this.stiButtonOpenLogo.Name = "stiButtonOpenLogo";
			this.stiButtonOpenLogo.Size = new System.Drawing.Size(120, 24);
			this.stiButtonOpenLogo.TabIndex = 1;
			this.stiButtonOpenLogo.Text = "Open from file...";
			this.stiButtonOpenLogo.Click += new System.EventHandler(this.stiButtonOpenLogo_Click);
			// 
			// labelLogo
			// 
			this.labelLogo.Location = new System.Drawing.Point(8, 48);
			this.labelLogo.Name = "labelLogo";
			this.labelLogo.Size = new System.Drawing.Size(64, 20);
			this.labelLogo.TabIndex = 0;
			this.labelLogo.Text = "File name:";
			this.labelLogo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiLogoFName
			// 
			this.stiLogoFName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiLogoFName.Location = new System.Drawing.Point(72, 48);
			this.stiLogoFName.Name = "stiLogoFName";
			this.stiLogoFName.ReadOnly = true;
			this.stiLogoFName.Size = new System.Drawing.Size(104, 20);
			this.stiLogoFName.TabIndex = 2;
			this.stiLogoFName.Text = "not loaded";
			// 
			// stiTabPage4
			// 
			this.stiTabPage4.Controls.Add(this.stiGroupBoxAdjustment);
			this.stiTabPage4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stiTabPage4.Location = new System.Drawing.Point(0, 0);
			this.stiTabPage4.Name = "stiTabPage4";
			this.stiTabPage4.Size = new System.Drawing.Size(200, 495);
			this.stiTabPage4.TabIndex = 3;
			this.stiTabPage4.Text = "Adjust";
			this.stiTabPage4.TitleContextMenu = null;
			this.stiTabPage4.Visible = false;
			this.stiTabPage4.Paint += new System.Windows.Forms.PaintEventHandler(this.stiTabPage4_Paint);
			// 
			// stiGroupBoxAdjustment
			// 
			this.stiGroupBoxAdjustment.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiTextBoxContrast);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiTextBoxBrightness);
			this.stiGroupBoxAdjustment.Controls.Add(this.trackBarContrast);
			this.stiGroupBoxAdjustment.Controls.Add(this.label23);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiCheckBoxGrayscale);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiGroupLine6);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiTextBoxRotation);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiCheckBoxAdjustFlipV);
			this.stiGroupBoxAdjustment.Controls.Add(this.trackBarRotation);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiCheckBoxAdjustFlipH);
			this.stiGroupBoxAdjustment.Controls.Add(this.labelRotateAngle);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiGroupLine5);
			this.stiGroupBoxAdjustment.Controls.Add(this.label24);
			this.stiGroupBoxAdjustment.Controls.Add(this.trackBarBrightness);
			this.stiGroupBoxAdjustment.Controls.Add(this.stiButtonAdjustReset);
			this.stiGroupBoxAdjustment.DockPadding.Bottom = 6;
			this.stiGroupBoxAdjustment.DockPadding.Left = 6;
			this.stiGroupBoxAdjustment.DockPadding.Right = 6;
			this.stiGroupBoxAdjustment.DockPadding.Top = 16;
			this.stiGroupBoxAdjustment.Location = new System.Drawing.Point(8, 8);
			this.stiGroupBoxAdjustment.Name = "stiGroupBoxAdjustment";
			this.stiGroupBoxAdjustment.Size = new System.Drawing.Size(184, 384);
			this.stiGroupBoxAdjustment.TabIndex = 0;
			this.stiGroupBoxAdjustment.Text = "Image adjustment";
			// 
			// stiTextBoxContrast
			// 
			this.stiTextBoxContrast.Location = new System.Drawing.Point(128, 136);
			this.stiTextBoxContrast.Name = "stiTextBoxContrast";
			this.stiTextBoxContrast.Size = new System.Drawing.Size(32, 20);
			this.stiTextBoxContrast.TabIndex = 16;
			this.stiTextBoxContrast.Text = "100";
			this.stiTextBoxContrast.TextChanged += new System.EventHandler(this.stiTextBoxContrast_TextChanged);
			// 
			// stiTextBoxBrightness
			// 
			this.stiTextBoxBrightness.Location = new System.Drawing.Point(128, 64);
			this.stiTextBoxBrightness.Name = "stiTextBoxBrightness";
			this.stiTextBoxBrightness.Size = new System.Drawing.Size(32, 20);
			this.stiTextBoxBrightness.TabIndex = 15;
			this.stiTextBoxBrightness.Text = "100";
			this.stiTextBoxBrightness.TextChanged += new System.EventHandler(this.stiTextBoxBrightness_TextChanged);
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.trackBarContrast.LargeChange = 20;
			this.trackBarContrast.Location = new System.Drawing.Point(8, 160);
			this.trackBarContrast.Maximum = 200;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(168, 45);
			this.trackBarContrast.SmallChange = 10;
			this.trackBarContrast.TabIndex = 14;
			this.trackBarContrast.TickFrequency = 10;
			this.trackBarContrast.Value = 100;
			this.trackBarContrast.Scroll += new System.EventHandler(this.trackBarContrast_Scroll);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 136);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(112, 20);
			this.label23.TabIndex = 13;
			this.label23.Text = "Contrast (0 / 200%):";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiCheckBoxGrayscale
			// 
			this.stiCheckBoxGrayscale.Image = null;
			this.stiCheckBoxGrayscale.Location = new System.Drawing.Point(8, 208);
			this.stiCheckBoxGrayscale.Name = "stiCheckBoxGrayscale";
			this.stiCheckBoxGrayscale.Size = new System.Drawing.Size(152, 16);
			this.stiCheckBoxGrayscale.TabIndex = 12;
			this.stiCheckBoxGrayscale.Text = "Convert to grayscale";
			this.stiCheckBoxGrayscale.Click += new System.EventHandler(this.stiCheckBoxGrayscale_Click);
			// 
			// stiGroupLine6
			// 
			this.stiGroupLine6.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine6.Controls.Add(this.stiTextBox1);
			this.stiGroupLine6.Location = new System.Drawing.Point(8, 48);
			this.stiGroupLine6.Name = "stiGroupLine6";
			this.stiGroupLine6.Size = new System.Drawing.Size(168, 16);
			this.stiGroupLine6.TabIndex = 11;
			this.stiGroupLine6.Text = "Adjustment";
			// 
			// stiTextBox1
			// 
			this.stiTextBox1.Location = new System.Drawing.Point(112, 16);
			this.stiTextBox1.Name = "stiTextBox1";
			this.stiTextBox1.Size = new System.Drawing.Size(40, 20);
			this.stiTextBox1.TabIndex = 0;
			this.stiTextBox1.Text = "stiTextBox1";
			// 
			// stiTextBoxRotation
			// 
			this.stiTextBoxRotation.Location = new System.Drawing.Point(128, 256);
			this.stiTextBoxRotation.Name = "stiTextBoxRotation";
			this.stiTextBoxRotation.Size = new System.Drawing.Size(32, 20);
			this.stiTextBoxRotation.TabIndex = 6;
			this.stiTextBoxRotation.Text = "0";
			this.stiTextBoxRotation.TextChanged += new System.EventHandler(this.stiTextBoxRotation_TextChanged);
			// 
			// stiCheckBoxAdjustFlipV
			// 
			this.stiCheckBoxAdjustFlipV.Image = null;
			this.stiCheckBoxAdjustFlipV.Location = new System.Drawing.Point(16, 352);
			this.stiCheckBoxAdjustFlipV.Name = "stiCheckBoxAdjustFlipV";
			this.stiCheckBoxAdjustFlipV.Size = new System.Drawing.Size(136, 16);
			this.stiCheckBoxAdjustFlipV.TabIndex = 10;
			this.stiCheckBoxAdjustFlipV.Text = "Flip vertical";
			this.stiCheckBoxAdjustFlipV.Click += new System.EventHandler(this.stiCheckBoxAdjustFlipV_Click);
			// 
			// trackBarRotation
			// 
			this.trackBarRotation.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.trackBarRotation.LargeChange = 100;
			this.trackBarRotation.Location = new System.Drawing.Point(8, 280);
			this.trackBarRotation.Maximum = 1800;
			this.trackBarRotation.Minimum = -1800;
			this.trackBarRotation.Name = "trackBarRotation";
			this.trackBarRotation.Size = new System.Drawing.Size(168, 45);
			this.trackBarRotation.SmallChange = 5;
			this.trackBarRotation.TabIndex = 7;
			this.trackBarRotation.TickFrequency = 100;
			this.trackBarRotation.Scroll += new System.EventHandler(this.trackBarRotation_Scroll);
			// 
			// stiCheckBoxAdjustFlipH
			// 
			this.stiCheckBoxAdjustFlipH.Image = null;
			this.stiCheckBoxAdjustFlipH.Location = new System.Drawing.Point(16, 328);
			this.stiCheckBoxAdjustFlipH.Name = "stiCheckBoxAdjustFlipH";
			this.stiCheckBoxAdjustFlipH.Size = new System.Drawing.Size(136, 16);
			this.stiCheckBoxAdjustFlipH.TabIndex = 9;
			this.stiCheckBoxAdjustFlipH.Text = "Flip horizontal";
			this.stiCheckBoxAdjustFlipH.Click += new System.EventHandler(this.stiCheckBoxAdjustFlipH_Click);
			// 
			// labelRotateAngle
			// 
			this.labelRotateAngle.Location = new System.Drawing.Point(8, 256);
			this.labelRotateAngle.Name = "labelRotateAngle";
			this.labelRotateAngle.Size = new System.Drawing.Size(104, 20);
			this.labelRotateAngle.TabIndex = 5;
			this.labelRotateAngle.Text = "Angle (-180 / 180):";
			this.labelRotateAngle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiGroupLine5
			// 
			this.stiGroupLine5.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine5.Location = new System.Drawing.Point(8, 240);
			this.stiGroupLine5.Name = "stiGroupLine5";
			this.stiGroupLine5.Size = new System.Drawing.Size(168, 16);
			this.stiGroupLine5.TabIndex = 5;
			this.stiGroupLine5.Text = "Rotate/flip";
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 64);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(120, 20);
			this.label24.TabIndex = 4;
			this.label24.Text = "Brightness (0 / 200%):";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.trackBarBrightness.LargeChange = 20;
			this.trackBarBrightness.Location = new System.Drawing.Point(8, 88);
			this.trackBarBrightness.Maximum = 200;
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Size = new System.Drawing.Size(168, 45);
			this.trackBarBrightness.SmallChange = 10;
			this.trackBarBrightness.TabIndex = 3;
			this.trackBarBrightness.TickFrequency = 10;
			this.trackBarBrightness.Value = 100;
			this.trackBarBrightness.Scroll += new System.EventHandler(this.trackBarBrightness_Scroll);
			// 
			// stiButtonAdjustReset
			// 
			this.stiButtonAdjustReset.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonAdjustReset.Location = new System.Drawing.Point(8, 16);
			this.stiButtonAdjustReset.Name = "stiButtonAdjustReset";
			this.stiButtonAdjustReset.Size = new System.Drawing.Size(168, 24);
			this.stiButtonAdjustReset.TabIndex = 8;
			this.stiButtonAdjustReset.Text = "Reset all values";
			this.stiButtonAdjustReset.Click += new System.EventHandler(this.stiButtonAdjustReset_Click);
			// 
			// stiTabPage5
			// 
			this.stiTabPage5.Controls.Add(this.stiGroupBox3);
			this.stiTabPage5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.stiTabPage5.Location = new System.Drawing.Point(0, 0);
			this.stiTabPage5.Name = "stiTabPage5";
			this.stiTabPage5.Size = new System.Drawing.Size(200, 495);
			this.stiTabPage5.TabIndex = 4;
			this.stiTabPage5.Text = "Frame";
			this.stiTabPage5.TitleContextMenu = null;
			this.stiTabPage5.Visible = false;
			// 
			// stiGroupBox3
			// 
			this.stiGroupBox3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupBox3.Controls.Add(this.stiButtonFrBottom);
			this.stiGroupBox3.Controls.Add(this.stiButtonFrRight);
			this.stiGroupBox3.Controls.Add(this.stiButtonFrTop);
			this.stiGroupBox3.Controls.Add(this.stiButtonFrLeft);
			this.stiGroupBox3.Controls.Add(this.stiGroupLine10);
			this.stiGroupBox3.Controls.Add(this.stiGroupLine9);
			this.stiGroupBox3.Controls.Add(this.stiButtonFrAlignVer);
			this.stiGroupBox3.Controls.Add(this.stiButtonFrAlignHor);
			this.stiGroupBox3.Controls.Add(this.stiColorBoxImgBack);
			this.stiGroupBox3.Controls.Add(this.label10);
			this.stiGroupBox3.DockPadding.Bottom = 6;
			this.stiGroupBox3.DockPadding.Left = 6;
			this.stiGroupBox3.DockPadding.Right = 6;
			this.stiGroupBox3.DockPadding.Top = 16;
			this.stiGroupBox3.Location = new System.Drawing.Point(8, 8);
			this.stiGroupBox3.Name = "stiGroupBox3";
			this.stiGroupBox3.Size = new System.Drawing.Size(184, 232);
			this.stiGroupBox3.TabIndex = 10;
			this.stiGroupBox3.Text = "Frame settings";
			// 
			// stiButtonFrBottom
			// 
			this.stiButtonFrBottom.Location = new System.Drawing.Point(64, 200);
			this.stiButtonFrBottom.Name = "stiButtonFrBottom";
			this.stiButtonFrBottom.Size = new System.Drawing.Size(48, 18);
			this.stiButtonFrBottom.TabIndex = 18;
			this.stiButtonFrBottom.Text = "Bottom";
			this.stiButtonFrBottom.Click += new System.EventHandler(this.stiButtonFrBottom_Click);
			// 
			// stiButtonFrRight
			// 
			this.stiButtonFrRight.Location = new System.Drawing.Point(112, 184);
			this.stiButtonFrRight.Name = "stiButtonFrRight";
			this.stiButtonFrRight.Size = new System.Drawing.Size(48, 18);
			this.stiButtonFrRight.TabIndex = 17;
			this.stiButtonFrRight.Text = "Right";
			this.stiButtonFrRight.Click += new System.EventHandler(this.stiButtonFrRight_Click);
			// 
			// stiButtonFrTop
			// 
			this.stiButtonFrTop.Location = new System.Drawing.Point(64, 168);
			this.stiButtonFrTop.Name = "stiButtonFrTop";
			this.stiButtonFrTop.Size = new System.Drawing.Size(48, 18);
			this.stiButtonFrTop.TabIndex = 16;
			this.stiButtonFrTop.Text = "Top";
			this.stiButtonFrTop.Click += new System.EventHandler(this.stiButtonFrTop_Click);
			// 
			// stiButtonFrLeft
			// 
			this.stiButtonFrLeft.Location = new System.Drawing.Point(16, 184);
			this.stiButtonFrLeft.Name = "stiButtonFrLeft";
			this.stiButtonFrLeft.Size = new System.Drawing.Size(48, 18);
			this.stiButtonFrLeft.TabIndex = 15;
			this.stiButtonFrLeft.Text = "Left";
			this.stiButtonFrLeft.Click += new System.EventHandler(this.stiButtonFrLeft_Click);
			// 
			// stiGroupLine10
			// 
			this.stiGroupLine10.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine10.Location = new System.Drawing.Point(8, 152);
			this.stiGroupLine10.Name = "stiGroupLine10";
			this.stiGroupLine10.Size = new System.Drawing.Size(168, 16);
			this.stiGroupLine10.TabIndex = 14;
			this.stiGroupLine10.Text = "Align frame:";
			// 
			// stiGroupLine9
			// 
			this.stiGroupLine9.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiGroupLine9.Location = new System.Drawing.Point(8, 64);
			this.stiGroupLine9.Name = "stiGroupLine9";
			this.stiGroupLine9.Size = new System.Drawing.Size(168, 16);
			this.stiGroupLine9.TabIndex = 13;
			this.stiGroupLine9.Text = "Center frame:";
			// 
			// stiButtonFrAlignVer
			// 
			this.stiButtonFrAlignVer.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonFrAlignVer.Location = new System.Drawing.Point(8, 112);
			this.stiButtonFrAlignVer.Name = "stiButtonFrAlignVer";
			this.stiButtonFrAlignVer.Size = new System.Drawing.Size(168, 24);
			this.stiButtonFrAlignVer.TabIndex = 12;
			this.stiButtonFrAlignVer.Text = "Vertical";
			this.stiButtonFrAlignVer.Click += new System.EventHandler(this.stiButtonFrAlignVer_Click);
			// 
			// stiButtonFrAlignHor
			// 
			this.stiButtonFrAlignHor.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiButtonFrAlignHor.Location = new System.Drawing.Point(8, 80);
			this.stiButtonFrAlignHor.Name = "stiButtonFrAlignHor";
			this.stiButtonFrAlignHor.Size = new System.Drawing.Size(168, 24);
			this.stiButtonFrAlignHor.TabIndex = 11;
			this.stiButtonFrAlignHor.Text = "Horizontal";
			this.stiButtonFrAlignHor.Click += new System.EventHandler(this.stiButtonFrAlignHor_Click);
			// 
			// stiColorBoxImgBack
			// 
			this.stiColorBoxImgBack.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.stiColorBoxImgBack.BackColor = System.Drawing.SystemColors.Window;
			this.stiColorBoxImgBack.Location = new System.Drawing.Point(8, 32);
			this.stiColorBoxImgBack.Name = "stiColorBoxImgBack";
			this.stiColorBoxImgBack.SelectedColor = System.Drawing.Color.White;
			this.stiColorBoxImgBack.Size = new System.Drawing.Size(168, 20);
			this.stiColorBoxImgBack.TabIndex = 9;
			this.stiColorBoxImgBack.SelectedIndexChanged += new System.EventHandler(this.stiColorBoxImgBack_SelectedIndexChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 20);
			this.label10.TabIndex = 8;
			this.label10.Text = "Back color:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.Color.Black;
			this.splitter1.Location = new System.Drawing.Point(200, 24);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 517);
			this.splitter1.TabIndex = 7;
			this.splitter1.TabStop = false;
			// 
			// panelImage
			// 
			this.panelImage.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelImage.Controls.Add(this.pictureData);
			this.panelImage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelImage.Location = new System.Drawing.Point(203, 24);
			this.panelImage.Name = "panelImage";
			this.panelImage.Size = new System.Drawing.Size(485, 517);
			this.panelImage.TabIndex = 8;
			// 
			// pictureData
			// 
			this.pictureData.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.pictureData.Location = new System.Drawing.Point(8, 8);
			this.pictureData.Name = "pictureData";
			this.pictureData.Size = new System.Drawing.Size(472, 504);
			this.pictureData.TabIndex = 0;
			this.pictureData.Text = "pictureOut1";
			// 
			// openImgDialog
			// 
			this.openImgDialog.Filter = "Image files|*.jpg;*.bmp";
			this.openImgDialog.Multiselect = true;
			this.openImgDialog.Title = "Select image file(s)";
			// 
			// openLogoFile
			// 
			this.openLogoFile.Filter = "Image files|*.jpg;*.bmp;*.gif";
			this.openLogoFile.Title = "Select logo image";
			// 
			// Form1
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 541);
			this.Controls.Add(this.panelImage);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.stiTabControl1);
			this.Controls.Add(this.stiToolBar1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(468, 568);
			this.Name = "Form1";
			this.Text = "Smart Photo Prepare";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form1_Closing);
			this.stiToolBar1.ResumeLayout(false);
			this.stiTabControl1.ResumeLayout(false);
			this.stiTabPage1.ResumeLayout(false);
			this.stiTabPage2.ResumeLayout(false);
			this.stiGroupBox2.ResumeLayout(false);
			this.stiGroupBoxText.ResumeLayout(false);
			this.stiTabPage3.ResumeLayout(false);
			this.stiGroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarLogoTransparency)).EndInit();
			this.panelPct.ResumeLayout(false);
			this.stiTabPage4.ResumeLayout(false);
			this.stiGroupBoxAdjustment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			this.stiGroupLine6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarRotation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
			this.stiTabPage5.ResumeLayout(false);
			this.stiGroupBox3.ResumeLayout(false);
			this.panelImage.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
