/*
 * A fixed-size preview window that loads an image file and fits it inside a dark framed panel. It
 * keeps the image's aspect ratio and centres it along the spare axis. is_loaded records whether
 * the picture box holds an image loaded here, so ShowImage and the Closing handler dispose it
 * before replacing it or closing. A failed load leaves the box empty.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared
{
	public class PctView : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureViewerBox;
		private System.Windows.Forms.Panel panelBack;
		private System.ComponentModel.Container components = null;
		private bool is_loaded = false;

		public PctView()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.pictureViewerBox = new System.Windows.Forms.PictureBox();
			this.panelBack = new System.Windows.Forms.Panel();
			this.panelBack.SuspendLayout();
			this.SuspendLayout();
			// 
			// pictureViewerBox
			// 
			this.pictureViewerBox.BackColor = System.Drawing.SystemColors.Control;
			this.pictureViewerBox.Location = new System.Drawing.Point(80, 8);
			this.pictureViewerBox.Name = "pictureViewerBox";
			this.pictureViewerBox.Size = new System.Drawing.Size(96, 144);
			this.pictureViewerBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureViewerBox.TabIndex = 0;
			this.pictureViewerBox.TabStop = false;
			// 
			// panelBack
			// 
			this.panelBack.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelBack.Controls.Add(this.pictureViewerBox);
			this.panelBack.Location = new System.Drawing.Point(5, 5);
			this.panelBack.Name = "panelBack";
			this.panelBack.Size = new System.Drawing.Size(256, 160);
			this.panelBack.TabIndex = 1;
			// 
			// PctView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(266, 170);
			this.Controls.Add(this.panelBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PctView";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Image preview";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PctView_Closing);
			this.panelBack.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		public void ShowImage(string sImg)
		{
			// Disposing releases the file that Image.FromFile keeps open for as long as the image
			// lives.
			if(is_loaded)
				this.pictureViewerBox.Image.Dispose();
			
			try
			{
				this.pictureViewerBox.Image = System.Drawing.Image.FromFile(sImg, false);

				is_loaded = true;
				// Comparing width/height ratios finds the side that limits the fit. With a 254x158
				// client area (about 1.61), a 300x200 image (1.5) takes the else branch. Its
				// height becomes 158, its width 158*300/200=237, and its left edge (254-237)/2=8.
				if( ((float)this.pictureViewerBox.Image.Width/(float)this.pictureViewerBox.Image.Height) >
					((float)this.panelBack.ClientRectangle.Width/(float)this.panelBack.ClientRectangle.Height))
				{
					this.pictureViewerBox.Left = 0;
					this.pictureViewerBox.Width = this.panelBack.ClientRectangle.Width;
					// Integer arithmetic multiplies before dividing so the truncation happens only
					// once.
					this.pictureViewerBox.Height = this.pictureViewerBox.Width*this.pictureViewerBox.Image.Height/this.pictureViewerBox.Image.Width;
					this.pictureViewerBox.Top = (this.panelBack.ClientRectangle.Height-this.pictureViewerBox.Height)/2;
				}
				else
				{
					this.pictureViewerBox.Top = 0;
					this.pictureViewerBox.Height = this.panelBack.ClientRectangle.Height;
					this.pictureViewerBox.Width = this.pictureViewerBox.Height*this.pictureViewerBox.Image.Width/this.pictureViewerBox.Image.Height;
					this.pictureViewerBox.Left = (this.panelBack.ClientRectangle.Width-this.pictureViewerBox.Width)/2;
				}
			}
			catch
			{
				// A missing or unreadable file clears the box and the flag, so the next call does
				// not dispose again.
				is_loaded = false;
				this.pictureViewerBox.Image = null;
			}
		}

		private void PctView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(is_loaded)
				this.pictureViewerBox.Image.Dispose();
			// Reset so a later ShowImage on the same form does not dispose an image twice.
			is_loaded = false;
		}
	}
}
