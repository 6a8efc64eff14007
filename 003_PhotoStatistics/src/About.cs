/*
 * An About dialog that shows read-only rich text loaded from an RTF file found through
 * Utils.GetPrgPathName, with two buttons that pass .url shortcut files from the same place to the
 * shell.
 */
namespace PhotoStatistics
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Diagnostics;
	using Misc;
	using Stimulsoft.Controls;


	public class About : Form
	{
		private Button buttonWeb;
		private Button buttonMail;
		private Stimulsoft.Controls.StiRichTextBox stiRichTextBoxInfo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;

		public About()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Any load failure is swallowed, so the dialog still opens and the box keeps its
			// designer text "PhotoStat.rtf".
			try
			{
				stiRichTextBoxInfo.LoadFile(Utils.GetPrgPathName("\\PhotoStat.rtf"));
			}
			catch
			{
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class and stays null, so this branch is
			// skipped; base.Dispose still releases the child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonWeb = new System.Windows.Forms.Button();
			this.buttonMail = new System.Windows.Forms.Button();
			this.stiRichTextBoxInfo = new Stimulsoft.Controls.StiRichTextBox();
			this.SuspendLayout();
			// 
			// buttonWeb
			// 
			this.buttonWeb.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonWeb.Location = new System.Drawing.Point(10, 248);
			this.buttonWeb.Name = "buttonWeb";
			this.buttonWeb.Size = new System.Drawing.Size(112, 24);
			this.buttonWeb.TabIndex = 1;
			this.buttonWeb.Text = "Visit web-site...";
			this.buttonWeb.Click += new System.EventHandler(this.buttonWeb_Click);
			// 
			// buttonMail
			// 
			this.buttonMail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonMail.Location = new System.Drawing.Point(170, 248);
			this.buttonMail.Name = "buttonMail";
			this.buttonMail.Size = new System.Drawing.Size(112, 24);
			this.buttonMail.TabIndex = 2;
			this.buttonMail.Text = "Write email...";
			this.buttonMail.Click += new System.EventHandler(this.buttonMail_Click);
			// 
			// stiRichTextBoxInfo
			// 
			this.stiRichTextBoxInfo.DetectUrls = false;
			this.stiRichTextBoxInfo.Location = new System.Drawing.Point(10, 8);
			this.stiRichTextBoxInfo.Name = "stiRichTextBoxInfo";
			this.stiRichTextBoxInfo.ReadOnly = true;
			this.stiRichTextBoxInfo.Size = new System.Drawing.Size(272, 232);
			this.stiRichTextBoxInfo.TabIndex = 3;
			this.stiRichTextBoxInfo.Text = "PhotoStat.rtf";
			// 
			// About
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 282);
			this.Controls.Add(this.stiRichTextBoxInfo);
			this.Controls.Add(this.buttonMail);
			this.Controls.Add(this.buttonWeb);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
		}
		#endregion

		private void buttonWeb_Click(object sender, System.EventArgs e)
		{
			// The shell opens the shortcut with its associated handler; exceptions, such as a
			// missing file on Windows, are not caught here.
			Utils.ShellOpen(Utils.GetPrgPathName("\\About.url"));
		}

		private void buttonMail_Click(object sender, System.EventArgs e)
		{
			Utils.ShellOpen(Utils.GetPrgPathName("\\Mail.url"));
		}

	}
}
