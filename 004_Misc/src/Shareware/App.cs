/*
 * Works out the shareware state from registration data and trial days that a native library
 * reports. RegInfo keeps the user name and key as XML in UserInfo.xml next to the executing
 * assembly. GetRegStatus loads that record and, when both parts are non-empty, passes them to
 * CheckUserKey, where any nonzero reply means registered. Otherwise GetTrialDaysInfo decides
 * between a running and an expired trial. RegisterProgram only stores the pair; validation happens
 * at the next status check.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.IO;
using System.Reflection;

namespace Shareware
{
	/// <summary>
	/// Shareware support class
	/// </summary>
	public class App
	{
		[DllImport("ExifReadDLL.dll")]
		private static extern int GetTrialDaysInfo();
		[DllImport("ExifReadDLL.dll", CharSet=CharSet.Unicode)]
		private static extern int CheckUserKey(string userName, string userKey);

		/// <summary>
		/// return shareware registration status
		/// </summary>
		/// <returns></returns>
		public static SharewareRegStatus GetRegStatus()
		{
			RegInfo info = new RegInfo();
			info.Load();
			if ( info.IsDataExist() == true )
			{
				int nReg = CheckUserKey(info.sUserName, info.sUserKey);
				if (nReg != 0)
				{
					return SharewareRegStatus.IS_REGISTERED;
				}
			}


			// process trial information
			int nTrialDays = GetTrialDaysInfo();
			// Zero or negative days remaining count as an expired trial.
			if( nTrialDays <= 0 )
				return SharewareRegStatus.IS_TRIALEXPIRED;
			else
				return SharewareRegStatus.IS_TRIAL;
		}
		/// <summary>
		/// save reg info
		/// </summary>
		public static void RegisterProgram(string userName, string userKey)
		{
			RegInfo info = new RegInfo();
			info.sUserName = userName;
			info.sUserKey = userKey;
			
			info.Save();
		}
		/// <summary>
		/// Check Reg
		/// </summary>
		public static bool IsRegistered()
		{
			return App.GetRegStatus() == SharewareRegStatus.IS_REGISTERED;  
		}
		/// <summary>
		/// returns days left until the end of trial
		/// </summary>
		public static int GetTrialDays()
		{
			return GetTrialDaysInfo();
		}
		/// <summary>
		/// returns path to buy link file
		/// </summary>
		public static string GetBuyLinkPath()
		{
			string s = Assembly.GetExecutingAssembly().Location;
			string sRes = Path.GetDirectoryName(s)+@"\Buy.url";
			return sRes;
		}

		/// <summary>
		/// store user info of registration
		/// </summary>
		public class RegInfo
		{
			public void Load()
			{
				// Any failure, such as a missing file or malformed XML, resets both values to
				// empty strings, so IsDataExist is false and neither value is null.
				try
				{
					string sFName = GetXMLFilePath();
					TextReader tr = new StreamReader( sFName );
					XmlSerializer xmlser = new XmlSerializer( typeof(RegInfo) );
					// The record is read into a separate instance and its two fields are copied
					// over.
					RegInfo o = (RegInfo)xmlser.Deserialize( tr );
					tr.Close();
					sUserName = o.sUserName;
					sUserKey = o.sUserKey;
				}
				catch
				{
					sUserName = "";
					sUserKey = "";
				}
			}
			public void Save() 
			{ 		
				// Write errors are swallowed, so a failed save goes unnoticed and the earlier file
				// stays in place.
				try
				{
					TextWriter tw = new StreamWriter( GetXMLFilePath() );
					XmlSerializer xmlser = new XmlSerializer( typeof(RegInfo) );
					xmlser.Serialize(tw, this);
					tw.Close();
				}
				catch
				{}
			}
			private string GetXMLFilePath()
			{
				string s = Assembly.GetExecutingAssembly().Location;
				string sRes = Path.GetDirectoryName(s)+@"\UserInfo.xml";

				return sRes;
			}
			public bool IsDataExist()
			{
				// A name and a key are both required before the native key check runs.
				return sUserName.Length > 0 && sUserKey.Length > 0;
			}

			public string	sUserName;
			public string	sUserKey;
		};

		public enum SharewareRegStatus
		{
			IS_TRIAL			= 0,
			IS_TRIALEXPIRED		= 1, 		
			IS_REGISTERED		= 2
		};
	}	// endof App class
}
