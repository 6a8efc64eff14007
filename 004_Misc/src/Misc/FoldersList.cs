using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Reflection;

namespace Misc
{
	/// <summary>
	/// Summary description for FoldersList.
	/// </summary>
	public class FoldersList
	{
		// methods
		/// <summary>
		/// return num of items in folder list
		/// </summary>
		public int GetItemsCount()
		{ // return number of items
			return m_sFoldersList.Count;
		}
		/// <summary>
		/// clear list
		/// </summary>
		public void Clear()
		{
			this.m_sFoldersList.Clear();
		}
		/// <summary>
		/// add new folder to list
		/// </summary>
		public bool AddFolder( string sFolder )
		{ // add new string to list
			// Trailing backslashes are removed, so "C:\" is stored as "C:". Duplicates are not
			// checked.
			string sRes = sFolder.TrimEnd(new char[]{'\\'});
			m_sFoldersList.Add(sRes);
			return true;
		}
		/// <summary>
		/// return item by index
		/// </summary>		
		public string this[ int index ]
		{
			get 
			{
				// Out-of-range reads return "", and out-of-range writes are ignored.
				if ( index < 0 || index >= m_sFoldersList.Count )
					return "";
				else
					return m_sFoldersList[index];
			}
			set
			{
				if ( index >= 0 && index < m_sFoldersList.Count )
					m_sFoldersList[index] = value;
			}
		}
		public int Count 
		{
			get { return  m_sFoldersList.Count; }
		}
		/// <summary>
		/// load list from serialize xml file
		/// </summary>
		public void LoadList()
		{
			// Cleared first. A missing or unreadable file leaves the list empty, because errors
			// are swallowed.
			m_sFoldersList.Clear();
			string sFName = GetXMLFilePath();
			if (!File.Exists(sFName))
				return;

			try
			{
				using (TextReader tr = new StreamReader(sFName))
				{
					XmlSerializer xmlser = new XmlSerializer(typeof(StringCollection));
					m_sFoldersList = (StringCollection)xmlser.Deserialize(tr);
				}
			}
			catch { }
		}
		public void LoadDrivesList()
		{
			// Appends without clearing. Any drive whose name contains "a:" is skipped, and the
			// trailing backslash is trimmed as in AddFolder.
			string[] sDrives = Directory.GetLogicalDrives();
			for (int i=0; i < sDrives.Length; i++)
			{
				if (sDrives[i].ToLower().IndexOf("a:") == -1)
					m_sFoldersList.Add(sDrives[i].TrimEnd(new char[]{'\\'}));
			}
		}
		/// <summary>
		/// save list to serialize xml file
		/// </summary>
		public void SaveList() 
		{ 		
			// Written beside the executing assembly. Write errors are not caught here.
			using (TextWriter tw = new StreamWriter( GetXMLFilePath() ))
			{
				XmlSerializer xmlser = new XmlSerializer(typeof(StringCollection));
				xmlser.Serialize(tw, m_sFoldersList);
			}
		}
		/// <summary>
		/// return path to dat file for storing folder data
		/// </summary>
		private string GetXMLFilePath()
		{
			string s = Assembly.GetExecutingAssembly().Location;
			string sRes = Path.GetDirectoryName(s)+@"\SFolders.xml";
			return sRes;
		}

		// vars
		private StringCollection m_sFoldersList = new StringCollection();
	}
}
