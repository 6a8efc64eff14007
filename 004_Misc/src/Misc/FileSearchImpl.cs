/*
 * Walks a folder and, if asked, its subfolders depth-first, passing every file that matches any of
 * the wildcard patterns to m_fProcessFunc. Progress text and percentages go to the optional
 * delegates through m_cParentForm.Invoke, which runs them on the thread that owns the form. The
 * caller must set m_bProcessing to true before starting. Clearing it stops the walk: the flag is
 * read after each file and before each subfolder.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace Misc
{
	public class FileSearchImpl
	{
		public delegate void ShowProgressDelegate(int nPosPercent);
		public delegate void ShowProgressTextDelegate(string sText);
		public delegate void ProcessFileDelegate(string fName);

        public ShowProgressDelegate    m_fShowProgress;
		public ShowProgressTextDelegate m_fShowText;
		public ProcessFileDelegate      m_fProcessFunc;
		public bool                     m_bProcessing;
		public Form						m_cParentForm;

		public FileSearchImpl()
		{
			// default parameters for delegates
			m_fShowProgress = null;
			m_fShowText     = null;
			m_fProcessFunc  = null;
		}

		public void processFolderImpl(string sFolder, string[] sFSearchTempl, bool bRecurse)
		{
            // Ensures exactly one separator at the end: "C:\Photos\" and "C:\Photos" both become
            // "C:\Photos\" on Windows.
            string sCurPath = sFolder.TrimEnd('\\')+Path.DirectorySeparatorChar;

			// process file
			for (int i=0; i<sFSearchTempl.Length; i++)
			{
				if (m_fShowText != null)
					m_cParentForm.Invoke(m_fShowText, new object[]{
						string.Format("{0} ({1}/{2})", sFolder, i+1, sFSearchTempl.Length)});

				string[] sFiles = Utils.GetFilesAnyCase(sCurPath, sFSearchTempl[i]);

				int nPos=0;
				int nPrcnt=0;
				foreach(string fName in sFiles)
				{
					m_fProcessFunc(fName);
					if (m_fShowProgress != null)
					{
						// nPos counts the files finished before this one, so 4 files give 0, 25,
						// 50 and 75. The 0 is never sent because nPrcnt starts at 0, and 100 is
						// sent after the loops.
						int nNewPercent = 100*(nPos++)/sFiles.Length;
						if (nPrcnt != nNewPercent)
						{
							m_cParentForm.Invoke(m_fShowProgress, new object[]{nNewPercent});
							nPrcnt = nNewPercent;
						}
					}
					// Clearing m_bProcessing from outside stops the search after the current file,
					// but the remaining patterns still list their files.
					if (!m_bProcessing)
						break;
				}
			}

			// process subdirectory
			if (bRecurse && m_bProcessing)
			{
				string []sSubDirs = Directory.GetDirectories(sCurPath);
				foreach(string subDir in sSubDirs)
				{
					if (!m_bProcessing)
						break;
					processFolderImpl(subDir, sFSearchTempl, true);
				}
			}
			
			// Each subfolder's call also sends 100 when it ends.
			if (m_fShowProgress != null)
				m_cParentForm.Invoke(m_fShowProgress, new object[]{100});
		}
	}
}
