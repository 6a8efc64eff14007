/*
 * Shows a checklist of source and destination image files and converts the checked ones in the
 * background. Callers add FileItem entries with AddItem and then call InitList to fill the rows.
 * Start gathers the checked rows and records their row numbers in processedIndices. It then runs
 * processFilesThread on a thread-pool thread. That thread calls GenerateImage once per file and
 * marshals each success, and then the end of the run, back to the UI thread. While a run is in
 * progress, both buttons are disabled and the window refuses to close.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Resources;
using System.Windows.Forms;
using Misc;
using Stimulsoft.Controls;

namespace PhotoPrepare
{
	/// <summary>
	/// Summary description for Processing.
	/// </summary>
	public class FilesProcessing : Form
	{
		private StiButton stiButtonStart;
		private StiButton stiButtonCancel;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private PictureOut pictureData;
		private ListView listViewFiles;
		private Label label1;
		private StiCheckBox stiCheckBoxPutEXIF;
		private ArrayList filesList;
		/// <summary>
		/// Maps a position in the lists passed to the worker to its list view row. For example, if
		/// rows 0, 1 and 2 exist and row 1 is unchecked, this holds [0, 2], so worker position 1
		/// colors row 2.
		/// </summary>
		private ArrayList processedIndices = new ArrayList();

		public class FileItem
		{
			public string fSrc;
			public string fDst;
			public string sFormat;

			public FileItem()
			{
			}
		}

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Class constructor
		public FilesProcessing(PictureOut pData)
		{
			InitializeComponent();
			this.pictureData = pData;

			filesList = new ArrayList();
		}
		#endregion

		#region Methods.Public
		public void AddItem(FileItem fItem)
		{
			filesList.Add(fItem);
		}

		public void InitList()
		{
			for(int i = 0; i < filesList.Count; i++)
			{
				FileItem fItem = filesList[i] as FileItem;
				// The as cast yields null for entries that are not FileItem, and those entries are
				// skipped. Each call appends rows, so calling this twice lists every file twice.
				if (fItem != null)
				{
					ListViewItem lvItem = listViewFiles.Items.Add(fItem.fSrc);
					lvItem.SubItems.Add(fItem.fDst);
					lvItem.SubItems.Add(fItem.sFormat);
					lvItem.Checked = true;
				} 
			}
		}
		#endregion

		#region Interface
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region private   void InitializeComponent()
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FilesProcessing));
			this.listViewFiles = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.stiButtonStart = new Stimulsoft.Controls.StiButton();
			this.stiButtonCancel = new Stimulsoft.Controls.StiButton();
			this.label1 = new System.Windows.Forms.Label();
			this.stiCheckBoxPutEXIF = new Stimulsoft.Controls.StiCheckBox();
			this.stiCheckBoxAutoOpen = new Stimulsoft.Controls.StiCheckBox();
			this.SuspendLayout();
			// 
			// listViewFiles
			// 
			this.listViewFiles.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.listViewFiles.CheckBoxes = true;
			this.listViewFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																																										 this.columnHeader1,
																																										 this.columnHeader2,
																																										 this.columnHeader3});
			this.listViewFiles.FullRowSelect = true;
			this.listViewFiles.GridLines = true;
			this.listViewFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewFiles.Location = new System.Drawing.Point(8, 24);
			this.listViewFiles.Name = "listViewFiles";
			this.listViewFiles.Size = new System.Drawing.Size(552, 104);
			this.listViewFiles.TabIndex = 0;
			this.listViewFiles.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Source file";
			this.columnHeader1.Width = 216;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Destination file";
			this.columnHeader2.Width = 239;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Format";
			this.columnHeader3.Width = 92;
			// 
			// stiButtonStart
			// 
			this.stiButtonStart.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.stiButtonStart.Location = new System.Drawing.Point(392, 161);
			this.stiButtonStart.Name = "stiButtonStart";
			this.stiButtonStart.Size = new System.Drawing.Size(80, 24);
			this.stiButtonStart.TabIndex = 1;
			this.stiButtonStart.Text = "Start";
			this.stiButtonStart.Click += new System.EventHandler(this.stiButtonStart_Click);
			// 
			// stiButtonCancel
			// 
			this.stiButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.stiButtonCancel.Location = new System.Drawing.Point(480, 161);
			this.stiButtonCancel.Name = "stiButtonCancel";
			this.stiButtonCancel.Size = new System.Drawing.Size(80, 24);
			this.stiButtonCancel.TabIndex = 2;
			this.stiButtonCancel.Text = "Close";
			this.stiButtonCancel.Click += new System.EventHandler(this.stiButtonCancel_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(552, 16);
			this.label1.TabIndex = 3;
			this.label1.Text = "Program is ready to process your images.  Check the files, you want to proceed. T" +
				"hen click \"Start\" to begin.";
			// 
			// stiCheckBoxPutEXIF
			// 
			this.stiCheckBoxPutEXIF.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.stiCheckBoxPutEXIF.Checked = true;
			this.stiCheckBoxPutEXIF.CheckState = System.Windows.Forms.CheckState.Checked;
			this.stiCheckBoxPutEXIF.Image = null;
			this.stiCheckBoxPutEXIF.Location = new System.Drawing.Point(8, 136);
			this.stiCheckBoxPutEXIF.Name = "stiCheckBoxPutEXIF";
			this.stiCheckBoxPutEXIF.Size = new System.Drawing.Size(248, 16);
			this.stiCheckBoxPutEXIF.TabIndex = 4;
			this.stiCheckBoxPutEXIF.Text = "Put EXIF image information in output files";
			// 
			// stiCheckBoxAutoOpen
			// 
			this.stiCheckBoxAutoOpen.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.stiCheckBoxAutoOpen.Checked = true;
			this.stiCheckBoxAutoOpen.CheckState = System.Windows.Forms.CheckState.Checked;
			this.stiCheckBoxAutoOpen.Image = null;
			this.stiCheckBoxAutoOpen.Location = new System.Drawing.Point(408, 136);
			this.stiCheckBoxAutoOpen.Name = "stiCheckBoxAutoOpen";
			this.stiCheckBoxAutoOpen.Size = new System.Drawing.Size(168, 16);
			this.stiCheckBoxAutoOpen.TabIndex = 5;
			this.stiCheckBoxAutoOpen.Text = "Auto open processed images";
			// 
			// FilesProcessing
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(568, 190);
			this.Controls.Add(this.stiCheckBoxAutoOpen);
			this.Controls.Add(this.stiCheckBoxPutEXIF);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.stiButtonCancel);
			this.Controls.Add(this.stiButtonStart);
			this.Controls.Add(this.listViewFiles);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new System.Drawing.Size(500, 150);
			this.Name = "FilesProcessing";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Images convert";
			this.ResumeLayout(false);
		}
		#endregion

		#region EventHandlers
		private void stiButtonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The title bar's close box is refused while converting, as the disabled Close is.
			if (!stiButtonCancel.Enabled)
				e.Cancel = true;
			// The base call comes after e.Cancel is set, so Closing subscribers see the refusal.
			base.OnClosing(e);
		}

		private delegate void ProcessFilesThreadDelegate(StringCollection sFilesSrc, StringCollection sFilesDst, bool bPutExif, int nJpegComprLevel);
		/// <summary>
		/// This is read at the moment Start is clicked and passed by value, so changing it during a
		/// run does not affect that run.
		/// </summary>
		public int jpegCompressionLevel = Form1.PhotoPrepareOptions.jpegCompressionDef;
		/// <summary>
		/// Written only by the worker thread and read in EndThreadUpdate. That read happens after
		/// the last Invoke, so the final count is visible.
		/// </summary>
		private int nCountProceed = 0;
		private StiCheckBox stiCheckBoxAutoOpen;

		private void stiButtonStart_Click(object sender, EventArgs e)
		{
			StringCollection oSrcFiles = new StringCollection();
			StringCollection oDstFiles = new StringCollection();
			// Cleared so that row numbers from an earlier run do not map the new run's positions.
			processedIndices.Clear();
			ListViewItem lvItem = null;
			for(int i = 0; i < listViewFiles.Items.Count; i++)
			{
				lvItem = listViewFiles.Items[i];
				if (lvItem !=null && lvItem.Checked == true)
				{
					oSrcFiles.Add(lvItem.Text);
					// SubItems[1] is the destination column, in the order that InitList added the
					// subitems.
					oDstFiles.Add(lvItem.SubItems[1].Text);
					processedIndices.Add(i);
				}
			}
			if (oSrcFiles.Count == 0)
			{
				MsgBox.ShowMessageBox(this, "No files checked", "Warning");
				return;
			}

			// Course to wait
			this.Cursor = Cursors.WaitCursor;
			// Disable buttons
			stiButtonStart.Enabled = false;
			stiButtonCancel.Enabled = false;
			// Start asynchronous Thread
			ProcessFilesThreadDelegate d = new ProcessFilesThreadDelegate(this.processFilesThread);
			// Returns at once so the form stays responsive. The worker reports back only through
			// Invoke.
			d.BeginInvoke(oSrcFiles, oDstFiles, stiCheckBoxPutEXIF.Checked, jpegCompressionLevel, null, null);
		}

#endregion

		private delegate void UpdateItemSuccessDelegate(int nItem);
		private delegate void EndThreadUpdateDelegate();
		private void processFilesThread(StringCollection sFilesSrc, StringCollection sFilesDst, bool bPutExif, int nJpegComprLevel)
		{
			nCountProceed = 0;
			for(int i = 0; i < sFilesSrc.Count; i++)
			{
				string sSrc = sFilesSrc[i];
				string sDst = sFilesDst[i];
				bool bResult = false;
				try
				{
					// Any exception counts as a failure, so that row stays uncolored and is not
					// counted.
					bResult = pictureData.GenerateImage(sSrc, sDst, bPutExif, nJpegComprLevel);
				}
				catch
				{
				}

				if (bResult)
				{
					// Update list and form
					UpdateItemSuccessDelegate d = new UpdateItemSuccessDelegate(UpdateItemSuccess);
					// Invoke blocks until the UI thread has updated the row, so rows update in
					// file order and only on the UI thread.
					this.Invoke(d, new object [] {i});
					nCountProceed++;
				}
			}
			this.Invoke(new EndThreadUpdateDelegate(EndThreadUpdate));
		}

		private void EndThreadUpdate()
		{
			// Back cursor
			this.Cursor = Cursors.Default;
			// Enable buttons
			stiButtonStart.Enabled = true;
			stiButtonCancel.Enabled = true;
			// Display message
			MsgBox.ShowMessageBox(this, nCountProceed + " file(s) saved.", "Complete");
		}

		private void UpdateItemSuccess(int nItem)
		{
			try
			{
				// A position beyond processedIndices is used as a raw row number instead.
				if (nItem < processedIndices.Count)
					nItem = (int)processedIndices[nItem];
				listViewFiles.Items[nItem].ForeColor = Color.Green;
				if (stiCheckBoxAutoOpen.Checked)
				{
					string sFileName = listViewFiles.Items[nItem].SubItems[1].Text;
					// Any failure to color the row or open the file is swallowed, so the rest of
					// the run continues.
					Misc.Utils.ShellOpen(sFileName);
				}
			}
			catch
			{}
		}
	}
}
