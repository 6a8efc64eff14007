using System;
using System.Windows.Forms;

namespace Misc.Windows.Forms
{
	/// <summary>
	/// Lets the user choose a folder; FolderPath gives the chosen one.
	/// </summary>
	public class ShellFolderBrowser
	{
		/// <summary>
		/// The folder the dialog starts from, and after a choice the chosen folder.
		/// </summary>
		public string FolderPath = "";

		/// <summary>
		/// True when a folder was chosen.
		/// </summary>
		public bool ShowDialog(IWin32Window owner)
		{
			using (FolderBrowserDialog dlg = new FolderBrowserDialog())
			{
				dlg.SelectedPath = FolderPath;
				if (dlg.ShowDialog(owner) != DialogResult.OK)
					return false;
				FolderPath = dlg.SelectedPath;
				return true;
			}
		}
	}
}
