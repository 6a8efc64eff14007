/*
 * Keeps an in-memory list of photo formats and stores it as an XML array of FormatInfo in
 * SFormats.xml, next to the executing assembly. Load clears the list and refills it from that
 * file; a missing or unreadable file leaves the list empty. AddFormat changes only the list, so
 * Save must run afterwards to persist the change.
 */
using System;
using System.IO;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

namespace Shared
{
	public class PhotoFormats
	{
		public PhotoFormats()
		{
		}

		public enum SizingMode 
		{
			SizePx,
			SizeCm,
			SizeInch
		}

		public class FormatInfo
		{
			/// <summary>
			/// Static, so it is shared by every instance; the defaults print as "15x10".
			/// </summary>
			public static char divider = 'x';
			public override string ToString()
			{
				return fWidth.ToString()+divider+fHeight.ToString();
			}

			/// <summary>
			/// XmlSerializer creates items through the default constructor, so elements missing
			/// from the file keep these defaults.
			/// </summary>
			public float fWidth = 15;
			public float fHeight = 10;
			public SizingMode nFormatSizing = SizingMode.SizeCm;
			public string sGroup = "Print";
			public string sFormatName = "";
		}

		public class FormatsData
		{
			public void Load()
			{
				// Cleared first so repeated Load calls do not duplicate entries.
				formatsList.Clear();
				
				string sFilePath = GetXMLFilePath();
				if(!File.Exists(sFilePath))
					return;
				try
				{
					FormatInfo[] arrFormatsInfo;
					using (TextReader txtReader = new StreamReader(sFilePath))
					{
						XmlReaderSettings readerSettings = new XmlReaderSettings();
						// DTD processing is prohibited and no resolver is set, so the file cannot
						// pull in external entities.
						readerSettings.DtdProcessing = DtdProcessing.Prohibit;
						readerSettings.XmlResolver = null;
						XmlReader xmlReader = XmlReader.Create(txtReader, readerSettings);
						XmlSerializer deserializer = new XmlSerializer(typeof(FormatInfo[]));
						arrFormatsInfo = (FormatInfo[])deserializer.Deserialize(xmlReader);
					}
					
					// Items are added only after the whole array has been read, so a parse error
					// leaves the list empty rather than partly filled.
					for(int i=0; i<arrFormatsInfo.Length; i++ )
						formatsList.Add(arrFormatsInfo[i]);
				}
				catch 
				{
				}
			}

			public bool Save()
			{
				try
				{
					// Copied into a typed array because the serializer is built for FormatInfo[],
					// matching what Load reads back.
					FormatInfo[] arrFormatsInfo = new FormatInfo[formatsList.Count];
					for(int i=0; i<formatsList.Count; i++)
						arrFormatsInfo[i] = formatsList[i] as FormatInfo;

					// StreamWriter overwrites the whole file; an error gives false.
					using (TextWriter txtWriter = new StreamWriter(GetXMLFilePath()))
					{
						XmlSerializer serializer = new XmlSerializer(typeof(FormatInfo[]));
						serializer.Serialize(txtWriter, arrFormatsInfo);
					}
				}
				catch
				{
					return false;
				}
				return true;
			}

			public void AddFormat(float fWidth, float fHeight, SizingMode szMode, string sFormatName, string sGroup)
			{
				FormatInfo fi = new FormatInfo();
				fi.fWidth = fWidth;
				fi.fHeight = fHeight;
				fi.nFormatSizing = szMode;
				fi.sGroup = sGroup;
				fi.sFormatName = sFormatName;
				formatsList.Add(fi);
			}

			public int GetCount()
			{
				return formatsList.Count;
			}

			public FormatInfo GetItem(int nIndex)
			{
				// Only the upper bound is checked; a negative index reaches ArrayList, which
				// throws ArgumentOutOfRangeException.
				if(nIndex >= formatsList.Count)
					return null;
				return (formatsList[nIndex] as FormatInfo);
			}

			string GetXMLFilePath()
			{
				string currAssembly = System.Reflection.Assembly.GetExecutingAssembly().Location;
				string sFilePath = Path.GetDirectoryName(currAssembly)+@"\SFormats.xml";
				return sFilePath;
			}

			/// <summary>
			/// Holds only FormatInfo objects, because Load and AddFormat are the only places that
			/// add to it.
			/// </summary>
			ArrayList formatsList = new ArrayList(); 
		}
	}
}
