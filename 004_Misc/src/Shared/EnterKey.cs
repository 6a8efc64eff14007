/*
 * Modal registration dialog that collects a user name and key. Save passes both to
 * App.RegisterProgram and then asks App.GetRegStatus whether registration succeeded. The dialog
 * closes with DialogResult.OK only when the status is IS_REGISTERED. Cancel closes it with
 * DialogResult.Cancel, and each failed check leaves it open with a warning.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Stimulsoft.Controls;
using Shareware;

namespace Shared
{
    public class EnterKey : Form
	{

		private StiTextBox stiTextBoxUserKey;
		private StiTextBox stiTextBoxUserName;

		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;

		private StiButton stiButtonSave;
		private StiButton stiButtonCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;


        public EnterKey()
        {
            InitializeComponent();

            base.DialogResult = DialogResult.Cancel;
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				{
				if (components != null) 
					{
					components.Dispose();
					}
				}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.stiTextBoxUserKey = new Stimulsoft.Controls.StiTextBox();
            this.stiTextBoxUserName = new Stimulsoft.Controls.StiTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.stiButtonSave = new Stimulsoft.Controls.StiButton();
            this.stiButtonCancel = new Stimulsoft.Controls.StiButton();
            this.SuspendLayout();
            // 
            // stiTextBoxUserKey
            // 
            this.stiTextBoxUserKey.Location = new System.Drawing.Point(96, 48);
            this.stiTextBoxUserKey.Name = "stiTextBoxUserKey";
            this.stiTextBoxUserKey.Size = new System.Drawing.Size(136, 20);
            this.stiTextBoxUserKey.TabIndex = 8;
            this.stiTextBoxUserKey.Text = "";
            // 
            // stiTextBoxUserName
            // 
            this.stiTextBoxUserName.Location = new System.Drawing.Point(96, 16);
            this.stiTextBoxUserName.Name = "stiTextBoxUserName";
            this.stiTextBoxUserName.Size = new System.Drawing.Size(136, 20);
            this.stiTextBoxUserName.TabIndex = 7;
            this.stiTextBoxUserName.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(64, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "User key:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "User name:";
            // 
            // stiButtonSave
            // 
            this.stiButtonSave.Location = new System.Drawing.Point(40, 80);
            this.stiButtonSave.Name = "stiButtonSave";
            this.stiButtonSave.Size = new System.Drawing.Size(80, 24);
            this.stiButtonSave.TabIndex = 9;
            this.stiButtonSave.Text = "Save";
            this.stiButtonSave.Click += new System.EventHandler(this.stiButtonSave_Click);
            // 
            // stiButtonCancel
            // 
            this.stiButtonCancel.Location = new System.Drawing.Point(136, 80);
            this.stiButtonCancel.Name = "stiButtonCancel";
            this.stiButtonCancel.Size = new System.Drawing.Size(80, 24);
            this.stiButtonCancel.TabIndex = 10;
            this.stiButtonCancel.Text = "Cancel";
            this.stiButtonCancel.Click += new System.EventHandler(this.stiButtonCancel_Click);
            // 
            // EnterKey
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(256, 117);
            this.Controls.Add(this.stiButtonCancel);
            this.Controls.Add(this.stiButtonSave);
            this.Controls.Add(this.stiTextBoxUserKey);
            this.Controls.Add(this.stiTextBoxUserName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "EnterKey";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Enter registration information";
            this.ResumeLayout(false);

		}


		private void stiButtonCancel_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void stiButtonSave_Click(object sender, System.EventArgs e)
		{

            // Check fields
            if (stiTextBoxUserName.Text.Length == 0 || stiTextBoxUserKey.Text.Length == 0)
            {
                Misc.MsgBox.ShowMessageBox(this, "Name and key cannot be empty.", "Warning");

                stiTextBoxUserName.Focus();

                return;
            }

            // The raw text is passed without trimming. Success is judged only by the status read
            // back below, not by this call.
            App.RegisterProgram(stiTextBoxUserName.Text, stiTextBoxUserKey.Text);

            // If not registered
            if (App.GetRegStatus() != App.SharewareRegStatus.IS_REGISTERED)
            {
                Misc.MsgBox.ShowMessageBox(this, "Name or key is not correct.", "Warning");

                stiTextBoxUserName.Focus();

                return;
            }

			// exit
            base.DialogResult = DialogResult.OK;
            Close();
		}

	}

}
