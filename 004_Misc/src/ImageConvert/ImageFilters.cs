using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageConvert
{
	/// <summary>
	/// A filter that maps each colour channel of a 24bpp bitmap through a table of 256 values.
	/// </summary>
	public abstract class ImageFilterTable
	{
		protected byte[] m_aTable = new byte[256];

		/// <summary>
		/// Applies the filter to the bitmap in place; the bitmap is made 24bpp first if it is not.
		/// </summary>
		public virtual void ConvertToGrayScale(ref Bitmap bmp)
		{
			ApplyToPixels(ref bmp, delegate(byte[] px, int i)
			{
				px[i] = m_aTable[px[i]];
				px[i+1] = m_aTable[px[i+1]];
				px[i+2] = m_aTable[px[i+2]];
			});
		}

		protected delegate void PixelFunc(byte[] px, int i);

		/// <summary>
		/// Runs the function on every pixel (blue, green, red at i, i+1, i+2) of the bitmap.
		/// </summary>
		protected static void ApplyToPixels(ref Bitmap bmp, PixelFunc func)
		{
			if (bmp.PixelFormat != PixelFormat.Format24bppRgb)
			{
				Bitmap bmp24 = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format24bppRgb);
				bmp24.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
				using (Graphics g = Graphics.FromImage(bmp24))
					g.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
				bmp.Dispose();
				bmp = bmp24;
			}
			Rectangle rc = new Rectangle(0, 0, bmp.Width, bmp.Height);
			BitmapData data = bmp.LockBits(rc, ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);
			try
			{
				byte[] px = new byte[data.Stride];
				for (int y = 0; y < data.Height; y++)
				{
					IntPtr pRow = new IntPtr(data.Scan0.ToInt64() + (long)y*data.Stride);
					Marshal.Copy(pRow, px, 0, data.Stride);
					for (int x = 0; x < data.Width; x++)
						func(px, 3*x);
					Marshal.Copy(px, 0, pRow, data.Stride);
				}
			}
			finally
			{
				bmp.UnlockBits(data);
			}
		}

		protected static byte Clamp(double v)
		{
			return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
		}
	}

	/// <summary>
	/// Brightness as a gamma curve: level 100 leaves the image as it is, 200 brightens it
	/// (gamma 2), 50 darkens it, 0 makes it black.
	/// </summary>
	public class ImageFilterGamma : ImageFilterTable
	{
		public ImageFilterGamma(int nLevel)
		{
			double fGamma = nLevel/100.0;
			for (int i = 0; i < 256; i++)
				m_aTable[i] = (fGamma <= 0) ? (byte)0 : Clamp(255.0*Math.Pow(i/255.0, 1.0/fGamma));
		}
	}

	/// <summary>
	/// Contrast around the middle grey: level 100 leaves the image as it is, 200 doubles the
	/// distance of each value from 128, 0 makes the image flat grey.
	/// </summary>
	public class ImageFilterContrast : ImageFilterTable
	{
		public ImageFilterContrast(int nLevel)
		{
			for (int i = 0; i < 256; i++)
				m_aTable[i] = Clamp((i-128)*nLevel/100.0 + 128);
		}
	}

	/// <summary>
	/// Grey by luminance: each pixel gets 0.299 R + 0.587 G + 0.114 B in all three channels.
	/// </summary>
	public class ImageFilterGrayScale : ImageFilterTable
	{
		public override void ConvertToGrayScale(ref Bitmap bmp)
		{
			ApplyToPixels(ref bmp, delegate(byte[] px, int i)
			{
				byte v = Clamp(0.114*px[i] + 0.587*px[i+1] + 0.299*px[i+2]);
				px[i] = px[i+1] = px[i+2] = v;
			});
		}
	}
}
