/*
 * A modal Yes/No prompt. ShowMessageBox plays a warning beep, builds the form with the given text
 * and caption, and shows it modally over the owner window. It then returns whether Yes was
 * clicked. Closing the window any other way returns false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc
{
	public class MsgBoxYN : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Button buttonNo;
		private System.Windows.Forms.Button Yes;
		private System.Windows.Forms.PictureBox pictureBoxIco;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set only by the two button handlers, so the title-bar close button leaves it false.
		/// </summary>
		private bool m_bYes = false;

		/// <summary>
		/// Private, so callers go through ShowMessageBox. Text and caption are set after
		/// InitializeComponent so they replace its placeholder values.
		/// </summary>
		private MsgBoxYN(string sMsgText, string sCaption):base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.labelInfo.Text = sMsgText;
			this.Text = sCaption;
		}

		public static bool ShowMessageBox(IWin32Window hwnd, string sText, string sCaption)
		{
			Misc.MessageBeepImpl.Beep(Misc.MessageBeepImpl.MessageBeepType.Warning);
			using (MsgBoxYN dlg = new MsgBoxYN(sText, sCaption))
			{
				dlg.ShowDialog(hwnd);
				// The result is read after ShowDialog returns, before the form is disposed.
				return dlg.m_bYes;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MsgBoxYN));
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonNo = new System.Windows.Forms.Button();
			this.Yes = new System.Windows.Forms.Button();
			this.pictureBoxIco = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top);
			this.labelInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelInfo.Location = new System.Drawing.Point(48, 8);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(136, 32);
			this.labelInfo.TabIndex = 3;
			this.labelInfo.Text = "label1";
			this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonNo
			// 
			this.buttonNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonNo.Location = new System.Drawing.Point(116, 48);
			this.buttonNo.Name = "buttonNo";
			this.buttonNo.Size = new System.Drawing.Size(64, 24);
			this.buttonNo.TabIndex = 2;
			this.buttonNo.Text = "No";
			this.buttonNo.Click += new System.EventHandler(this.buttonNo_Click);
			// 
			// Yes
			// 
			this.Yes.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.Yes.Location = new System.Drawing.Point(12, 48);
			this.Yes.Name = "Yes";
			this.Yes.Size = new System.Drawing.Size(64, 24);
			this.Yes.TabIndex = 4;
			this.Yes.Text = "Yes";
			this.Yes.Click += new System.EventHandler(this.Yes_Click);
			// 
			// pictureBoxIco
			// 
			this.pictureBoxIco.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxIco.Image")));
			this.pictureBoxIco.Location = new System.Drawing.Point(8, 8);
			this.pictureBoxIco.Name = "pictureBoxIco";
			this.pictureBoxIco.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIco.TabIndex = 5;
			this.pictureBoxIco.TabStop = false;
			// 
			// MsgBoxYN
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(192, 77);
			this.Controls.Add(this.pictureBoxIco);
			this.Controls.Add(this.Yes);
			this.Controls.Add(this.labelInfo);
			this.Controls.Add(this.buttonNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MsgBoxYN";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MsgBoxYN";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Close ends the modal loop, and ShowDialog then returns to ShowMessageBox.
		/// </summary>
		private void Yes_Click(object sender, System.EventArgs e)
		{
			m_bYes = true;
			this.Close();
		}

		private void buttonNo_Click(object sender, System.EventArgs e)
		{
			m_bYes = false;
			this.Close();
		}
	}
}
