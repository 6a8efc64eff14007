/*
 * Reads image and Exif values from a file through a native library, keeps them as ExifField
 * entries and turns them into display strings. ReadExifFromFile clears the list, sends the wanted
 * tag ids and the stored registration name and key to GetExifFromImage, and splits the
 * "tag=value;" reply into text fields or numerator/denominator pairs. The getters find fields by
 * tag through GetField, so they return empty results until a read has succeeded. Focal length is
 * adjusted with the camera model through an XML focal database that the constructor loads once.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text.RegularExpressions;

namespace Misc
{
	/// <summary>
	/// Summary description for ExifReader.
	/// </summary>
	public class ExifReader
	{
		/// <summary>
		/// Types of Exif fields in Image file
		/// </summary>
		public enum ExifPropertyTagType
		{
			PixelFormat4bppIndexed	= 0,
			Byte					= 1,
			ASCII					= 2,
			Short					= 3,
			Long					= 4,
			Rational				= 5,
			Undefined				= 7,
			SLONG					= 9,
			SRational				= 10,
			CanonISOAuto			= 15
		}
		/// <summary>
		/// identifier representing data fields
		/// </summary>
		public enum ExifPropertyTagId
		{
			/// <summary>
			/// Sentinel tag of a field that was never filled; IsLoaded tests against it.
			/// </summary>
			FldNone				= -1,
			FldImgSize			= 1,
			FldImgMpix			= 2,
			FldImgWidth			= 3,
			FldImgHeight		= 4,
			ExifModel			= 0x0110,
			ExifExposureTime	= 0x829A,
			ExifISOSpeed		= 0x8827,
			ExifDTOrig			= 0x9003,		// when the image was captured
			ExifDTDigitized		= 0x9004,		// when the image was stored digitally
			ExifShutterSpeed	= 0x9201,
			ExifAperture		= 0x829D,
			ExifSubjectDist		= 0x9206,
			ExifFlash			= 0x9209,
			ExifFocalLength		= 0x920A,
			ExifUserComment		= 0x9286,
			ExifMeteringMode	= 0x9207,
		}
		/// <summary>
		/// Class for keeping exif file info
		/// </summary>
		public class ExifField
		{
			/// <summary>
			/// An unloaded placeholder: tag FldNone, empty text and a 0/1 numeric value.
			/// </summary>
			public ExifField()
			{
				m_sData = "";
				m_nData1 = m_nData2 = 0;
				m_nData2 = 1;
				m_bIsStringData = false;
				m_nTagID = (int)ExifReader.ExifPropertyTagId.FldNone;
			}
			public ExifField(string sVal, int nTag)
			{
				m_nData1 = m_nData2 = 0;
				m_nData2 = 1;
				m_bIsStringData = true;
				m_sData = sVal;
				m_nTagID = nTag;
			}
			public ExifField(int nData1, int nData2, int nTag)
			{
				m_nData1 = nData1;
				m_nData2 = nData2;
				m_bIsStringData = false;
				m_sData = "";
				m_nTagID = nTag;
			}
			/// <summary>
			/// Fields match only with the same tag and kind, then by text or by both raw numbers,
			/// so 1/2 and 2/4 are not equal.
			/// </summary>
			public bool IsEqual( ExifField fld )
			{
				if ( this.m_nTagID!=fld.m_nTagID )
					return false;

				if ( this.m_bIsStringData!=fld.m_bIsStringData )
					return false;

				if ( this.m_bIsStringData )
				{
					if ( this.m_sData == fld.m_sData )
						return true;
				}
				else
				{
					if ( this.m_nData1 == fld.m_nData1 && this.m_nData2 == fld.m_nData2 )
						return true;
				}

				return false;
			}
			public bool IsLoaded()
			{
				return m_nTagID != (int)ExifReader.ExifPropertyTagId.FldNone;
			}
			public bool IsFldNumeric()
			{
				return !this.m_bIsStringData;
			}
			public int m_nTagID;
			public bool m_bIsStringData;
			public string m_sData;
			public int m_nData1;
			public int m_nData2;
		};

		/// <summary>
		/// Returns either "err", an empty string, or the semicolon-terminated "tag=value" list that
		/// ReadExifFromFile parses.
		/// </summary>
		[DllImport("ExifReadDLL.dll", EntryPoint="GetExifFromImage", CharSet=CharSet.Unicode)]
		private static extern string GetExifFromImage(string str, int exifItemsNmb, int[] pData, 
			string userName, string userKey);

		/// <summary>
		/// constructor
		/// </summary>
		public ExifReader()
		{
			dataItems = new ArrayList();
			// The focal database is loaded once per reader and is used again by every GetFocal
			// call.
			xml_db = new XMLFocalsDB();
			xml_db.Load();
		}
		/// <summary>
		/// read all exif files contained in file
		/// </summary>
		public bool ReadExifFromFile(string sFileName)
		{
			int[] data_array = new int[] {
											(int)ExifPropertyTagId.FldImgSize,
											(int)ExifPropertyTagId.FldImgMpix,
											(int)ExifPropertyTagId.FldImgWidth,
											(int)ExifPropertyTagId.FldImgHeight,
											(int)ExifPropertyTagId.ExifModel,
											(int)ExifPropertyTagId.ExifISOSpeed,
											(int)ExifPropertyTagId.ExifExposureTime,
											(int)ExifPropertyTagId.ExifFlash,
											(int)ExifPropertyTagId.ExifFocalLength,
											(int)ExifPropertyTagId.ExifMeteringMode,
											(int)ExifPropertyTagId.ExifAperture,
											(int)ExifPropertyTagId.ExifDTOrig,
											(int)ExifPropertyTagId.ExifUserComment	};

										return ReadExifFromFile(sFileName, data_array );
		}
		/// <summary>
		/// read all exif files from file
		/// </summary>
		public bool ReadExifFromFile(string sFileName, int[] exif)
		{ 
			// Clearing first means a failed read leaves no fields from an earlier file.
			this.dataItems.Clear();
			Shareware.App.RegInfo info = new Shareware.App.RegInfo();
			info.Load();
			string str = ExifReader.GetExifFromImage(sFileName, exif.Length, exif, 
					info.sUserName, info.sUserKey);
			if ( str == "err" || str == string.Empty )
				return false;

			int start = 0, end;
			for(; start<str.Length; start=end+1)
			{
				// Each pair must end with ';'; text after the last ';' is ignored.
				end = str.IndexOf(';', start);
				if ( end == -1 )
					break; // exit from cycle

				int sep = str.IndexOf('=', start);
				string l = str.Substring( start, sep-start );
				string r = str.Substring( sep+1, end-sep-1 );
				// The tag part must be an integer; a non-numeric tag throws out of this method.
				int index = Convert.ToInt32(l);
				switch( index )
				{
					case (int)ExifPropertyTagId.FldImgSize:
					{
						// convert to MBs
						float fImgSize = (float)Convert.ToInt32(r)/1048576.0f;
						ExifField item = new ExifField();
						// Bytes become whole megabytes, capped at 20: 5,500,000 bytes is 5.25 MB,
						// stored as 5/1.
						item.m_nData1 = (fImgSize<20)? (int)Math.Floor(fImgSize) : 20;
						item.m_nData2 = 1;
						item.m_nTagID = index;
						this.dataItems.Add( item );
					}break;
					case (int)ExifPropertyTagId.FldImgMpix:
					{
						// Integer arithmetic truncates; r = 3000 gives 3, kept with a denominator
						// of 10.
						int img_mp = (10*Convert.ToInt32(r)) / 10000;
						this.dataItems.Add( new ExifField(img_mp, 10, index) );
					}break;
					case (int)ExifPropertyTagId.ExifModel:
					case (int)ExifPropertyTagId.ExifDTOrig:
					case (int)ExifPropertyTagId.ExifDTDigitized:
					case (int)ExifPropertyTagId.ExifUserComment:
						this.dataItems.Add( new ExifField(r.Trim(), index) );
						break;
					case (int)ExifPropertyTagId.FldImgWidth:
					case (int)ExifPropertyTagId.FldImgHeight:
					case (int)ExifPropertyTagId.ExifISOSpeed:
					case (int)ExifPropertyTagId.ExifMeteringMode:
					case (int)ExifPropertyTagId.ExifFlash:
					{
						int nData1 = Convert.ToInt32(r);
						this.dataItems.Add( new ExifField(nData1, 1, index) );
					}break;
					case (int)ExifPropertyTagId.ExifExposureTime:
					case (int)ExifPropertyTagId.ExifAperture:
					case (int)ExifPropertyTagId.ExifFocalLength:
						{
							// Rationals arrive as "num-denom", e.g. "1-250" becomes 1/250; a value
							// without '-' adds no field.
							int fraction_index = r.IndexOf('-');
							if ( fraction_index != -1 )
							{
								string sNum = r.Substring(0, fraction_index);
								string sDenom = r.Substring(fraction_index+1);
								int nNum = Convert.ToInt32(sNum);
								int nDenom = Convert.ToInt32(sDenom);
								this.dataItems.Add( new ExifField(nNum, nDenom, index) );
								break;
							}
						}
						break;
				}
			}		
			return true;
		}
		/// <summary>
		/// Convert string from Exif Record to Year/Month/Day/Hour/Minute format
		/// </summary>
		public static bool ExtractDateFromExifString(string sDate, 
										ref int nYear, ref int nMonth, ref int nDay, 
										ref int nHour, ref int nMin)
		{
			sDate = sDate.Trim();

			// Splits on colons and spaces, so "2004:05:06 07:08:09" yields six parts, of which
			// only the first five are read.
			Regex regEx = new Regex(@"[\:\ ]");
			string[] sData = regEx.Split(sDate);
			if ( sData.Length >= 3 )
			{
				try
				{
					nYear  = Convert.ToInt32(sData[0]);
					nMonth = Convert.ToInt32(sData[1]);
					nDay   = Convert.ToInt32(sData[2]);
					// With only three parts the hour read throws, and the catch turns that into
					// false with every output zeroed.
					nHour  = Convert.ToInt32(sData[3]);
					nMin   = Convert.ToInt32(sData[4]);
				}
				catch
				{
					nYear = nMonth = nDay = nHour = nMin = 0;
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// return item by identifier
		/// </summary>
		public ExifField GetField(ExifPropertyTagId nTagID)
		{
			int nItems = this.dataItems.Count;
			for(int i=0; i<nItems; ++i )
			{
				ExifField fldCurrent = (ExifField)this.dataItems[i];
				if ( fldCurrent != null && fldCurrent.m_nTagID == (int)nTagID )
				{
					return fldCurrent;
				}
			}

			// No match gives a fresh placeholder rather than null, so callers test IsLoaded.
			return new ExifField();
		}
		/// <summary>
		/// return date info as string 
		/// </summary>
		public string GetDateAsString()
		{
			string sDate = "";

			ExifField fld = GetField(ExifPropertyTagId.ExifDTOrig);
			if ( fld.IsLoaded() )
			{
				int nYear = 0, nMonth = 0, nDay = 0, nHour = 0, nMin = 0;
				if ( ExtractDateFromExifString( 
					fld.m_sData, ref nYear, ref nMonth, ref nDay, ref nHour, ref nMin) )
				{
					try
					{
						System.DateTime d = new DateTime( nYear, nMonth, nDay, nHour, nMin, 0 );
						// The "f" pattern gives a long date with short time in the current
						// culture.
						sDate = d.ToString("f");
					}
					catch ( ArgumentOutOfRangeException )
					{
						// A date no calendar has, such as the "0000:00:00 00:00:00" of a camera
						// whose clock was never set, is shown as the raw text.
						sDate = fld.m_sData;
					}
				}
				else
				{
					sDate = fld.m_sData;
				}
			}
			return sDate;
		}
		/// <summary>
		/// calculate shutter time of image
		/// </summary>
		public string GetShutterAsString()
		{
			ExifField fld = GetField(ExifPropertyTagId.ExifExposureTime);
			if ( fld.IsLoaded() )
			{
				return ExifReader.FormatShutterAsString(fld.m_nData1, fld.m_nData2);
			}

			return "";
		}
		/// <summary>
		/// Read exif focal data and return value
		/// </summary>
		public float GetFocal()
		{
			ExifField fldFocal = GetField(ExifPropertyTagId.ExifFocalLength);
			if ( fldFocal.IsLoaded() )
			{
				// The raw rational, e.g. 50/1, becomes 50.0 before any per-camera correction.
				float fFocal = (float)fldFocal.m_nData1/(float)fldFocal.m_nData2;
				ExifField fldModel = GetField(ExifPropertyTagId.ExifModel);
				if ( fldModel.IsLoaded() )
				{
					string sModel = fldModel.m_sData;
					// The model text and the raw focal go to the database, and its return value
					// replaces the focal.
					fFocal = this.xml_db.GetCameraFocal( sModel, fFocal );
				}

				return fFocal;
			}
			return 0.0f;
		}
		/// <summary>
		/// Return focals as string
		/// </summary>
		public string GetFocalAsString(bool addSymb)
		{
			float f = GetFocal();
			// Zero stands for a missing focal length and gives an empty string.
			if (f == 0.0f)
				return "";
			else
				return addSymb? f.ToString("0.0")+"mm":f.ToString("0.0");
		}
		/// <summary>
		/// minimize shearing esposure time to appropriate var 
		/// 2.0/4.0 = 1.0/2.0
		/// 4.0/2.0 = 2.0/1.0
		/// </summary>
		public static void MinimizeNmbValues(ref int val1, ref int val2)
		{
			// Only a fraction with val1 below val2 is reduced; 0, 1 or val1 greater than val2
			// leave both unchanged.
			if ( val1 > val2 || val1 == 1 || val1 == 0 )
				return;

			if ( val1 == val2 )
			{
				val1 = val2 = 1;
				return;
			}

			// The smallest common divisor is removed and the method recurses: 2/8 becomes 1/4 and
			// stops because val1 is 1.
			for(int i=2; i<=val1; ++i)
			{
				if ( (i*(val1 / i) == val1) && (i*(val2 / i) == val2) )
				{
					val1 = val1 / i;
					val2 = val2 / i;
					MinimizeNmbValues(ref val1, ref val2);
					return;
				}
			}
		}
		/// <summary>
		/// Format shuter time as appropriate string
		/// </summary>
		public static string FormatShutterAsString(int shutter1, int shutter2)
		{
			MinimizeNmbValues(ref shutter1, ref shutter2);
			string sExpTime = "";
			if ( shutter1 < shutter2 )
			{
				// Small numerators stay a fraction: 3/10 is shown as "3/10".
				if ( shutter1 < 10 )
				{
					sExpTime = string.Format("{0}/{1}", shutter1, shutter2);
					return sExpTime;
				}
				else
				{
					// Larger numerators become 1/n with a truncated n: 13/1000 cannot be reduced,
					// and 1000/13 gives "1/76".
					int nSpeed = shutter2 / shutter1;
					sExpTime = string.Format("1/{0}", nSpeed);
				}
			}
			else if (shutter1 == shutter2)
				sExpTime = "1.0";
			else
				sExpTime = string.Format("{0}", (float)shutter1 / (float)shutter2);

			return sExpTime;
		}

		private XMLFocalsDB xml_db;
		private System.Collections.ArrayList		dataItems;
	}
}
