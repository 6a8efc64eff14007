using System;
using System.Text.RegularExpressions;
using System.IO;

namespace Misc
{
	/// <summary>
	/// summary description for CDescriptIon
	/// </summary>
	public class CDescriptIon
	{
		/// <summary>
		/// searches the descript.ion file for a comment in a directory
		/// containing the specified file
		/// </summary>
		/// <param name="sFName">
		/// FULL path and filename of image file
		/// </param>
		/// <returns>
		/// the string comment
		/// </returns>
		public static string GetFileDescription(string sFName)
		{
			// The comment file is the descript.ion in the image's own folder.
			string sDir = Path.GetDirectoryName(sFName);
			string sDescrFile = sDir.TrimEnd(new char[]{'\\'}) + "\\descript.ion";
			if (File.Exists(sDescrFile) == false)
				return "";

			string match1; 
			string match2;
			string sComment = "";
			string sFileNameToFind = Path.GetFileName(sFName).ToLower();
			// Read as code page 1251.
			StreamReader streamReader = new StreamReader(sDescrFile, System.Text.Encoding.GetEncoding(1251));
			try
			{
				string sCurrentLine;
				while ((sCurrentLine=streamReader.ReadLine ()) != null) 
				{	// cycle
					// define the patterns to parse for in the match objects
					Regex r = new Regex(@"^""[^""]+"" ");
					// An unquoted name is the first token up to a space.
					Regex r2 = new Regex(@"^\S+ ");
					Match m = r.Match(sCurrentLine);
					Match m2 = r2.Match(sCurrentLine);
					if (m.Success)
					{
						match1 = m.Value.TrimEnd(new char[]{' '}).Trim(new char[]{'\"'});
						match2 = sCurrentLine.Substring(m.Value.Length);
						// Names compare case-insensitively, and the first matching line wins. No
						// match or no file gives "".
						if (match1.ToLower() != sFileNameToFind)
							continue;
						else
						{
							sComment = match2;
							break;
						}
					}
					else if (m2.Success)
					{
						match1 = m2.Value.TrimEnd(new char[]{' '}); 
						match2 = sCurrentLine.Substring(m2.Value.Length);
						if (match1.ToLower() == sFileNameToFind)
						{
							sComment = match2;
							break;
						}
					}
				}// end of while 
			}
			finally
			{
				if (streamReader != null) 
					streamReader.Dispose();
			}

			return sComment;
		}
	}
}
