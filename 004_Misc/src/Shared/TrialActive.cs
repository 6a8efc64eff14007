/*
 * A trial-period reminder dialog. It shows the text of Trial.rtf from the assembly's folder and a
 * line with the days left, and offers buttons to open the ordering link, enter a key, or continue
 * the trial. Of the three buttons only Continue trial closes the form; the other two leave it
 * open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared
{
	/// <summary>
	/// Summary description for TrialActive.
	/// </summary>
	public class TrialActive : System.Windows.Forms.Form
	{
		private Stimulsoft.Controls.StiRichTextBox richTextBoxTrial;
		private System.Windows.Forms.Label labelTip;
		private Stimulsoft.Controls.StiButton stiButtonBuyNow;
		private Stimulsoft.Controls.StiButton stiButtonEnterKey;
		private Stimulsoft.Controls.StiButton stiButtonContTrial;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TrialActive(int nDays)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			try
			{
				// If Trial.rtf cannot be loaded, the box keeps its designer text and the dialog
				// still opens.
				richTextBoxTrial.LoadFile(GetTrialInfoPath());
			}
			catch {}

			// Replaces _DD_ in the designer text, so 12 gives "Note: there are 12 days before
			// finish trial period".
			labelTip.Text = labelTip.Text.Replace("_DD_", nDays.ToString());

			DialogResult = DialogResult.OK;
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
			this.richTextBoxTrial = new Stimulsoft.Controls.StiRichTextBox();
			this.labelTip = new System.Windows.Forms.Label();
			this.stiButtonBuyNow = new Stimulsoft.Controls.StiButton();
			this.stiButtonEnterKey = new Stimulsoft.Controls.StiButton();
			this.stiButtonContTrial = new Stimulsoft.Controls.StiButton();
			this.SuspendLayout();
			// 
			// richTextBoxTrial
			// 
			this.richTextBoxTrial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBoxTrial.Location = new System.Drawing.Point(8, 8);
			this.richTextBoxTrial.Name = "richTextBoxTrial";
			this.richTextBoxTrial.ReadOnly = true;
			this.richTextBoxTrial.Size = new System.Drawing.Size(328, 168);
			this.richTextBoxTrial.TabIndex = 0;
			this.richTextBoxTrial.Text = "Trial.rtf";
			// 
			// labelTip
			// 
			this.labelTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.labelTip.Location = new System.Drawing.Point(0, 218);
			this.labelTip.Name = "labelTip";
			this.labelTip.Size = new System.Drawing.Size(344, 16);
			this.labelTip.TabIndex = 5;
			this.labelTip.Text = "Note: there are _DD_ days before finish trial period";
			// 
			// stiButtonBuyNow
			// 
			this.stiButtonBuyNow.Location = new System.Drawing.Point(8, 184);
			this.stiButtonBuyNow.Name = "stiButtonBuyNow";
			this.stiButtonBuyNow.Size = new System.Drawing.Size(96, 24);
			this.stiButtonBuyNow.TabIndex = 6;
			this.stiButtonBuyNow.Text = "Order now...";
			this.stiButtonBuyNow.Click += new System.EventHandler(this.stiButtonBuyNow_Click);
			// 
			// stiButtonEnterKey
			// 
			this.stiButtonEnterKey.Location = new System.Drawing.Point(128, 184);
			this.stiButtonEnterKey.Name = "stiButtonEnterKey";
			this.stiButtonEnterKey.Size = new System.Drawing.Size(96, 24);
			this.stiButtonEnterKey.TabIndex = 7;
			this.stiButtonEnterKey.Text = "Enter key...";
			this.stiButtonEnterKey.Click += new System.EventHandler(this.stiButtonEnterKey_Click);
			// 
			// stiButtonContTrial
			// 
			this.stiButtonContTrial.Location = new System.Drawing.Point(240, 184);
			this.stiButtonContTrial.Name = "stiButtonContTrial";
			this.stiButtonContTrial.Size = new System.Drawing.Size(96, 24);
			this.stiButtonContTrial.TabIndex = 8;
			this.stiButtonContTrial.Text = "Continue trial";
			this.stiButtonContTrial.Click += new System.EventHandler(this.stiButtonContTrial_Click);
			// 
			// TrialActive
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 234);
			this.Controls.Add(this.stiButtonContTrial);
			this.Controls.Add(this.stiButtonEnterKey);
			this.Controls.Add(this.stiButtonBuyNow);
			this.Controls.Add(this.labelTip);
			this.Controls.Add(this.richTextBoxTrial);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TrialActive";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Trial period reminder";
			this.ResumeLayout(false);

		}
		#endregion

		private string GetTrialInfoPath()
		{
			string selfPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
			string trialPath = System.IO.Path.GetDirectoryName(selfPath) + "\\Trial.rtf";
			return trialPath;
		}

		private void buttonExit_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void stiButtonBuyNow_Click(object sender, System.EventArgs e)
		{
			Misc.Utils.ShellOpen(Shareware.App.GetBuyLinkPath());
		}

		private void stiButtonEnterKey_Click(object sender, System.EventArgs e)
		{
			// The key dialog's result is not checked here, and this form stays open afterwards.
			EnterKey enForm = new EnterKey();
			enForm.ShowDialog();
		}

		private void stiButtonContTrial_Click(object sender, System.EventArgs e)
		{
            DialogResult = DialogResult.OK;
			Close();
		}
	}
}
