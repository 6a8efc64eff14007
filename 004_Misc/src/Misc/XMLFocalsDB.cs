/*
 * Keeps a list of cameras, each with a real focal length and its 35 mm equivalent, and uses the
 * list to convert focal lengths. Load and Save read and write the list as Cameras.xml beside the
 * running assembly. In that file each focal is an integer in hundredths, and a Main element gives
 * how many elements named Camera0, Camera1 and so on to read. AddItem and Load drop entries with
 * an empty name or a zero focal.
 */
using System;
using System.Xml;
using System.Collections;
using System.Reflection;
using System.IO;

namespace Misc
{
	/// <summary>
	/// Summary description for XMLFocalsDB.
	/// </summary>
	public class XMLFocalsDB
	{
		public class XMLItemInfo
		{
			public string sCamName;
			public float focReal;
			public float foc35mm;
		}
		/// <summary>
		/// Meant to hold XMLItemInfo objects; Save and GetCameraFocal skip any other type stored
		/// here.
		/// </summary>
		public ArrayList dataItems = new ArrayList();

		public void Clear()
		{
			dataItems.Clear();
		}

		public void AddItem(string sCam, float fReal, float f35mm)
		{
			XMLItemInfo item = new XMLItemInfo();
			item.sCamName = sCam;
			item.focReal = fReal;
			item.foc35mm = f35mm;

			if (item.sCamName.Length > 0 && item.focReal != 0 && item.foc35mm != 0)
				dataItems.Add(item);
		}

		public bool Load()
		{
			dataItems.Clear();
			string xmlPath = GetXMLFilePath();

			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				// With no resolver, external entities or DTDs referenced by the file are not
				// fetched.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(xmlPath);

				XmlNode tagMain = xmlDoc["CamerasFocalInfo"];
				// A missing CamerasFocalInfo root leaves tagMain null, so this call throws and
				// Load returns false.
				XmlElement itemMain = (XmlElement)tagMain.SelectSingleNode("Main");

				if (itemMain != null)
				{
					string strCount = itemMain.GetAttribute("CamerasCount");
					int nCount = Convert.ToInt32(strCount);

					for (int i=0; i<nCount; i++)
					{
						string elName = string.Format("Camera{0}", i);
						XmlElement el = (XmlElement)tagMain.SelectSingleNode(elName);

						if (el!=null)
						{
							string sCamName = el.GetAttribute("camName");
							string sFocReal = el.GetAttribute("focReal");
							string sFoc35mm = el.GetAttribute("foc35mm");

							XMLItemInfo item = new XMLItemInfo();
							item.sCamName = sCamName;
							// Converts hundredths to units, so "520" gives 5.2. A value that is
							// not a number throws and Load returns false, but the entries read
							// before it stay in dataItems.
							item.focReal = Convert.ToInt32(sFocReal)*0.01f;
							item.foc35mm = Convert.ToInt32(sFoc35mm)*0.01f;
							if (item.sCamName.Length > 0 && item.focReal != 0 && item.foc35mm != 0)
								dataItems.Add(item);
						}
					}
				}
			}
			catch
			{
				return false;
			}

			return true;
		}

		public bool Save()
		{
			string sXMLContent = "<CamerasFocalInfo>";

			int itemIndex = 0;
			for (int i=0; i<dataItems.Count; i++) 
			{
				XMLItemInfo info = dataItems[i] as XMLItemInfo;
				if (info!=null) 
				{
					// Camera names are escaped, so a quote or ampersand in them is kept.
					string item = string.Format("<Camera{0} camName=\"{1}\" foc35mm=\"{2}\"  focReal=\"{3}\"/>", itemIndex, System.Security.SecurityElement.Escape(info.sCamName), 
						(int)Math.Round(info.foc35mm*100, 2), (int)Math.Round(info.focReal*100, 2));
					// A focal of 35 is written as 3500; the int cast drops any fraction left after
					// rounding.
					sXMLContent += item;
					itemIndex++;
				}
			}
			// Main is written after the cameras and holds the number actually written, so Load
			// reads back indices 0 to count-1 with no gaps.
			sXMLContent += string.Format("<Main CamerasCount=\"{0}\"/>", itemIndex);			
			sXMLContent += "</CamerasFocalInfo>";

			try 
			{
				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.LoadXml(sXMLContent);
				string xmlPath = GetXMLFilePath();
				xmlDoc.Save(xmlPath);
			}
			catch 
			{
				return false;
			}		
			return true;
		}

		public float GetCameraFocal(string sCamera, float sFocReal)
		{
			foreach( object obj in dataItems)
			{
				XMLItemInfo info = obj as XMLItemInfo;
				if (info != null && sCamera == info.sCamName) 
				{
					// For a camera stored with focReal 5.8 and foc35mm 35, an input of 10 gives
					// about 60.3. The first matching name wins, and an unknown name returns the
					// input unchanged.
					float fReturn = sFocReal*info.foc35mm/info.focReal;
					return fReturn;
				}
			}
			return sFocReal;
		}

		private string GetXMLFilePath()
		{
			string selfPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
			string xmlPath = Path.GetDirectoryName(selfPath) + "\\Cameras.xml";
			return xmlPath;
		}
	}
}
