using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Reflection;

namespace Misc
{
	/// <summary>
	/// Summary description for Utils.
	/// </summary>
	public class Utils
	{
		[DllImportAttribute("user32.dll", EntryPoint="MessageBoxW", CharSet = CharSet.Unicode)]
		public static extern int MessageBoxW(IntPtr hwnd, String sText, String sCaption, uint mType);
		
		[DllImport("Gdi32.dll")]
		private static extern int GetPixel (IntPtr hdc,int nXPos,int nYPos);

		[DllImport("shell32.dll",CharSet = CharSet.Unicode)]
		private static extern int SHGetFolderPath(IntPtr hwndOwner, int nFolder, IntPtr hToken, uint dwFlags, [Out] System.Text.StringBuilder pszPath);

		public static string GetPhotoViewerLanguage()
		{
			RegistryKey hkcu = Registry.CurrentUser;
			RegistryKey reg_cu = hkcu.OpenSubKey(@"Software\PhotoViewer\Advanced Photo Viewer\Main");
			// Falls back to English when the key or the value is missing or not a string; a
			// missing value inside an existing key gives null.
			if (reg_cu == null) return "English";

			try
			{
				return (string)reg_cu.GetValue("InterfaceLang");
			}
			catch {}
			finally
			{
				reg_cu.Close();
			}

			return "English";
		}

		public static void ShowMessageBoxW(IWin32Window hwnd, string sText, string sCaption)
		{
			MessageBoxW(hwnd.Handle, sText, sCaption, 0);
		}

		public static string GetPrgPathName(String fName)
		{
			string selfPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
			// fName is appended with no separator, so it must start with a backslash.
			string name = Path.GetDirectoryName(selfPath)+fName;
			return name;
		}

		public static string ReadFileContent(string fName)
		{
			string sContent = "";
			try
			{
				using (StreamReader sr = new StreamReader(fName))
				{
					String line;
					while ((line = sr.ReadLine()) != null) 
					{
						// Line breaks are dropped, so the lines are joined with nothing between
						// them.
						sContent += line;
					}
				}
			}
			catch 
			{
				// On failure the error text is returned in place of the content, so callers cannot
				// tell the two apart.
				sContent = "cannot read "+fName;
			}
			return sContent;
		}

		public static void DrawImageTransparent(Graphics gr, Image img, Point pt, int transpLevel)
		{
			// transpLevel is a percentage: 100 keeps the image's alpha, 50 halves it, 0 makes it
			// invisible.
			float fTr = transpLevel*0.01f;
			float[][] matrixItems ={ 
								   new float[] {1, 0, 0, 0, 0},
								   new float[] {0, 1, 0, 0, 0},
								   new float[] {0, 0, 1, 0, 0},
								   new float[] {0, 0, 0, fTr, 0},
								   new float[] {0, 0, 0, 0, 1}};
			ColorMatrix colorMatrix = new ColorMatrix(matrixItems);
			ImageAttributes imageAtt = new ImageAttributes();
			imageAtt.SetColorMatrix(
				colorMatrix,
				ColorMatrixFlag.Default,
				ColorAdjustType.Bitmap);

			gr.DrawImage(img, 
				new Rectangle(pt.X, pt.Y, img.Width, img.Height),  // destination rectangle 
				0, 0,        // upper-left corner of source rectangle 
				img.Width,       // width of source rectangle
				img.Height,      // height of source rectangle
				GraphicsUnit.Pixel,
				imageAtt);		 
			imageAtt.Dispose();
		}

		public static Bitmap RotateImage(Image image, float angle, Color fillBackColor)
		{
			if (image == null)
				throw new ArgumentNullException("image");

			const double pi2 = Math.PI / 2.0;

			double oldWidth = (double)image.Width;
			double oldHeight = (double)image.Height;

			// Convert degrees to radians
			double theta = ((double)angle) * Math.PI / 180.0;
			// Only the angle used to pick a quadrant is moved into the range from zero up to 2π,
			// since the sine and cosine themselves do not care about a negative turn.
			double locked_theta = theta;

			// Ensure theta is not negative, nor a full turn or more
			while (locked_theta < 0.0)
				locked_theta += 2 * Math.PI;
			while (locked_theta >= 2 * Math.PI)
				locked_theta -= 2 * Math.PI;

			double newWidth, newHeight;
			int nWidth, nHeight; // The newWidth/newHeight expressed as ints

			double adjacentTop, oppositeTop;
			double adjacentBottom, oppositeBottom;

			// We need to calculate the sides of the triangles based
			// on how much rotation is being done to the bitmap.
			//   Refer to the first paragraph in 
			// http://mathworld.wolfram.com/PythagoreanTheorem.html
			//   Basically, imagine in our case that the sides of the larger
			// triangle that is formed when we rotate the bitmap are a and b,
			// then the sides of the four right triangles formed in each corner
			// are (side a - side b) * sin(theta) and 
			// (side b - side a) * sin(theta).
			if ( (locked_theta >= 0.0 && locked_theta < pi2) ||
				(locked_theta >= Math.PI && locked_theta < (Math.PI + pi2))  )
			{
				adjacentTop = Math.Abs(Math.Cos(locked_theta)) * oldWidth;
				oppositeTop = Math.Abs(Math.Sin(locked_theta)) * oldWidth;

				adjacentBottom = Math.Abs(Math.Cos(locked_theta)) * oldHeight;
				oppositeBottom = Math.Abs(Math.Sin(locked_theta)) * oldHeight;
			}
			else
			{
				adjacentTop = Math.Abs(Math.Sin(locked_theta)) * oldHeight;
				oppositeTop = Math.Abs(Math.Cos(locked_theta)) * oldHeight;

				adjacentBottom = Math.Abs(Math.Sin(locked_theta)) * oldWidth;
				oppositeBottom = Math.Abs(Math.Cos(locked_theta)) * oldWidth;
			}

			// Bounding box of the rotated image; for example, a 100x50 image turned 90 degrees
			// gives about 50x100, and turned 45 degrees gives about 107x107.
			newWidth = adjacentTop + oppositeBottom;
			newHeight = adjacentBottom + oppositeTop;

			// Rounded up so no edge pixel is clipped; cosine values that are almost zero can still
			// add one extra pixel.
			nWidth = (int)Math.Ceiling(newWidth);
			nHeight = (int)Math.Ceiling(newHeight);

			// The caller owns the returned bitmap and has to dispose of it.
			Bitmap rotatedBmp = new Bitmap(nWidth, nHeight);

			using (Graphics g = Graphics.FromImage(rotatedBmp))
			{
				// Fill in the rotated bitmap
				using (Brush brushBack = new SolidBrush(fillBackColor))
					g.FillRectangle(brushBack, 0, 0, nWidth, nHeight);

				// This array will be used to pass in the three points that 
				// make up the rotated image
				Point[] points; 

				/*
			 * The values of opposite and adjacent are calculated based 
			 * on the mathematics of right triangles.
			 */
				if (locked_theta >= 0.0 && locked_theta < pi2)
				{
					// DrawImage with three points maps the source's upper-left, upper-right and
					// lower-left corners to them, so each quadrant lists the corners in that
					// order.
					points = new Point[] {
						new Point((int)oppositeBottom, 0),
						new Point(nWidth, (int)oppositeTop),
						new Point(0, (int)adjacentBottom)
					};
				}
				else if ( (locked_theta >= pi2) && (locked_theta < Math.PI) )
				{
					points = new Point[] {
						new Point(nWidth, (int)oppositeTop),
						new Point((int)adjacentTop, nHeight),
						new Point((int)oppositeBottom, 0)
					};
				}
				else if ( (locked_theta >= Math.PI) && 
					(locked_theta < (Math.PI + pi2)) )
				{
					points = new Point[] {
						new Point((int)adjacentTop, nHeight),
						new Point(0, (int)adjacentBottom), 
						new Point(nWidth, (int)oppositeTop)
					};
				}
				else
				{
					points = new Point[] {
						new Point(0, (int)adjacentBottom), 
						new Point((int)oppositeBottom, 0),
						new Point((int)adjacentTop, nHeight)
					};
				}

				g.DrawImage(image, points);
			}

			return rotatedBmp;
		}

		public static Color GetPixelColor(System.Windows.Forms.Control control, int x, int y)
		{
			int color; 
			using (Graphics ctrlGr = control.CreateGraphics()) 
			{
				// The HDC has to be released before the Graphics is used or disposed; GetPixel
				// must be given client coordinates of the control.
				IntPtr hdc = ctrlGr.GetHdc(); 
				color = GetPixel (hdc,x,y);
				ctrlGr.ReleaseHdc(hdc);
			}
			// GetPixel returns a COLORREF in 0x00BBGGRR order, which FromWin32 turns back into a
			// Color.
			return ColorTranslator.FromWin32(color);
		}

		public static string GetCDBurnPath()
		{
			const int MAX_PATH = 260;
			IntPtr HWND_TOP = new IntPtr(0);
			uint SHGFP_TYPE_DEFAULT = 0;

			IntPtr hToken = new IntPtr(0);
			System.Text.StringBuilder sCDbPath = new System.Text.StringBuilder(MAX_PATH);

			// 59 is the CSIDL folder id passed to the shell; if the call fails, the buffer is left
			// empty and an empty string comes back.
			SHGetFolderPath(HWND_TOP, 59, hToken, SHGFP_TYPE_DEFAULT, sCDbPath);

			string ssPath = sCDbPath.ToString();
			return ssPath;
		}

		/// <summary>
		/// Hands a file, folder or link to the program that the desktop opens it with. On Unix that
		/// is xdg-open, given the path with this system's separators.
		/// </summary>
		public static void ShellOpen(string sPath)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				System.Diagnostics.Process.Start("xdg-open", "\"" + sPath.Replace('\\', '/') + "\"");
			else
				System.Diagnostics.Process.Start(sPath);
		}

		/// <summary>
		/// The files of a folder that match a pattern such as "*.jpg" whatever the case of their
		/// names, as on Windows; Mono matches the case exactly.
		/// </summary>
		public static string[] GetFilesAnyCase(string sPath, string sPattern)
		{
			string sRegex = "^" + System.Text.RegularExpressions.Regex.Escape(sPattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
			return Array.FindAll(Directory.GetFiles(sPath), f => System.Text.RegularExpressions.Regex.IsMatch(
				Path.GetFileName(f), sRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase));
		}


	}
}
