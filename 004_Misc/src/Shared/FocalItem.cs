/*
 * Edit dialog for one camera entry: a camera name, a real focal length and a 35mm-equivalent focal
 * length. The caller fills the text boxes with InitData, shows the dialog, and on DialogResult.Yes
 * reads the values back with GetData. Save parses and validates the boxes into the three private
 * fields, and those fields are what GetData returns. The "..." button can fill the camera name
 * from the Exif Model field of a chosen JPEG file.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Shared
{
	public class FocalItem : System.Windows.Forms.Form
	{  
      
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxCamera;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxFReal;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxF35mm;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonInit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// These fields change only in buttonSave_Click. A rejected Save can still leave sCamera,
        /// and fReal, updated before it returns.
        /// </summary>
        string sCamera = "";
        float fReal = 0;
        float f35mm = 0;

		public FocalItem()
		{
			InitializeComponent();
		}


        /// <summary>
        /// Only the text boxes are set here, not the fields. So GetData before a successful Save
        /// returns "" and 0 whatever was passed in.
        /// </summary>
        public void InitData(string sCamera, string fReal, string f35mm)
        {
            this.textBoxCamera.Text = sCamera;
            this.textBoxFReal.Text = fReal;
            this.textBoxF35mm.Text = f35mm;
        }

        /// <summary>
        /// The values are complete and validated only when the dialog ended with DialogResult.Yes,
        /// not OK.
        /// </summary>
        public void GetData(ref string sCamera, ref float fReal, ref float f35mm)
        {
            sCamera = this.sCamera;
            fReal = this.fReal;
            f35mm = this.f35mm;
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
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCamera = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFReal = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxF35mm = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonInit = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Camera name:";
            // 
            // textBoxCamera
            // 
            this.textBoxCamera.Location = new System.Drawing.Point(8, 24);
            this.textBoxCamera.Name = "textBoxCamera";
            this.textBoxCamera.Size = new System.Drawing.Size(392, 20);
            this.textBoxCamera.TabIndex = 0;
            this.textBoxCamera.Text = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(192, 16);
            this.label2.TabIndex = 2;
            this.label2.Text = "Focal length real, mm:";
            // 
            // textBoxFReal
            // 
            this.textBoxFReal.Location = new System.Drawing.Point(8, 72);
            this.textBoxFReal.Name = "textBoxFReal";
            this.textBoxFReal.Size = new System.Drawing.Size(200, 20);
            this.textBoxFReal.TabIndex = 1;
            this.textBoxFReal.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(224, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(192, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Focal length, 35mm";
            // 
            // textBoxF35mm
            // 
            this.textBoxF35mm.Location = new System.Drawing.Point(224, 72);
            this.textBoxF35mm.Name = "textBoxF35mm";
            this.textBoxF35mm.Size = new System.Drawing.Size(200, 20);
            this.textBoxF35mm.TabIndex = 2;
            this.textBoxF35mm.Text = "";
            // 
            // buttonSave
            // 
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonSave.Location = new System.Drawing.Point(232, 112);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(96, 24);
            this.buttonSave.TabIndex = 3;
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCancel.Location = new System.Drawing.Point(336, 112);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(88, 24);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonInit
            // 
            this.buttonInit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonInit.Location = new System.Drawing.Point(400, 24);
            this.buttonInit.Name = "buttonInit";
            this.buttonInit.Size = new System.Drawing.Size(24, 20);
            this.buttonInit.TabIndex = 5;
            this.buttonInit.Text = "...";
            this.toolTip1.SetToolTip(this.buttonInit, "Init data from image file...");
            this.buttonInit.Click += new System.EventHandler(this.buttonInit_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Image files|*.jpg";
            this.openFileDialog.Title = "Select image file for data import";
            // 
            // FocalItem
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(434, 151);
            this.Controls.Add(this.buttonInit);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxF35mm);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxFReal);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxCamera);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FocalItem";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Focal length equivalent edit";
            this.ResumeLayout(false);

		}

        private void buttonSave_Click(object sender, System.EventArgs e)
        {
            this.sCamera = this.textBoxCamera.Text;
            if (this.sCamera.Length == 0)
            {
                Misc.MsgBox.ShowMessageBox(this, "Camera name cannot be empty", "Warning");
                this.textBoxCamera.Focus();
                return;
            }

            try
            {
                this.fReal = (float)Convert.ToDouble(this.textBoxFReal.Text);
            }
            catch
            {
                this.fReal = 0;
            }
            // Zero marks an invalid value, so a typed "0" is rejected just like bad text. A
            // negative value such as "-5" passes.
            if (this.fReal == 0)
            {
                Misc.MsgBox.ShowMessageBox(this, "Focal length value is not correct", "Warning");
                this.textBoxFReal.Focus();
                return;
            }

            try
            {
                this.f35mm = (float)Convert.ToDouble(this.textBoxF35mm.Text);
            }
            catch
            {
                this.f35mm = 0;
            }
            if (this.f35mm == 0)
            {
                Misc.MsgBox.ShowMessageBox(this, "Focal length value is not correct", "Warning");
                this.textBoxF35mm.Focus();
                return;
            }


            // Yes, not OK, signals success to the caller.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonInit_Click(object sender, System.EventArgs e)
        {
            DialogResult dr = openFileDialog.ShowDialog();
            if (dr != DialogResult.OK)
                return;
            // Multiselect is left at its default, false, so only the first name is ever used.
            if (this.openFileDialog.FileNames.Length == 0)
                return;

            Misc.ExifReader exif = new Misc.ExifReader();
            // A read failure is swallowed. The field lookup below still runs, and only a loaded
            // Model field changes the camera box.
            try
            {
                exif.ReadExifFromFile(this.openFileDialog.FileNames[0]);
            }
            catch
            {
            }
            Misc.ExifReader.ExifField ef = exif.GetField(Misc.ExifReader.ExifPropertyTagId.ExifModel);
            if (ef.IsLoaded())
                this.textBoxCamera.Text = ef.m_sData;

            // The warning depends only on the box being empty. A name already in the box stays and
            // raises no warning when the image has no Model field.
            if (this.textBoxCamera.Text.Length == 0)
            {
                Misc.MsgBox.ShowMessageBox(this, "Cannot import camera name from the image.", "Warning");
            }
        }
    
	}
}
