/*
 * Provides a dialog for picking a JPEG compression level between 20 and 100. A caller sets the
 * current level with SetJpegCompressionVal, shows the dialog, and on OK reads the level back
 * through GetJpegCompressionVal. The track bar's handler keeps nJpegLevel and the read-only text
 * box in step with the slider.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Stimulsoft.Controls;

namespace PhotoPrepare
{
	/// <summary>
	/// Summary description for Options.
	/// </summary>
	public class Options : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxJpegLevel;
		private System.Windows.Forms.TrackBar trackBarJpegLevel;
		private StiButton stiButtonSave;
		private System.Windows.Forms.Label label2;
		private StiButton stiButtonCancel;
		/// <summary>
		/// Holds the chosen level. SetJpegCompressionVal and the track bar handler update it.
		/// </summary>
		public int nJpegLevel = 80;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Options()
		{
			InitializeComponent();
			this.DialogResult = DialogResult.Cancel;
		}

		public void SetJpegCompressionVal(int nLevel)
		{
			nJpegLevel = nLevel;
			// The track bar range is 20 to 100, and a value outside it throws here, after
			// nJpegLevel has already been stored. A changed value also raises ValueChanged, which
			// writes the same level again.
			trackBarJpegLevel.Value = nLevel;
			textBoxJpegLevel.Text = nLevel.ToString();
		}

		public int GetJpegCompressionVal()
		{
			// Check the value
			if(nJpegLevel < 20)
				nJpegLevel = 20;
			if(nJpegLevel > 100)
				nJpegLevel = 100;
			return nJpegLevel;
		}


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
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxJpegLevel = new System.Windows.Forms.TextBox();
			this.trackBarJpegLevel = new System.Windows.Forms.TrackBar();
			this.stiButtonSave = new Stimulsoft.Controls.StiButton();
			this.label2 = new System.Windows.Forms.Label();
			this.stiButtonCancel = new Stimulsoft.Controls.StiButton();
			((System.ComponentModel.ISupportInitialize)(this.trackBarJpegLevel)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(176, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "JPEG compression level (20-100):";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// textBoxJpegLevel
			// 
			this.textBoxJpegLevel.Location = new System.Drawing.Point(192, 8);
			this.textBoxJpegLevel.Name = "textBoxJpegLevel";
			this.textBoxJpegLevel.ReadOnly = true;
			this.textBoxJpegLevel.Size = new System.Drawing.Size(40, 20);
			this.textBoxJpegLevel.TabIndex = 3;
			this.textBoxJpegLevel.Text = "80";
			// 
			// trackBarJpegLevel
			// 
			this.trackBarJpegLevel.LargeChange = 10;
			this.trackBarJpegLevel.Location = new System.Drawing.Point(5, 32);
			this.trackBarJpegLevel.Maximum = 100;
			this.trackBarJpegLevel.Minimum = 20;
			this.trackBarJpegLevel.Name = "trackBarJpegLevel";
			this.trackBarJpegLevel.Size = new System.Drawing.Size(240, 42);
			this.trackBarJpegLevel.SmallChange = 5;
			this.trackBarJpegLevel.TabIndex = 0;
			this.trackBarJpegLevel.TickFrequency = 10;
			this.trackBarJpegLevel.Value = 20;
			this.trackBarJpegLevel.ValueChanged += new System.EventHandler(this.trackBarJpegLevel_ValueChanged);
			// 
			// stiButtonSave
			// 
			this.stiButtonSave.Location = new System.Drawing.Point(104, 104);
			this.stiButtonSave.Name = "stiButtonSave";
			this.stiButtonSave.Size = new System.Drawing.Size(64, 24);
			this.stiButtonSave.TabIndex = 1;
			this.stiButtonSave.Text = "Save";
			this.stiButtonSave.Click += new System.EventHandler(this.stiButtonSave_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(160, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "better quality";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// stiButtonCancel
			// 
			this.stiButtonCancel.Location = new System.Drawing.Point(176, 104);
			this.stiButtonCancel.Name = "stiButtonCancel";
			this.stiButtonCancel.Size = new System.Drawing.Size(64, 24);
			this.stiButtonCancel.TabIndex = 2;
			this.stiButtonCancel.Text = "Cancel";
			this.stiButtonCancel.Click += new System.EventHandler(this.stiButtonCancel_Click);
			// 
			// Options
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(250, 138);
			this.Controls.Add(this.stiButtonCancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.stiButtonSave);
			this.Controls.Add(this.trackBarJpegLevel);
			this.Controls.Add(this.textBoxJpegLevel);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Options";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Settings";
			((System.ComponentModel.ISupportInitialize)(this.trackBarJpegLevel)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region EventHandlers
		private void stiButtonSave_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void stiButtonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void trackBarJpegLevel_ValueChanged(object sender, EventArgs e)
		{
			nJpegLevel = trackBarJpegLevel.Value;
			textBoxJpegLevel.Text = trackBarJpegLevel.Value.ToString();
		}
		#endregion
	}
}
