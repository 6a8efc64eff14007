/*
 * Shows a modal message with a warning icon and one OK button over an owner window. ShowMessageBox
 * builds the form with the text and caption, blocks in ShowDialog until it closes, then disposes
 * it. The OK button is both the accept and the cancel button, so Enter and Escape also close the
 * dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Misc
{
	/// <summary>
	/// A message with an OK button, shown modally over its owner.
	/// </summary>
	public class MsgBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.PictureBox pictureBoxIco;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private MsgBox(string sMsgText, string sCaption):base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set after InitializeComponent, which creates the label and fills it with a
			// placeholder.
			this.labelInfo.Text = sMsgText;
			this.Text = sCaption;
		}

		/// <summary>
		/// Blocks until the dialog closes.
		/// </summary>
		public static void ShowMessageBox(IWin32Window hwnd, string sText, string sCaption)
		{
			Misc.MessageBeepImpl.Beep(Misc.MessageBeepImpl.MessageBeepType.Warning);
			using (MsgBox dlg = new MsgBox(sText, sCaption))
				dlg.ShowDialog(hwnd);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null here, because InitializeComponent never creates it.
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
			this.labelInfo = new System.Windows.Forms.Label();
			this.buttonOk = new System.Windows.Forms.Button();
			this.pictureBoxIco = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right) 
				| System.Windows.Forms.AnchorStyles.Top);
			this.labelInfo.Location = new System.Drawing.Point(48, 8);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(200, 32);
			this.labelInfo.TabIndex = 1;
			this.labelInfo.Text = "label1";
			this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// buttonOk
			// 
			this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOk.Location = new System.Drawing.Point(96, 48);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(64, 24);
			this.buttonOk.TabIndex = 0;
			this.buttonOk.Text = "OK";
			// 
			// pictureBoxIco
			// 
			this.pictureBoxIco.Image = System.Drawing.SystemIcons.Warning.ToBitmap();
			this.pictureBoxIco.Location = new System.Drawing.Point(8, 8);
			this.pictureBoxIco.Name = "pictureBoxIco";
			this.pictureBoxIco.Size = new System.Drawing.Size(32, 32);
			this.pictureBoxIco.TabIndex = 2;
			this.pictureBoxIco.TabStop = false;
			// 
			// MsgBox
			// 
			this.AcceptButton = this.buttonOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonOk;
			this.ClientSize = new System.Drawing.Size(256, 77);
			this.Controls.Add(this.pictureBoxIco);
			this.Controls.Add(this.buttonOk);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "MsgBox";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MsgBox";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
