/*
 * Lets the user choose how images are processed and, unless no-resize is chosen, a target size,
 * unit, orientation and print resolution, keeping the result in the public fields. UpdateFormat
 * copies those fields into the controls. The mode buttons, tree selection, orientation buttons and
 * Select write them back. Select or Cancel then closes the form with DialogResult OK or Cancel.
 * Size units travel as the texts of three hidden labels, which both build the tree item texts and
 * are matched again when an item is parsed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace PhotoPrepare
{
	public class SelFormatWizard : System.Windows.Forms.Form
	{
		public enum Orientation
		{
			Portrait = 0,
			Landscape = 1
		}

		public enum SelFormat
		{
			FormatNone = 0,
			ToPrint = 1,
			ToWeb = 2,
			ToMobileDevice = 3
		}
		
		public SelFormat m_nCurFormat;
		public ProcessMode m_nCurMode;
		public Shared.PhotoFormats.SizingMode m_nCurSize;
		public Orientation m_nOrientation;
		/// <summary>
		/// Width and height in the unit held by m_nCurSize. Select and tree parsing store the
		/// larger side as Width when landscape is checked, and the smaller side otherwise.
		/// </summary>
		public SizeF m_fFormatSize;
		public float m_fDPI;
		public enum ProcessMode
		{
			ModeNormal = 0,
			ModeCrop = 1,
			ModeNoResize = 2
		}
		private Shared.PhotoFormats.FormatsData m_FormatsList;

		#region Form Components
		private Stimulsoft.Controls.StiRadioButton stiRadioButtonModeNorm;
		private Stimulsoft.Controls.StiRadioButton stiRadioButtonModeCrop;
		private Stimulsoft.Controls.StiRadioButton stiRadioButtonModeNoResize;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Panel panelSizeParams;
		private Stimulsoft.Controls.StiGroupLine stiGroupLine1;
		private Stimulsoft.Controls.StiGroupLine stiGroupLine2;
		private Stimulsoft.Controls.StiRadioButton stiRadioOriPortrait;
		private Stimulsoft.Controls.StiRadioButton stiRadioOriLandscape;
		private Stimulsoft.Controls.StiTextBox stiTextBoxResolution;
		private System.Windows.Forms.Label label1;
		private Stimulsoft.Controls.StiTextBox stiTextBoxSizeW;
		private Stimulsoft.Controls.StiTextBox stiTextBoxSizeH;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label labelFormat;
		private Stimulsoft.Controls.StiButton stiButtonCancel;
		private System.Windows.Forms.Label labelCm;
		private System.Windows.Forms.Label labelInch;
		private System.Windows.Forms.Label labelPx;
		private System.Windows.Forms.TreeView treeViewItems;
		private System.Windows.Forms.ImageList imageListTreeItems;
		private Stimulsoft.Controls.StiButton stiButtonSelect;
		#endregion
		
		#region	Form Initialization
		public SelFormatWizard()
		{
			InitializeComponent();

			// The predefined formats, under a node for each group, in the text that
			// ParseSelectedItem reads, e.g. "15.2x10.2 cm".
			m_FormatsList = new Shared.PhotoFormats.FormatsData();
			m_FormatsList.Load();
			for (int i = 0; i < m_FormatsList.GetCount(); i++)
			{
				Shared.PhotoFormats.FormatInfo fi = m_FormatsList.GetItem(i);
				TreeNode groupNode = null;
				// Linear search for an existing group node, so groups get nodes in the order their
				// first format appears.
				foreach (TreeNode node in treeViewItems.Nodes)
				{
					if (node.Text == fi.sGroup)
						groupNode = node;
				}
				if (groupNode == null)
					groupNode = treeViewItems.Nodes.Add(fi.sGroup);
				string sItem = fi.ToString() + " " + GetSizeStr(fi.nFormatSizing);
				if (fi.sFormatName.Length > 0)
					sItem += " " + fi.sFormatName;
				groupNode.Nodes.Add(sItem);
			}
			treeViewItems.ExpandAll();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelFormatWizard));
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.stiRadioButtonModeNoResize = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioButtonModeCrop = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioButtonModeNorm = new Stimulsoft.Controls.StiRadioButton();
			this.treeViewItems = new System.Windows.Forms.TreeView();
			this.imageListTreeItems = new System.Windows.Forms.ImageList(this.components);
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.stiRadioOriPortrait = new Stimulsoft.Controls.StiRadioButton();
			this.stiRadioOriLandscape = new Stimulsoft.Controls.StiRadioButton();
			this.stiTextBoxResolution = new Stimulsoft.Controls.StiTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.stiButtonSelect = new Stimulsoft.Controls.StiButton();
			this.panelSizeParams = new System.Windows.Forms.Panel();
			this.labelPx = new System.Windows.Forms.Label();
			this.labelInch = new System.Windows.Forms.Label();
			this.labelCm = new System.Windows.Forms.Label();
			this.labelFormat = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.stiTextBoxSizeH = new Stimulsoft.Controls.StiTextBox();
			this.stiTextBoxSizeW = new Stimulsoft.Controls.StiTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.stiGroupLine1 = new Stimulsoft.Controls.StiGroupLine();
			this.stiGroupLine2 = new Stimulsoft.Controls.StiGroupLine();
			this.stiButtonCancel = new Stimulsoft.Controls.StiButton();
			this.panelSizeParams.SuspendLayout();
			this.SuspendLayout();
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 40);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(480, 32);
			this.label4.TabIndex = 6;
			this.label4.Text = "The main mode. Using the frame, you can select needed area, and the image will be" +
				" resized to selected format. This mode allow packet processing, olny if images h" +
				"ave the same size.";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(480, 48);
			this.label3.TabIndex = 5;
			this.label3.Text = "This mode allow to save image in different formats, but the image will not be res" +
				"ized. Thats recommended, if you want to minimize the lost of the image quality (" +
				"recommeded for top-level cameras and lenses). This mode allow packet processing," +
				" olny if images have the same size.";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(464, 32);
			this.label2.TabIndex = 4;
			this.label2.Text = "This mode is recommeded, if you want to add text or logo on the image, but doesn" +
				"\'t want to change its size. Ths mode allows packet processing.";
			// 
			// stiRadioButtonModeNoResize
			// 
			this.stiRadioButtonModeNoResize.Flat = true;
			this.stiRadioButtonModeNoResize.Image = null;
			this.stiRadioButtonModeNoResize.Location = new System.Drawing.Point(16, 152);
			this.stiRadioButtonModeNoResize.Name = "stiRadioButtonModeNoResize";
			this.stiRadioButtonModeNoResize.Size = new System.Drawing.Size(136, 16);
			this.stiRadioButtonModeNoResize.TabIndex = 3;
			this.stiRadioButtonModeNoResize.Text = "No crop or resize.";
			this.stiRadioButtonModeNoResize.Click += new System.EventHandler(this.stiRadioButtonModeNoResize_Click);
			// 
			// stiRadioButtonModeCrop
			// 
			this.stiRadioButtonModeCrop.Flat = true;
			this.stiRadioButtonModeCrop.Image = null;
			this.stiRadioButtonModeCrop.Location = new System.Drawing.Point(16, 80);
			this.stiRadioButtonModeCrop.Name = "stiRadioButtonModeCrop";
			this.stiRadioButtonModeCrop.Size = new System.Drawing.Size(128, 16);
			this.stiRadioButtonModeCrop.TabIndex = 2;
			this.stiRadioButtonModeCrop.Text = "Crop only.";
			this.stiRadioButtonModeCrop.Click += new System.EventHandler(this.stiRadioButtonModeCrop_Click);
			// 
			// stiRadioButtonModeNorm
			// 
			this.stiRadioButtonModeNorm.Checked = true;
			this.stiRadioButtonModeNorm.Flat = true;
			this.stiRadioButtonModeNorm.Image = null;
			this.stiRadioButtonModeNorm.Location = new System.Drawing.Point(16, 24);
			this.stiRadioButtonModeNorm.Name = "stiRadioButtonModeNorm";
			this.stiRadioButtonModeNorm.Size = new System.Drawing.Size(136, 16);
			this.stiRadioButtonModeNorm.TabIndex = 1;
			this.stiRadioButtonModeNorm.TabStop = true;
			this.stiRadioButtonModeNorm.Text = "Crop and resize.";
			this.stiRadioButtonModeNorm.Click += new System.EventHandler(this.stiRadioButtonModeNorm_Click);
			// 
			// treeViewItems
			// 
			this.treeViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.treeViewItems.HideSelection = false;
			this.treeViewItems.ImageIndex = -1;
			this.treeViewItems.Location = new System.Drawing.Point(8, 8);
			this.treeViewItems.Name = "treeViewItems";
			this.treeViewItems.SelectedImageIndex = -1;
			this.treeViewItems.Size = new System.Drawing.Size(232, 128);
			this.treeViewItems.TabIndex = 1;
			this.treeViewItems.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewItems_AfterSelect);
			// 
			// imageListTreeItems
			// 
			this.imageListTreeItems.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListTreeItems.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListTreeItems.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeItems.ImageStream")));
			this.imageListTreeItems.TransparentColor = System.Drawing.Color.White;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(384, 80);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(48, 20);
			this.label11.TabIndex = 28;
			this.label11.Text = "dpi";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(256, 40);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 16);
			this.label12.TabIndex = 23;
			this.label12.Text = "Orientation:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiRadioOriPortrait
			// 
			this.stiRadioOriPortrait.Flat = true;
			this.stiRadioOriPortrait.Image = null;
			this.stiRadioOriPortrait.Location = new System.Drawing.Point(344, 56);
			this.stiRadioOriPortrait.Name = "stiRadioOriPortrait";
			this.stiRadioOriPortrait.Size = new System.Drawing.Size(64, 16);
			this.stiRadioOriPortrait.TabIndex = 10;
			this.stiRadioOriPortrait.Text = "Portrait";
			this.stiRadioOriPortrait.Click += new System.EventHandler(this.stiRadioOriPortrait_Click);
			// 
			// stiRadioOriLandscape
			// 
			this.stiRadioOriLandscape.Checked = true;
			this.stiRadioOriLandscape.Flat = true;
			this.stiRadioOriLandscape.Image = null;
			this.stiRadioOriLandscape.Location = new System.Drawing.Point(344, 40);
			this.stiRadioOriLandscape.Name = "stiRadioOriLandscape";
			this.stiRadioOriLandscape.Size = new System.Drawing.Size(80, 16);
			this.stiRadioOriLandscape.TabIndex = 9;
			this.stiRadioOriLandscape.TabStop = true;
			this.stiRadioOriLandscape.Text = "Landscape";
			this.stiRadioOriLandscape.Click += new System.EventHandler(this.stiRadioOriLandscape_Click);
			// 
			// stiTextBoxResolution
			// 
			this.stiTextBoxResolution.Location = new System.Drawing.Point(344, 80);
			this.stiTextBoxResolution.Name = "stiTextBoxResolution";
			this.stiTextBoxResolution.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxResolution.TabIndex = 22;
			this.stiTextBoxResolution.Text = "300";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(256, 80);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(88, 20);
			this.label16.TabIndex = 24;
			this.label16.Text = "Print resolution:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiButtonSelect
			// 
			this.stiButtonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.stiButtonSelect.Location = new System.Drawing.Point(344, 368);
			this.stiButtonSelect.Name = "stiButtonSelect";
			this.stiButtonSelect.Size = new System.Drawing.Size(72, 24);
			this.stiButtonSelect.TabIndex = 30;
			this.stiButtonSelect.Text = "Select";
			this.stiButtonSelect.Click += new System.EventHandler(this.stiButtonSelect_Click);
			// 
			// panelSizeParams
			// 
			this.panelSizeParams.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.panelSizeParams.Controls.Add(this.labelPx);
			this.panelSizeParams.Controls.Add(this.labelInch);
			this.panelSizeParams.Controls.Add(this.labelCm);
			this.panelSizeParams.Controls.Add(this.labelFormat);
			this.panelSizeParams.Controls.Add(this.label5);
			this.panelSizeParams.Controls.Add(this.stiTextBoxSizeH);
			this.panelSizeParams.Controls.Add(this.stiTextBoxSizeW);
			this.panelSizeParams.Controls.Add(this.label1);
			this.panelSizeParams.Controls.Add(this.stiRadioOriLandscape);
			this.panelSizeParams.Controls.Add(this.stiRadioOriPortrait);
			this.panelSizeParams.Controls.Add(this.treeViewItems);
			this.panelSizeParams.Controls.Add(this.label11);
			this.panelSizeParams.Controls.Add(this.stiTextBoxResolution);
			this.panelSizeParams.Controls.Add(this.label16);
			this.panelSizeParams.Controls.Add(this.label12);
			this.panelSizeParams.Location = new System.Drawing.Point(8, 224);
			this.panelSizeParams.Name = "panelSizeParams";
			this.panelSizeParams.Size = new System.Drawing.Size(496, 144);
			this.panelSizeParams.TabIndex = 31;
			// 
			// labelPx
			// 
			this.labelPx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelPx.Location = new System.Drawing.Point(448, 80);
			this.labelPx.Name = "labelPx";
			this.labelPx.Size = new System.Drawing.Size(32, 16);
			this.labelPx.TabIndex = 36;
			this.labelPx.Text = "px";
			this.labelPx.Visible = false;
			// 
			// labelInch
			// 
			this.labelInch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelInch.Location = new System.Drawing.Point(448, 64);
			this.labelInch.Name = "labelInch";
			this.labelInch.Size = new System.Drawing.Size(32, 16);
			this.labelInch.TabIndex = 35;
			this.labelInch.Text = "inch";
			this.labelInch.Visible = false;
			// 
			// labelCm
			// 
			this.labelCm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelCm.Location = new System.Drawing.Point(448, 48);
			this.labelCm.Name = "labelCm";
			this.labelCm.Size = new System.Drawing.Size(40, 16);
			this.labelCm.TabIndex = 34;
			this.labelCm.Text = "cm";
			this.labelCm.Visible = false;
			// 
			// labelFormat
			// 
			this.labelFormat.Location = new System.Drawing.Point(440, 16);
			this.labelFormat.Name = "labelFormat";
			this.labelFormat.Size = new System.Drawing.Size(48, 20);
			this.labelFormat.TabIndex = 33;
			this.labelFormat.Text = "cm";
			this.labelFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(384, 16);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(16, 20);
			this.label5.TabIndex = 32;
			this.label5.Text = "x";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// stiTextBoxSizeH
			// 
			this.stiTextBoxSizeH.Location = new System.Drawing.Point(400, 16);
			this.stiTextBoxSizeH.Name = "stiTextBoxSizeH";
			this.stiTextBoxSizeH.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxSizeH.TabIndex = 31;
			this.stiTextBoxSizeH.Text = "10,2";
			// 
			// stiTextBoxSizeW
			// 
			this.stiTextBoxSizeW.Location = new System.Drawing.Point(344, 16);
			this.stiTextBoxSizeW.Name = "stiTextBoxSizeW";
			this.stiTextBoxSizeW.Size = new System.Drawing.Size(40, 20);
			this.stiTextBoxSizeW.TabIndex = 30;
			this.stiTextBoxSizeW.Text = "15,2";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(256, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 29;
			this.label1.Text = "Selected format:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// stiGroupLine1
			// 
			this.stiGroupLine1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.stiGroupLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine1.Location = new System.Drawing.Point(8, 208);
			this.stiGroupLine1.Name = "stiGroupLine1";
			this.stiGroupLine1.Size = new System.Drawing.Size(488, 16);
			this.stiGroupLine1.TabIndex = 32;
			this.stiGroupLine1.Text = "Available formats:";
			// 
			// stiGroupLine2
			// 
			this.stiGroupLine2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.stiGroupLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.stiGroupLine2.Location = new System.Drawing.Point(8, 8);
			this.stiGroupLine2.Name = "stiGroupLine2";
			this.stiGroupLine2.Size = new System.Drawing.Size(488, 16);
			this.stiGroupLine2.TabIndex = 33;
			this.stiGroupLine2.Text = "Select image processing mode";
			// 
			// stiButtonCancel
			// 
			this.stiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.stiButtonCancel.Location = new System.Drawing.Point(424, 368);
			this.stiButtonCancel.Name = "stiButtonCancel";
			this.stiButtonCancel.Size = new System.Drawing.Size(72, 24);
			this.stiButtonCancel.TabIndex = 34;
			this.stiButtonCancel.Text = "Cancel";
			this.stiButtonCancel.Click += new System.EventHandler(this.stiButtonCancel_Click);
			// 
			// SelFormatWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(506, 402);
			this.Controls.Add(this.stiButtonCancel);
			this.Controls.Add(this.stiGroupLine2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.stiRadioButtonModeNoResize);
			this.Controls.Add(this.stiRadioButtonModeCrop);
			this.Controls.Add(this.stiRadioButtonModeNorm);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.stiGroupLine1);
			this.Controls.Add(this.panelSizeParams);
			this.Controls.Add(this.stiButtonSelect);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(512, 400);
			this.Name = "SelFormatWizard";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Output format selection wizard";
			this.panelSizeParams.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

		/// <summary>
		/// Orientation is derived from the size, not read from m_nOrientation, so a square size
		/// such as 10x10 shows as landscape. The size panel is disabled only for no-resize.
		/// </summary>
		public void UpdateFormat()
		{
			stiTextBoxSizeW.Text = m_fFormatSize.Width.ToString();
			stiTextBoxSizeH.Text = m_fFormatSize.Height.ToString();
			
			stiRadioOriLandscape.Checked = m_fFormatSize.Width >= m_fFormatSize.Height;
			stiRadioOriPortrait.Checked = !stiRadioOriLandscape.Checked;
			m_nOrientation = stiRadioOriLandscape.Checked ? Orientation.Landscape : Orientation.Portrait;

			stiRadioButtonModeNorm.Checked = m_nCurMode == ProcessMode.ModeNormal;
			stiRadioButtonModeCrop.Checked = m_nCurMode == ProcessMode.ModeCrop;
			stiRadioButtonModeNoResize.Checked = m_nCurMode == ProcessMode.ModeNoResize;
			panelSizeParams.Enabled = m_nCurMode != ProcessMode.ModeNoResize;

			stiTextBoxResolution.Text = m_fDPI.ToString();

			labelFormat.Text = GetSizeStr(m_nCurSize);
		}
		
		private void ShowSizeMode()
		{
			labelFormat.Text = GetSizeStr(m_nCurSize); 
		}

		/// <summary>
		/// The unit texts are read from the hidden labels, so editing labelCm, labelInch or labelPx
		/// changes both the tree item texts and what ParseSelectedItem accepts. Any other mode
		/// yields an empty string.
		/// </summary>
		private string GetSizeStr(Shared.PhotoFormats.SizingMode size)
		{
			switch(size)
			{
				case Shared.PhotoFormats.SizingMode.SizeCm:
				{				
					return labelCm.Text;
				}
				case Shared.PhotoFormats.SizingMode.SizePx:
				{
					return labelPx.Text;
				}
				case Shared.PhotoFormats.SizingMode.SizeInch:
				{
					return labelInch.Text;
				}
				default:
				{
					return "";
				}
			}
		}

		
		/// <summary>
		/// Both crop modes enable the size panel and no-resize disables it, matching what
		/// UpdateFormat sets.
		/// </summary>
		private void stiRadioButtonModeNorm_Click(object sender, System.EventArgs e)
		{
			m_nCurMode = ProcessMode.ModeNormal;
			panelSizeParams.Enabled = true;
		}

		private void stiRadioButtonModeCrop_Click(object sender, System.EventArgs e)
		{
			m_nCurMode = ProcessMode.ModeCrop;
			panelSizeParams.Enabled = true;
		}

		private void stiRadioButtonModeNoResize_Click(object sender, System.EventArgs e)
		{
			m_nCurMode = ProcessMode.ModeNoResize;
			panelSizeParams.Enabled = false;
		}

		private void stiButtonCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void stiButtonSelect_Click(object sender, System.EventArgs e)
		{
			double fW = 0, fH = 0, fRes = 0;
			try
			{
				fW = Convert.ToDouble(stiTextBoxSizeW.Text);
				fH = Convert.ToDouble(stiTextBoxSizeH.Text);
				fRes = Convert.ToDouble(stiTextBoxResolution.Text);
			} 
			catch {}

			// A zero or unparsable resolution keeps the previous m_fDPI.
			if (fRes != 0)
				m_fDPI = (float)fRes;

			// In no-resize mode the size boxes are neither checked nor stored.
			if (m_nCurMode != ProcessMode.ModeNoResize)
			{
				if (fW == 0 || fH == 0)
				{
					Misc.MsgBox.ShowMessageBox(this,"Image size cannot be zero.", "Warning");
					if (fW == 0)
						stiTextBoxSizeW.Focus();
					else 
						stiTextBoxSizeH.Focus();
					return;
				}

				// Landscape stores the larger value as width, so 10.2 and 15.2 give 15.2 x 10.2,
				// while portrait gives 10.2 x 15.2.
				if (stiRadioOriLandscape.Checked)
				{
					m_fFormatSize.Width = Math.Max((float)fW, (float)fH);
					m_fFormatSize.Height = Math.Min((float)fW, (float)fH);	
				}
				else 
				{
					m_fFormatSize.Width = Math.Min((float)fW, (float)fH);
					m_fFormatSize.Height = Math.Max((float)fW, (float)fH);
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}

		private void treeViewItems_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			string sKey = treeViewItems.SelectedNode.Text;
			
			if (sKey != null)
				ParseSelectedItem(sKey);
		}

		/// <summary>
		/// Finds the first run of number, divider, number, where each number is digits optionally
		/// joined to further digits by non-word characters, and splits that run at the divider.
		/// Group nodes, items without such a run, and items with a zero or unparsable side leave
		/// all state unchanged.
		/// </summary>
		private void ParseSelectedItem(string sItem)
		{
		
			Regex r = new Regex(@"\d+(\W*\d+)*" + Shared.PhotoFormats.FormatInfo.divider + @"\d+(\W*\d+)*");
			Match m = r.Match(sItem);
			
			if (!m.Success)
				return;

			double fW = 0, fH = 0;		
			string sTempD = @""+ Shared.PhotoFormats.FormatInfo.divider;
			Regex rDivide = new Regex(sTempD);
			string[] words = rDivide.Split(m.Value);
			if (words.Length == 2)
			{
				try
				{
					fW = Convert.ToDouble(words[0]);
					fH = Convert.ToDouble(words[1]);
				} 
				catch {}
			}

			if (fW == 0 || fH == 0)
				return;

			// The unit must be the second whitespace-separated word, which holds only while the
			// size text before it contains no whitespace.
			Regex rSplit = new Regex(@"\s");					
			words = rSplit.Split(sItem);
			
			if (words.Length >= 2)
			{
				string sSizeMode = words[1];
				Shared.PhotoFormats.SizingMode[] mode = 
					new Shared.PhotoFormats.SizingMode[3];
				mode[0] = Shared.PhotoFormats.SizingMode.SizeCm;
				mode[1] = Shared.PhotoFormats.SizingMode.SizeInch;
				mode[2] = Shared.PhotoFormats.SizingMode.SizePx;
				// Only a word equal to one of the three unit texts updates the unit, the stored
				// size and the boxes. Otherwise nothing changes.
				foreach(Shared.PhotoFormats.SizingMode md in mode)
				{
					if (sSizeMode == GetSizeStr(md))
					{
						m_nCurSize = md;
						if (stiRadioOriLandscape.Checked)
						{
							m_fFormatSize.Width = Math.Max((float)fW, (float)fH);
							m_fFormatSize.Height = Math.Min((float)fW, (float)fH);	
						}
						else 
						{
							m_fFormatSize.Width = Math.Min((float)fW, (float)fH);
							m_fFormatSize.Height = Math.Max((float)fW, (float)fH);
						}

						stiTextBoxSizeW.Text = m_fFormatSize.Width.ToString();
						stiTextBoxSizeH.Text = m_fFormatSize.Height.ToString();
			
						ShowSizeMode();
						return;										
					}
				}
			}
		}

		private void stiRadioOriLandscape_Click(object sender, System.EventArgs e)
		{
			SetOrientation();
		}

		private void stiRadioOriPortrait_Click(object sender, System.EventArgs e)
		{
			SetOrientation();
		}

		/// <summary>
		/// Reorders the values already typed in the boxes rather than m_fFormatSize, so the stored
		/// size changes only on Select or a tree selection. If either box is zero or unparsable,
		/// the texts are left as typed, but m_nOrientation still follows the checked button.
		/// </summary>
		private void SetOrientation()
		{
			double fW = 0, fH = 0;
			try
			{
				fW = Convert.ToDouble(stiTextBoxSizeW.Text);
				fH = Convert.ToDouble(stiTextBoxSizeH.Text);
			} 
			catch {}

			if (fW != 0 && fH != 0)
			{
				if (stiRadioOriLandscape.Checked)
				{
					stiTextBoxSizeW.Text = Math.Max((float)fW, (float)fH).ToString();
					stiTextBoxSizeH.Text = Math.Min((float)fW, (float)fH).ToString();
				}
				else 
				{
					stiTextBoxSizeW.Text = Math.Min((float)fW, (float)fH).ToString();
					stiTextBoxSizeH.Text = Math.Max((float)fW, (float)fH).ToString();
				}
			}

			m_nOrientation = stiRadioOriLandscape.Checked ? Orientation.Landscape : Orientation.Portrait;
		}
	}
}
