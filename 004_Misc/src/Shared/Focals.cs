/*
 * A dialog for viewing and editing the camera table that XMLFocalsDB holds. The constructor loads
 * the table and fills the list with one row per entry. Each add, edit or delete handler changes
 * the table, saves it at once and refills the whole list. Edit and Delete rely on row indices
 * matching table indices, so FillList must keep the table's order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Misc;

namespace Shared
{
	/// <summary>
	/// The camera table: each camera's real focal length and its 35mm equivalent, by which focal
	/// lengths are rescaled. Rows are added and edited through FocalItem and deleted here; each
	/// change is saved to Cameras.xml at once.
	/// </summary>
	public class Focals : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listViewFocals;
		private System.Windows.Forms.ColumnHeader columnCamera;
		private System.Windows.Forms.ColumnHeader columnFReal;
		private System.Windows.Forms.ColumnHeader columnF35mm;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonClose;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Owned by this form, which loads it once in the constructor. Each handler changes it and
		/// then calls Save before FillList, so the file on disk and the list never lag behind.
		/// </summary>
		private XMLFocalsDB m_cFocalsDB = new XMLFocalsDB();

		public Focals()
		{
			InitializeComponent();

			// Loading comes before FillList so the first rows shown are the stored ones.
			m_cFocalsDB.Load();
			FillList();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.listViewFocals = new System.Windows.Forms.ListView();
			this.columnCamera = new System.Windows.Forms.ColumnHeader();
			this.columnFReal = new System.Windows.Forms.ColumnHeader();
			this.columnF35mm = new System.Windows.Forms.ColumnHeader();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewFocals
			// 
			this.listViewFocals.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewFocals.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnCamera,
				this.columnFReal,
				this.columnF35mm});
			this.listViewFocals.FullRowSelect = true;
			this.listViewFocals.HideSelection = false;
			this.listViewFocals.Location = new System.Drawing.Point(8, 8);
			this.listViewFocals.MultiSelect = false;
			this.listViewFocals.Name = "listViewFocals";
			this.listViewFocals.Size = new System.Drawing.Size(328, 200);
			this.listViewFocals.TabIndex = 0;
			this.listViewFocals.View = System.Windows.Forms.View.Details;
			this.listViewFocals.DoubleClick += new System.EventHandler(this.buttonEdit_Click);
			// 
			// columnCamera
			// 
			this.columnCamera.Text = "Camera";
			this.columnCamera.Width = 160;
			// 
			// columnFReal
			// 
			this.columnFReal.Text = "Focal real, mm";
			this.columnFReal.Width = 80;
			// 
			// columnF35mm
			// 
			this.columnF35mm.Text = "Focal 35mm";
			this.columnF35mm.Width = 80;
			// 
			// buttonAdd
			// 
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonAdd.Location = new System.Drawing.Point(344, 8);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(80, 24);
			this.buttonAdd.TabIndex = 1;
			this.buttonAdd.Text = "Add...";
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonEdit
			// 
			this.buttonEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonEdit.Location = new System.Drawing.Point(344, 40);
			this.buttonEdit.Name = "buttonEdit";
			this.buttonEdit.Size = new System.Drawing.Size(80, 24);
			this.buttonEdit.TabIndex = 2;
			this.buttonEdit.Text = "Edit...";
			this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonDelete.Location = new System.Drawing.Point(344, 72);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(80, 24);
			this.buttonDelete.TabIndex = 3;
			this.buttonDelete.Text = "Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonClose.Location = new System.Drawing.Point(344, 184);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 24);
			this.buttonClose.TabIndex = 4;
			this.buttonClose.Text = "Close";
			// 
			// Focals
			// 
			this.AcceptButton = this.buttonClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(432, 216);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.buttonEdit);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.listViewFocals);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MinimumSize = new System.Drawing.Size(320, 160);
			this.Name = "Focals";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Focal length equivalents";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// One row a camera, in the table's order, so a row's index is its item's index.
		/// </summary>
		private void FillList()
		{
			listViewFocals.Items.Clear();
			foreach (XMLFocalsDB.XMLItemInfo info in m_cFocalsDB.dataItems)
			{
				ListViewItem item = listViewFocals.Items.Add(info.sCamName);
				item.SubItems.Add(info.focReal.ToString());
				item.SubItems.Add(info.foc35mm.ToString());
			}
		}

		private int GetSelectedIndex()
		{
			// MultiSelect is off, so at most one index can be selected. With none selected, a
			// warning is shown and -1 is returned, which Edit and Delete both take as "do
			// nothing".
			if (listViewFocals.SelectedIndices.Count == 0)
			{
				Misc.MsgBox.ShowMessageBox(this, "Camera is not selected", "Warning");
				return -1;
			}
			return listViewFocals.SelectedIndices[0];
		}

		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			FocalItem dlg = new FocalItem();
			// Only a Yes result from FocalItem counts as accepted; any other way of closing the
			// dialog leaves the table unchanged and unsaved.
			if (dlg.ShowDialog(this) != DialogResult.Yes)
				return;

			string sCamera = "";
			float fReal = 0, f35mm = 0;
			// The locals start empty and zero; GetData fills them from the dialog before the item
			// is added.
			dlg.GetData(ref sCamera, ref fReal, ref f35mm);
			m_cFocalsDB.AddItem(sCamera, fReal, f35mm);
			m_cFocalsDB.Save();
			FillList();
		}

		private void buttonEdit_Click(object sender, System.EventArgs e)
		{
			int nIndex = GetSelectedIndex();
			if (nIndex == -1)
				return;

			// nIndex is valid here because FillList adds rows in dataItems order and the list is
			// never re-sorted.
			XMLFocalsDB.XMLItemInfo info = (XMLFocalsDB.XMLItemInfo)m_cFocalsDB.dataItems[nIndex];
			FocalItem dlg = new FocalItem();
			dlg.InitData(info.sCamName, info.focReal.ToString(), info.foc35mm.ToString());
			if (dlg.ShowDialog(this) != DialogResult.Yes)
				return;

			// The dialog writes its values straight into the fields of info through ref, then the
			// table is saved and the rows are rebuilt.
			dlg.GetData(ref info.sCamName, ref info.focReal, ref info.foc35mm);
			m_cFocalsDB.Save();
			FillList();
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			int nIndex = GetSelectedIndex();
			if (nIndex == -1)
				return;

			// The selected entry is removed without asking for confirmation; the save and refill
			// follow as in Add and Edit.
			m_cFocalsDB.dataItems.RemoveAt(nIndex);
			m_cFocalsDB.Save();
			FillList();
		}
	}
}
