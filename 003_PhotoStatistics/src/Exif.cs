using System;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Collections;
using System.Drawing;
using Misc;

namespace PhotoStatistics
{
	/// <summary>
	/// Структура для данных из EXIF
	/// </summary>
	public struct ExifDataType
	{
		public int m_nTagType; // код данных (ID)
		public int m_nVal1;		// value1
		public int m_nVal2;		// value2
				
		public ExifDataType(int nTag)
		{
			m_nTagType = nTag;
			m_nVal1 = m_nVal2 = 0;
		}
	}

	/// <summary>
	/// Структура для хранения полей EXIF
	/// </summary>
	public class ExifField
	{
		public int m_nTagID;		// идентификатор
		public bool m_bIsStringData;	// если данные текста, то true
		public string m_sData;		// строковый тип данных
		public int m_nData1;			// data item #1
		public int m_nData2;			// data item #2

		public ExifField()
		{
			m_sData = "";
			m_nData1 = 0; 
			// Denominator defaults to 1 so an unset numeric field still divides cleanly when
			// sorted or formatted.
			m_nData2 = 1;
			m_bIsStringData = false;
		}

		/// <summary>
		/// Чтение данных в структуру из объекта типа PropertyItem
		/// </summary>
		/// <param name="item"></param>
		public void LoadFromPropItem(PropertyItem item)
		{
			switch ((PropertyTagType) item.Type)
			{
				case PropertyTagType.ASCII:
					ASCIIEncoding encoding = new ASCIIEncoding();
					// Convert from ASCII encoding to Unicode encoding
					m_sData = encoding.GetString( item.Value , 0, item.Len-1);  
					m_bIsStringData = true;
					break;

				case PropertyTagType.Byte:
					// Multi-valued fields are reduced to 0 rather than keeping the first element;
					// the same holds for the Long, Short and SLONG cases.
					if (item.Len == 1)
					{
						m_nData1 = item.Value[0];
					}
					else
					{
						m_nData1 = 0;
					}
					m_nData2 = 1;
					m_bIsStringData = false;
					break;

				case PropertyTagType.Long:
					uint[] longValues = new uint[item.Len / 4];
					for (int index = 0; index < longValues.Length; index++)
					{
						longValues[index] = BitConverter.ToUInt32(item.Value, index * 4);
					}

					if (longValues.Length == 1)
					{
						m_nData1 = (int)longValues[0];
					}
					else
					{
						m_nData1 = 0;
					}
					m_nData2 = 1;
					m_bIsStringData = false;
					break;

				case PropertyTagType.Short:
					ushort[] shortValues = new ushort[item.Len / 2];
					for (int index = 0; index < shortValues.Length; index++)
					{
						shortValues[index] = BitConverter.ToUInt16(item.Value, index * 2);
					}
					if (shortValues.Length == 1)
					{
						m_nData1 = shortValues[0];
					}
					else
					{
						m_nData1 = 0;
					}
					m_nData2 = 1;
					m_bIsStringData = false;
					break;

				case PropertyTagType.SLONG:
					int[] slongValues = new int[item.Len / 4];
					for (int index = 0; index < slongValues.Length; index++)
					{
						slongValues[index] = BitConverter.ToInt32(item.Value, index * 4);
					}
					if (slongValues.Length == 1)
					{
						m_nData1 = slongValues[0];
					}
					else
					{
						m_nData1 = 0;
					}
					m_nData2 = 1;
					m_bIsStringData = false;
					break;

				case PropertyTagType.Rational:
					// Only the first rational is read; a Value shorter than 8 bytes throws.
					m_nData1 = BitConverter.ToInt32(item.Value, 0);
					m_nData2 = BitConverter.ToInt32(item.Value, 4);
					m_bIsStringData = false;
					break;

				case PropertyTagType.SRational:
					m_nData1 = BitConverter.ToInt32(item.Value, 0);
					m_nData2 = BitConverter.ToInt32(item.Value, 4);
					m_bIsStringData = false;
					break;
			}
		}
	
		/// <summary>
		/// Сравнение item'ов
		/// </summary>
		/// <param name="fld"></param>
		/// <returns></returns>
		public bool IsEqual(ExifField fld)
		{
			// Numeric items are equal only when numerator and denominator both match, so 10/2 and
			// 5/1 count as different values.
			if (m_nTagID != fld.m_nTagID) return false;
			if (m_bIsStringData != fld.m_bIsStringData) return false;
			if (m_bIsStringData)
			{
				if (m_sData == fld.m_sData) return true;
			}
			else 		
				if ((m_nData1 == fld.m_nData1) && (m_nData2 == fld.m_nData2)) return true;
			return false;
		}
	}

	/// <summary>
	/// Класс для хранения статистики
	/// </summary>
	public class StatItem
	{
		public ExifField m_Data;		// данные
		public int m_nCount;				// счетчик 
		
		public StatItem() {	m_nCount = 0; }
	
		/// <summary>
		/// Для сортировки по убыванию
		/// </summary>
		public class myReverserClass: IComparer  
		{
			int IComparer.Compare(Object x, Object y)
			{
				if ((x is StatItem)&&(y is StatItem))
				{
					StatItem p1 = (StatItem) x;
					StatItem p2 = (StatItem) y;

					// сравниваем по ID
					if (p1.m_Data.m_nTagID != p2.m_Data.m_nTagID)
					{
						// Items are grouped by tag first, so each tag's entries stay contiguous
						// after sorting.
						return p2.m_Data.m_nTagID.CompareTo(p1.m_Data.m_nTagID);
					}
					
					// сравниваем по полям в зависимости от типа данных
					if (p1.m_Data.m_bIsStringData)
					{
						// String comparison is culture-sensitive and reversed, giving descending
						// order; OutToList walks each group backwards, so it shows the groups
						// ascending.
						return p2.m_Data.m_sData.CompareTo(p1.m_Data.m_sData);
					}
					else
					{	// сравниваем численные данные
						// A zero denominator yields infinity or NaN rather than an exception; NaN
						// sorts below every number in CompareTo.
						double v1 = ((double) p1.m_Data.m_nData1)/((double) p1.m_Data.m_nData2);
						double v2 = ((double) p2.m_Data.m_nData1)/((double) p2.m_Data.m_nData2);
						return v2.CompareTo(v1);
					}
				}

				// Anything that is not a StatItem compares as equal, so mixed lists keep no
				// defined order.
				return 0;
			}
		}
	}

	/// <summary>
	/// Класс для хранения статистики изображения
	/// </summary>
	public class PhotoUtils
	{
		/// <summary>
		/// Массив с данными о каждом изображении
		/// </summary>
		public ArrayList dataItems;

		/// <summary>
		/// Была ли загружена информация  
		/// </summary>
		public bool	isLoaded;	// загрузили или нет? чтобы не сортировать если нечего

		/// <summary>
		/// База данных моделей камер и их размерностей матриц/плёнки
		/// </summary>
		private XMLFocalsDB cameraFocalsDB;

		[DllImport("ExifReadDLL.dll", EntryPoint = "GetExifImageStat", CharSet = CharSet.Unicode)]
		public static extern string GetExifImageStat(string str, int exifItemsNmb, int [] pData);

		public PhotoUtils()
		{
			// Create an instance of ArrayList to hold our exif informations
			dataItems = new ArrayList();
			isLoaded = false;
			// загружаем базу данных камер
			cameraFocalsDB = new XMLFocalsDB(); cameraFocalsDB.Load();
		}

		public void Reset()
		{
			dataItems.Clear(); // чистим список
			isLoaded = false;
			// the camera table may have been edited since the last scan
			cameraFocalsDB.Load();
		}

		/// <summary>
		/// Добавляем поле в список dataItem
		/// </summary>
		/// <param name="newItem"></param>
		private void AddItemToList(ExifField newItem)
		{
			StatItem siTemp;
			
			// проходим по списку и сравниваем с элементом списка
			foreach (Object item in dataItems)
			{
				if (item is StatItem)
				{
					siTemp = (StatItem) item;
					if (siTemp.m_Data.IsEqual(newItem))
					{
						// если такой же то увеличиваем счетчик
						siTemp.m_nCount++;
						return;
					}
				}
			}
			// если этого элемента нет то добавляем
			StatItem newStatItem = new StatItem();
			newStatItem.m_nCount = 1;
			newStatItem.m_Data = newItem;
			dataItems.Add(newStatItem);
		}


		public ArrayList GetItemsArray(PropertyTagId tagID)
		{
			ArrayList resultList = new ArrayList(dataItems.Count);

			foreach (Object item in dataItems)
			{
				if (item is StatItem)
				{
					StatItem siTemp = (StatItem) item;
					if (siTemp.m_Data.m_nTagID == (int) tagID)
					{
						resultList.Add(item);
					}
				}
			}
			return resultList;
		}

		public String Dump(ArrayList iList)
		{
			string resStr = "";

			foreach (Object item in iList)
			{
				if (item is StatItem)
				{
					StatItem siTemp = (StatItem) item;
					resStr += "item=" + siTemp.m_Data.ToString();
					resStr += ", cnt=";
					resStr += siTemp.m_nCount.ToString();
					resStr += ";";
				}
			}

			return resStr;
		}


		/// <summary>
		/// Загрузить статистику в ListView
		/// </summary>
		/// <param name="lview"></param>
		public void OutToList(ListView lview)
		{
			lview.Items.Clear();
			ListView.ListViewItemCollection ListViewItems = lview.Items;

			// The header row is added before the data rows, so ListView order is header then
			// values, group by group.
			ListViewItems.Add(new ListViewItem(new string [1] {"Aperture"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			ArrayList iArray = GetItemsArray(PropertyTagId.ExifAperture);
			for (int i = 0; i < iArray.Count; i++)
			{
				// Iterating from the end reverses the descending sort, listing each group in
				// ascending order.
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					string data = FormatApertureAsString(si.m_Data.m_nData1, si.m_Data.m_nData2);
					ListViewItem lvItem = lview.Items.Add(data);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}


			ListViewItems.Add(new ListViewItem(new string [1] {"Camera"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.ExifModel);

			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					ListViewItem lvItem = lview.Items.Add(si.m_Data.m_sData);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}
	
	
			ListViewItems.Add(new ListViewItem(new string [1] {"Exposure"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.ExifExposureTime);

			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					string data = ExifReader.FormatShutterAsString(si.m_Data.m_nData1, si.m_Data.m_nData2);
					ListViewItem lvItem = lview.Items.Add(data);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}

			ListViewItems.Add(new ListViewItem(new string [1] {"Flash"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.ExifFlash);

			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					string data = (si.m_Data.m_nData1 != 0)? "Flash fired":"Flash did not fire";
					ListViewItem lvItem = lview.Items.Add(data);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}

			lview.Items.Add(new ListViewItem(new string [1] {"Focal length"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.ExifFocalLength);
	
			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					string data = FormatFocalLengthAsString(si.m_Data.m_nData1, si.m_Data.m_nData2);
					ListViewItem lvItem = lview.Items.Add(data);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}

			lview.Items.Add(new ListViewItem(new string [1] {"Image size"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.FldImgSize);

			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					int v1 = si.m_Data.m_nData1;
					// Bucket j covers sizes from j up to j+1 MiB, as produced in GetFileStat.
					string data = (v1 < 20)? string.Format("{0}-{1}Mb", v1, v1+1)  : "More than 20Mb";
					ListViewItem lvItem = lview.Items.Add(data);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}

			lview.Items.Add(new ListViewItem(new string [1] {"ISO"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.ExifISOSpeed);
	
			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					ListViewItem lvItem = lview.Items.Add(si.m_Data.m_nData1.ToString());
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}

			lview.Items.Add(new ListViewItem(new string [1] {"Megapixel"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.FldImgMpix);
	
			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					string data = FormatMegapixelAsString(si.m_Data.m_nData1, si.m_Data.m_nData2);
					ListViewItem lvItem = lview.Items.Add(data);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}

			lview.Items.Add(new ListViewItem(new string [1] {"Metering mode"}, -1, Color.FromArgb(0,0,192),Color.Empty, new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(204)))));
			iArray = GetItemsArray(PropertyTagId.ExifMeteringMode);
	
			for (int i = 0; i < iArray.Count; i++)
			{
				if (iArray[iArray.Count - i - 1] is StatItem)
				{
					StatItem si = (StatItem) iArray[iArray.Count - i - 1];
					string[] dataArray = new string[7] {"Unknown", "Average", "CenterWeightedAverage", "Spot", "MultiSpot", "Pattern", "Partial"};
					int idx = si.m_Data.m_nData1;
					// Out-of-range metering codes are shown as "Unknown" rather than throwing.
					if (idx < 0 || idx >= dataArray.Length) idx = 0;
					ListViewItem lvItem = lview.Items.Add(dataArray[idx]);
					lvItem.SubItems.Add(si.m_nCount.ToString());
				}
			}
		}

		public void GetFileStat(string fName)
		{
			int []arr = new int[] {
				(int) PropertyTagId.FldImgSize, 	(int) PropertyTagId.FldImgMpix,
				(int) PropertyTagId.ExifModel, 		(int) PropertyTagId.ExifISOSpeed,
				(int) PropertyTagId.ExifExposureTime,	(int) PropertyTagId.ExifFlash,
				(int) PropertyTagId.ExifFocalLength, (int) PropertyTagId.ExifMeteringMode,
				(int) PropertyTagId.ExifAperture
			};
			//
			//	if "err" then error, else - data
			//	data format: id=data;
			//
			string resStr = GetExifImageStat(fName, arr.Length, arr);

			if (resStr == "err" || resStr == string.Empty) return;
			
			// camera model
			string camMode = "";

			//разбиваем полученную строку и вытаскиваем данные одно за другим
			for (int i = 0; i < resStr.Length;)
			{
				// ищем в строке ';' конец элемента. символов до него - то что нам надо (например SampleFormat=1; будет идти ShutterSpeedValue=3900000/1000000;)
				int pos = resStr.IndexOf(';', i);
				// A trailing fragment without ';' is dropped, so the last record must be
				// terminated to be counted.
				if (pos == -1) break;
				// The '=' is searched from the record start, so a record lacking '=' would take
				// the next record's '=' and misread the id.
				int pos1 = resStr.IndexOf('=', i);

				//выдираем ID и data
				string id = resStr.Substring(i, pos1-i);
				string tag = resStr.Substring(pos1+1,pos-pos1-1);
		
				//конвертируем ID в numeric value
				int idVal = Convert.ToInt32(id);

				switch(idVal)
				{
					case (int) PropertyTagId.FldImgSize:
						// Bytes to whole mebibytes: 3,670,016 bytes gives 3.5, which falls in
						// bucket 3 and is shown as "3-4Mb".
						float siVal = Convert.ToInt32(tag)/(1048576.0f);
						// дать значения в пределах числа
						ExifField si = new ExifField();
						for (int j = 0; j < 20; j++)
						{
							if ((siVal >= j)&&(siVal < j+1))
							{
								si.m_nData1 = j; si.m_nData2 = 1; break;
							}
						}
						// Everything of 20 MiB or more lands in one bucket 20; OutToList shows any
						// value of 20 or above as "More than 20Mb".
						if (siVal >= 20)  si.m_nData1 = 20;
						si.m_bIsStringData = false;
						si.m_nTagID = (int) PropertyTagId.FldImgSize;
						AddItemToList(si);
					break;

					case (int) PropertyTagId.FldImgMpix:
						// The reader gives the pixel count in hundreds, so 12,345,678 pixels come
						// as 123456 and give 123 tenths of a megapixel, 12.3Mpx with denominator 10.
						int siVal2 = 10*Convert.ToInt32(tag)/10000;
						ExifField si2 = new ExifField();
						si2.m_nData1 = siVal2; si2.m_nData2 = 10; si2.m_bIsStringData = false;
						si2.m_nTagID = (int) PropertyTagId.FldImgMpix;
						AddItemToList(si2);

					break;

					case (int)PropertyTagId.ExifModel:
						ExifField siCamName = new ExifField();
						siCamName.m_sData = tag.Trim(); siCamName.m_bIsStringData = true;
						siCamName.m_nTagID = idVal;
						AddItemToList(siCamName);
						// The model is remembered for the focal-length lookup further down the
						// same string, so focal normalization only works when the model record
						// comes before the focal-length record.
						camMode = siCamName.m_sData;
					break;

					case (int)PropertyTagId.ExifISOSpeed:
					case (int)PropertyTagId.ExifFlash:
					case (int)PropertyTagId.ExifMeteringMode:
						int flashSt = Convert.ToInt32(tag);
						ExifField siFlash = new ExifField();
						siFlash.m_bIsStringData = false;
						siFlash.m_nData1 = flashSt; siFlash.m_nData2 = 1;
						siFlash.m_nTagID = idVal;
						AddItemToList(siFlash);
						break;

					case (int)PropertyTagId.ExifExposureTime:
					case (int)PropertyTagId.ExifAperture:
					case (int)PropertyTagId.ExifFocalLength:
					{
						int posSlash = tag.IndexOf('-');
						if (posSlash != -1)
						{
							string sD1 = tag.Substring(0, posSlash);
							string sD2 = tag.Substring(posSlash+1);
							int vd1 = Convert.ToInt32(sD1);
							int vd2 = Convert.ToInt32(sD2);
							ExifField si3 = new ExifField();
							si3.m_bIsStringData = false;
							si3.m_nData1 = vd1; si3.m_nData2 = vd2;
							si3.m_nTagID = idVal;

							// как обработать фокусное расстояние?
							// если модель камеры известна, то ищем есть ли в базе значений такая камера
							// (по имени модели), если есть, то сопоставляем фокусные, если можно
							// привести к фокусному (аспект тот же), то приводим к нему в модели формата float

							if ((idVal == (int)PropertyTagId.ExifFocalLength)&&(camMode.Length > 0))
							{
								float foc = ((float)si3.m_nData1) / ((float) si3.m_nData2);
								
								// полагаем, что  mm кратно 0.01
								float newF = cameraFocalsDB.GetCameraFocal(camMode, foc);
								// Only a changed focal is rewritten, as hundredths: 35.0 mm stays
								// at its raw fraction, while 4.567 becomes 456/100, so near-equal
								// focals may still count as separate items.
								if (foc != newF)
								{
									si3.m_nData1 = (int) (100 * newF); si3.m_nData2 = 100;
								}
							}

							AddItemToList(si3);
						}
					}
					break;
				}

				//последний символ - это число char'ов + 1 => есди последний, то новый будет следующий,
				//который не найдется => цикл закончится
				i = pos + 1;

			}//конец цикла
			// Set even when no record matched any tag, as long as the native call returned data.
			isLoaded = true;
		}
	
		/// <summary>
		/// Сортировка элементов по убыванию
		/// </summary>
		public void SortItems()
		{
			// Sorting is skipped until at least one file's data was loaded.
			if (!isLoaded) return;
			StatItem.myReverserClass myRevCl = new StatItem.myReverserClass();
			
			dataItems.Sort(myRevCl);
		}

		/// <summary>
		/// FormatApertureAsString
		/// </summary>
		/// <returns></returns>
		public static string FormatApertureAsString(int val1, int val2)
		{
			return string.Format("F{0}", (float)val1/(float)val2);
		}

		/// <summary>
		/// FormatFocalLengthAsString
		/// </summary>
		/// <returns></returns>
		public static string FormatFocalLengthAsString(int val1, int val2)
		{
			// Rounded to one decimal: 456/100 gives 45.6, shown as "45.6mm".
			double val3 = Math.Round(10d * val1 / val2);

			return string.Format("{0}mm", val3*0.1);

		}

		/// <summary>
		/// FormatMegapixelAsString
		/// </summary>
		/// <returns></returns>
		public static string FormatMegapixelAsString(int val1, int val2)
		{
			double ra = Math.Round(10d * val1 / val2);
			// Values below 0.05 Mpx round to zero and get a fixed label instead of "0Mpx".
			if (ra == 0) return "<0.1Mpx";

			return string.Format("{0}Mpx", ra*0.1);
		}

	}


	/// <summary>
	/// Enumerates exif propery tag ids. 
	/// </summary>
	public enum PropertyTagId
	{
		/// <summary>
		/// These two ids are not EXIF tags; they label the file-size and pixel-count records that
		/// the native call emits alongside real tags.
		/// </summary>
		FldImgSize  = 0x0001,
		FldImgMpix	= 0x0002,
		ExifModel = 0x0110,
		ExifExposureTime = 0x829A,
		ExifISOSpeed = 0x8827,
		ExifDTOrig= 0x9003,
		ExifDTDigitized = 0x9004,
		ExifShutterSpeed= 0x9201,
		ExifAperture = 0x829D,
		ExifSubjectDist= 0x9206,
		ExifFlash = 0x9209,
		ExifFocalLength =0x920A,
		ExifUserComment = 0x9286,
		ExifMeteringMode = 0x9207
	}


	/// <summary>
	/// Enumerates exif propery value types for setting and getting exif property items. 
	/// </summary>
	public enum PropertyTagType
	{
		Byte = 1,
		ASCII = 2,
		Short = 3,
		Long = 4,
		Rational = 5,
		Undefined = 7,
		SLONG = 9,  
		SRational = 10,
		PixelFormat4bppIndexed = 0,
		CanonISOAuto = 15
	}

}
