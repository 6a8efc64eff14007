using System;
using System.Windows.Forms;

namespace Shared
{
	/// <summary>
	/// Lets the user choose a folder, starting from the one given; after ShowDialog, bOk says
	/// whether a folder was chosen and sFolder gives it.
	/// </summary>
	public class FolderBrowse
	{
		public bool bOk = false;
		public string sFolder;

		public FolderBrowse(string sFolder)
		{
			this.sFolder = sFolder;
		}

		public void ShowDialog(IWin32Window owner)
		{
			Misc.Windows.Forms.ShellFolderBrowser sfb = new Misc.Windows.Forms.ShellFolderBrowser();
			sfb.FolderPath = sFolder;
			bOk = sfb.ShowDialog(owner);
			if (bOk)
				sFolder = sfb.FolderPath;
		}
	}
}
