/*
 * A dialog shown when the trial has ended, whose result tells the caller whether a key was
 * accepted. The result starts as Cancel and becomes OK only when the EnterKey dialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared
{
	/// <summary>
	/// Summary description for TrialExpired.
	/// </summary>
	public class TrialExpired : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private Stimulsoft.Controls.StiButton stiButtonOrderKey;
		private Stimulsoft.Controls.StiButton stiButtonEnterKey;
		private Stimulsoft.Controls.StiButton stiButtonExit;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TrialExpired()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DialogResult = DialogResult.Cancel;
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
			this.label1 = new System.Windows.Forms.Label();
			this.stiButtonOrderKey = new Stimulsoft.Controls.StiButton();
			this.stiButtonEnterKey = new Stimulsoft.Controls.StiButton();
			this.stiButtonExit = new Stimulsoft.Controls.StiButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 48);
			this.label1.TabIndex = 0;
			this.label1.Text = "Trial period of the program is expired. You can enter the key or exit the program" +
				" now.";
			// 
			// stiButtonOrderKey
			// 
			this.stiButtonOrderKey.Location = new System.Drawing.Point(8, 72);
			this.stiButtonOrderKey.Name = "stiButtonOrderKey";
			this.stiButtonOrderKey.Size = new System.Drawing.Size(88, 24);
			this.stiButtonOrderKey.TabIndex = 1;
			this.stiButtonOrderKey.Text = "Order key...";
			this.stiButtonOrderKey.Click += new System.EventHandler(this.stiButtonOrderKey_Click);
			// 
			// stiButtonEnterKey
			// 
			this.stiButtonEnterKey.Location = new System.Drawing.Point(104, 72);
			this.stiButtonEnterKey.Name = "stiButtonEnterKey";
			this.stiButtonEnterKey.Size = new System.Drawing.Size(88, 24);
			this.stiButtonEnterKey.TabIndex = 2;
			this.stiButtonEnterKey.Text = "Enter key";
			this.stiButtonEnterKey.Click += new System.EventHandler(this.stiButtonEnterKey_Click);
			// 
			// stiButtonExit
			// 
			this.stiButtonExit.Location = new System.Drawing.Point(200, 72);
			this.stiButtonExit.Name = "stiButtonExit";
			this.stiButtonExit.Size = new System.Drawing.Size(88, 24);
			this.stiButtonExit.TabIndex = 3;
			this.stiButtonExit.Text = "Exit program";
			this.stiButtonExit.Click += new System.EventHandler(this.stiButtonExit_Click);
			// 
			// TrialExpired
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(298, 106);
			this.Controls.Add(this.stiButtonExit);
			this.Controls.Add(this.stiButtonEnterKey);
			this.Controls.Add(this.stiButtonOrderKey);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TrialExpired";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Trial Expired";
			this.ResumeLayout(false);

		}
		#endregion

		private void stiButtonEnterKey_Click(object sender, System.EventArgs e)
		{
			EnterKey enForm = new EnterKey();
			// Any other result from EnterKey leaves this dialog open, so the user can try again,
			// order a key or exit.
			if (enForm.ShowDialog() == DialogResult.OK)
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void stiButtonExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void stiButtonOrderKey_Click(object sender, System.EventArgs e)
		{
			// Opens the ordering link through ShellOpen and leaves the dialog open with its result
			// unchanged.
			Misc.Utils.ShellOpen(Shareware.App.GetBuyLinkPath());
		}
	}
}
