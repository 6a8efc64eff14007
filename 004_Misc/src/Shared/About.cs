/*
 * Shows a fixed-size "About" window with a read-only rich-text box and three buttons. The
 * constructor builds the controls and then fills the box from an RTF file. Each button passes a
 * path to Misc.Utils.ShellOpen. The web and mail paths come from private helpers that pass a
 * backslash-prefixed file name to Misc.Utils.GetPrgPathName, and the order path comes from
 * Shareware.App.GetBuyLinkPath.
 */
using Shareware;
using Stimulsoft.Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace Shared
{

    public class About : Form
	{  
      
		private StiRichTextBox stiRichTextBoxAbout;
		private StiButton stiButtonWeb;
		private StiButton stiButtonMail;
		private StiButton stiButtonOrder;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public About()
		{
			// Must run before LoadFile, because stiRichTextBoxAbout is only created here.
			InitializeComponent();


			// About Information 
			try
			{
				// Any failure to load the file is swallowed, so the box keeps its designer text
				// "About.rtf" and the window still opens.
				stiRichTextBoxAbout.LoadFile(GetAboutInfoPath());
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
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private string GetAboutInfoPath()
        {
            return Misc.Utils.GetPrgPathName("\\About.rtf");
        }


        private string GetUrlInfoPath()
        {
            return Misc.Utils.GetPrgPathName("\\About.url");
        }


        private string GetUrlMailPath()
        {
            return Misc.Utils.GetPrgPathName("\\Mail.url");
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
            this.stiRichTextBoxAbout = new Stimulsoft.Controls.StiRichTextBox();
            this.stiButtonMail = new Stimulsoft.Controls.StiButton();
            this.stiButtonWeb = new Stimulsoft.Controls.StiButton();
            this.stiButtonOrder = new Stimulsoft.Controls.StiButton();
            this.SuspendLayout();
            // 
            // stiRichTextBoxAbout
            // 
            this.stiRichTextBoxAbout.Location = new System.Drawing.Point(9, 8);
            this.stiRichTextBoxAbout.Name = "stiRichTextBoxAbout";
            this.stiRichTextBoxAbout.ReadOnly = true;
            this.stiRichTextBoxAbout.Size = new System.Drawing.Size(304, 160);
            this.stiRichTextBoxAbout.TabIndex = 0;
            this.stiRichTextBoxAbout.Text = "About.rtf";
            // 
            // stiButtonMail
            // 
            this.stiButtonMail.Location = new System.Drawing.Point(217, 176);
            this.stiButtonMail.Name = "stiButtonMail";
            this.stiButtonMail.Size = new System.Drawing.Size(96, 24);
            this.stiButtonMail.TabIndex = 2;
            this.stiButtonMail.Text = "Write email";
            this.stiButtonMail.Click += new System.EventHandler(this.stiButtonMail_Click);
            // 
            // stiButtonWeb
            // 
            this.stiButtonWeb.Location = new System.Drawing.Point(9, 176);
            this.stiButtonWeb.Name = "stiButtonWeb";
            this.stiButtonWeb.Size = new System.Drawing.Size(96, 24);
            this.stiButtonWeb.TabIndex = 1;
            this.stiButtonWeb.Text = "Visit web-site...";
            this.stiButtonWeb.Click += new System.EventHandler(this.stiButtonWeb_Click);
            // 
            // stiButtonOrder
            // 
            this.stiButtonOrder.Location = new System.Drawing.Point(114, 176);
            this.stiButtonOrder.Name = "stiButtonOrder";
            this.stiButtonOrder.Size = new System.Drawing.Size(96, 24);
            this.stiButtonOrder.TabIndex = 3;
            this.stiButtonOrder.Text = "Order now...";
            this.stiButtonOrder.Click += new System.EventHandler(this.stiButtonOrder_Click);
            // 
            // About
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(322, 205);
            this.Controls.Add(this.stiButtonOrder);
            this.Controls.Add(this.stiButtonWeb);
            this.Controls.Add(this.stiButtonMail);
            this.Controls.Add(this.stiRichTextBoxAbout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);

		}


		private void stiButtonWeb_Click(object sender, System.EventArgs e)
		{
			// ShellOpen hands the .url file to the shell, which opens it with the associated
			// handler; on Windows a missing file throws here, uncaught.
			Misc.Utils.ShellOpen(GetUrlInfoPath());
		}

		private void stiButtonMail_Click(object sender, System.EventArgs e)
		{
			// Unlike the constructor, the handler has no catch, so a ShellOpen failure propagates.
			Misc.Utils.ShellOpen(GetUrlMailPath());
		}

		private void stiButtonOrder_Click(object sender, System.EventArgs e)
		{
			// The order link path comes from Shareware.App rather than from a local helper.
			Misc.Utils.ShellOpen(Shareware.App.GetBuyLinkPath());
		}


    }

}
