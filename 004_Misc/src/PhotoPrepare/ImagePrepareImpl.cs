using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ImageConvert;
using Misc;

namespace PhotoPrepare
{
/// <summary>
/// The model that PhotoPrepare's preview draws and that writes the output files: the image and
/// its output frame, the adjustments, the logo and the text blocks.
/// </summary>
public class ImagePrepareImpl
{
   public ImageData imgData = new ImageData();
   public Logo logo = new Logo();
   public ImageProcessing imgProcessing = new ImageProcessing();
   /// <summary>
   /// Macro to value for the loaded image, e.g. "%Camera%" to its camera model.
   /// </summary>
   public Hashtable imgExifFields = new Hashtable();

   /// <summary>
   /// The output frame and the image it is placed on. frameOrigSize is in the unit imgGUnit:
   /// Millimeter stands for centimetres, Inch for inches, Pixel for pixels.
   /// </summary>
   public class ImageData
   {
      public string imgFName = "";
      /// <summary>
      /// The image's pixel rectangle, at (0,0).
      /// </summary>
      public Rectangle imgRect;
      public SizeF frameOrigSize = new SizeF(15.2f, 10.2f);
      public GraphicsUnit imgGUnit = GraphicsUnit.Millimeter;
      public float imgDPI = 300;
      public bool bNoResize = false;
      public bool bOnlyCrop = false;
      public Color cBackColor = Color.White;
      public ArrayList textData = new ArrayList();
      /// <summary>
      /// The frame's place on the image, in image pixels; it may pass the image's edges.
      /// </summary>
      public Rectangle frameRect;

      float txtDefaultSize = 0;
      SizeF txtDefaultMargin = new SizeF(0, 0);

      public class TextBlock
      {
         public string txtBody = "";
         public Font txtFont = new Font("Arial", 10);
         /// <summary>
         /// The text's height in the frame's unit.
         /// </summary>
         public float txtOrigSize;
         public Color txtColor = Color.White;
         public SizeF txtMargin;
         public StringFormat txtParams = new StringFormat();
      }

      /// <summary>
      /// The frame's size in output pixels: centimetres and inches at imgDPI, pixels as they are.
      /// </summary>
      public Size GetFrameRealSize()
         {
         return new Size(ToPixels(frameOrigSize.Width), ToPixels(frameOrigSize.Height));
         }

      int ToPixels(float fValue)
         {
         switch (imgGUnit)
            {
            case GraphicsUnit.Millimeter:
               return (int)(fValue*imgDPI/2.54f);
            case GraphicsUnit.Inch:
               return (int)(fValue*imgDPI);
            default:
               return (int)Math.Round(fValue);
            }
         }

      /// <summary>
      /// Places the frame on the image: the whole image without resizing; the frame's own pixel
      /// size, centred, when cropping; else the largest rectangle of the output's proportions,
      /// centred.
      /// </summary>
      public void AutoPrepareFrame()
         {
         if (bNoResize)
            {
            frameRect = imgRect;
            return;
            }
         Size szFrame;
         if (bOnlyCrop)
            szFrame = GetFrameRealSize();
         else if (frameOrigSize.Width <= 0 || frameOrigSize.Height <= 0)
            szFrame = imgRect.Size;
         else
            {
            float fRatio = frameOrigSize.Width/frameOrigSize.Height;
            szFrame = new Size(imgRect.Width, (int)Math.Round(imgRect.Width/fRatio));
            if (szFrame.Height > imgRect.Height)
               szFrame = new Size((int)Math.Round(imgRect.Height*fRatio), imgRect.Height);
            }
         frameRect = new Rectangle((imgRect.Width-szFrame.Width)/2, (imgRect.Height-szFrame.Height)/2,
            szFrame.Width, szFrame.Height);
         }

      public int GetImageBiggerSize()
         {
         return Math.Max(imgRect.Width, imgRect.Height);
         }

      public Point GetImageCenterPt()
         {
         return new Point(imgRect.Left+imgRect.Width/2, imgRect.Top+imgRect.Height/2);
         }

      public string GetUnitStr()
         {
         switch (imgGUnit)
            {
            case GraphicsUnit.Millimeter:
               return "cm";
            case GraphicsUnit.Inch:
               return "in";
            default:
               return "px";
            }
         }

      public string GetImageWidthStr()
         {
         return frameOrigSize.Width.ToString() + " " + GetUnitStr();
         }

      public string GetImageHeightStr()
         {
         return frameOrigSize.Height.ToString() + " " + GetUnitStr();
         }

      /// <summary>
      /// Adds a text block of the default size and margins; gives its index.
      /// </summary>
      public int AddTextBlock(string sText)
         {
         TextBlock txtBlock = new TextBlock();
         txtBlock.txtBody = sText;
         txtBlock.txtOrigSize = (txtDefaultSize > 0) ? txtDefaultSize : 0.1f*frameOrigSize.Height;
         txtBlock.txtMargin = txtDefaultMargin;
         return textData.Add(txtBlock);
         }

      /// <summary>
      /// Gives every text block, and each new one, this size and these margins.
      /// </summary>
      public void SetTextDefaultSize(float fSize, SizeF szMargin)
         {
         txtDefaultSize = fSize;
         txtDefaultMargin = szMargin;
         foreach (TextBlock txtBlock in textData)
            {
            txtBlock.txtOrigSize = fSize;
            txtBlock.txtMargin = szMargin;
            }
         }
   }

   public class Logo
   {
      public enum LogoAlign
      {
         TopLeft,
         TopCenter,
         TopRight,
         BottomLeft,
         BottomCenter,
         BottomRight
      }

      public Image logoImg = null;
      public string logoFName = "";
      /// <summary>
      /// The logo's width in the frame's unit; its height follows its proportions.
      /// </summary>
      public float logoOrigSizeX = 2;
      public SizeF logoMargin = new SizeF(0, 0);
      public LogoAlign logoAlign = LogoAlign.BottomRight;
      /// <summary>
      /// 0 draws the logo as it is, 100 makes it invisible.
      /// </summary>
      public int logoTransparency = 0;
      /// <summary>
      /// The logo's pixels of this colour are not drawn.
      /// </summary>
      public Color transpColor = Color.Empty;

      public bool IsLoaded()
         {
         return logoImg != null;
         }
   }

   public class ImageProcessing
   {
      public bool bFlipX;
      public bool bFlipY;
      /// <summary>
      /// Brightness and contrast, 100 leaving the image as it is.
      /// </summary>
      public int nGammaLevel = 100;
      public int nContrast = 100;
      public bool bConvertToGrayScale;
      /// <summary>
      /// Degrees, clockwise.
      /// </summary>
      public float fRotateAngle;

      public void ResetValues()
         {
         bFlipX = bFlipY = false;
         nGammaLevel = nContrast = 100;
         bConvertToGrayScale = false;
         fRotateAngle = 0;
         }

      /// <summary>
      /// Flips, brightness, contrast, grayscale, then rotation over the background colour, in
      /// the order that the preview shows them. The bitmap given may be replaced.
      /// </summary>
      public void Apply(ref Bitmap bmp, Color cBackColor)
         {
         if (bFlipX && bFlipY)
            bmp.RotateFlip(RotateFlipType.RotateNoneFlipXY);
         else if (bFlipX)
            bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
         else if (bFlipY)
            bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
         if (nGammaLevel != 100)
            new ImageFilterGamma(nGammaLevel).ConvertToGrayScale(ref bmp);
         if (nContrast != 100)
            new ImageFilterContrast(nContrast).ConvertToGrayScale(ref bmp);
         if (bConvertToGrayScale)
            new ImageFilterGrayScale().ConvertToGrayScale(ref bmp);
         if (fRotateAngle != 0)
            {
            Bitmap bmpRotated = Utils.RotateImage(bmp, fRotateAngle, cBackColor);
            bmp.Dispose();
            bmp = bmpRotated;
            }
         }
   }

   #region EXIF macros
   /// <summary>
   /// The macros of an image file and their values; a value that the file lacks is empty.
   /// </summary>
   public static Hashtable ReadExifFields(string sFile)
      {
      ExifReader er = new ExifReader();
      er.ReadExifFromFile(sFile);
      Hashtable fields = new Hashtable();
      fields["%File%"] = Path.GetFileName(sFile);
      ExifReader.ExifField fld = er.GetField(ExifReader.ExifPropertyTagId.ExifModel);
      fields["%Camera%"] = fld.IsLoaded() ? fld.m_sData : "";
      fields["%Date%"] = er.GetDateAsString();
      fields["%Exposure%"] = er.GetShutterAsString();
      fld = er.GetField(ExifReader.ExifPropertyTagId.ExifAperture);
      fields["%Aperture%"] = fld.IsLoaded() ? "F" + ((float)fld.m_nData1/fld.m_nData2).ToString("0.0") : "";
      fld = er.GetField(ExifReader.ExifPropertyTagId.ExifISOSpeed);
      fields["%ISO%"] = fld.IsLoaded() ? fld.m_nData1.ToString() : "";
      fields["%Focal%"] = er.GetFocalAsString(true);
      fld = er.GetField(ExifReader.ExifPropertyTagId.ExifUserComment);
      fields["%Comment%"] = (fld.IsLoaded() && fld.m_sData.Length > 0) ? fld.m_sData : CDescriptIon.GetFileDescription(sFile);
      return fields;
      }

   /// <summary>
   /// The text with the loaded image's values in place of the macros.
   /// </summary>
   public string ParseExifString(string sText)
      {
      return ParseExifString(sText, imgExifFields);
      }

   static string ParseExifString(string sText, Hashtable fields)
      {
      if (sText == null)
         return "";
      foreach (DictionaryEntry entry in fields)
         sText = sText.Replace((string)entry.Key, (string)entry.Value);
      return sText;
      }
   #endregion

   public void PrepareLogo(string sFile)
      {
      ClearLogo();
      using (FileStream fs = new FileStream(ToLocalPath(sFile), FileMode.Open, FileAccess.Read))
      using (Image img = Image.FromStream(fs))
         logo.logoImg = new Bitmap(img);
      logo.logoFName = sFile;
      }

   public void ClearLogo()
      {
      if (logo.logoImg != null)
         logo.logoImg.Dispose();
      logo.logoImg = null;
      logo.logoFName = "";
      }

   /// <summary>
   /// The output format as the window shows it, e.g. "15.2x10.2 cm".
   /// </summary>
   public string GetOutFormat()
      {
      return imgData.frameOrigSize.Width.ToString() + "x" + imgData.frameOrigSize.Height.ToString() + " " + imgData.GetUnitStr();
      }

   /// <summary>
   /// The output format fit for a file or folder name, e.g. "15.2x10.2cm".
   /// </summary>
   public string GetOutFormatAsTxt()
      {
      string sFormat = GetOutFormat().Replace(" ", "");
      foreach (char c in Path.GetInvalidFileNameChars())
         sFormat = sFormat.Replace(c, '_');
      return sFormat;
      }

   /// <summary>
   /// A path written with backslashes, as the window builds them, in this system's form.
   /// </summary>
   internal static string ToLocalPath(string sPath)
      {
      return sPath.Replace('\\', Path.DirectorySeparatorChar);
      }

   /// <summary>
   /// Writes the file as the preview shows it: the adjustments; the frame cut and scaled to
   /// its output size, cut at one to one when cropping, or the whole image without resizing;
   /// the background colour where the frame passes the image; the logo and the texts; the
   /// resolution imgDPI; JPEG at nJpegLevel, with the source's EXIF when bPutExif.
   /// </summary>
   public bool GenerateImage(string fSrc, string fDst, bool bPutExif, int nJpegLevel)
      {
      fSrc = ToLocalPath(fSrc);
      fDst = ToLocalPath(fDst);

      Bitmap bmp;
      using (FileStream fs = new FileStream(fSrc, FileMode.Open, FileAccess.Read))
      using (Image img = Image.FromStream(fs))
         {
         bmp = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb);
         using (Graphics g = Graphics.FromImage(bmp))
            g.DrawImage(img, 0, 0, img.Width, img.Height);
         }
      Size szSrc = bmp.Size;
      imgProcessing.Apply(ref bmp, imgData.cBackColor);

      Size szOut;
      Rectangle rcFrame;
      if (imgData.bNoResize)
         {
         szOut = szSrc;
         rcFrame = new Rectangle(Point.Empty, szSrc);
         }
      else
         {
         szOut = imgData.GetFrameRealSize();
         rcFrame = imgData.frameRect;
         if (imgData.bOnlyCrop)
            rcFrame.Size = szOut;
         }
      if (szOut.Width <= 0 || szOut.Height <= 0 || rcFrame.Width <= 0 || rcFrame.Height <= 0)
         {
         bmp.Dispose();
         return false;
         }

      using (Bitmap bmpOut = new Bitmap(szOut.Width, szOut.Height, PixelFormat.Format24bppRgb))
         {
         bmpOut.SetResolution(imgData.imgDPI, imgData.imgDPI);
         using (Graphics g = Graphics.FromImage(bmpOut))
            {
            g.Clear(imgData.cBackColor);
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.HighQuality;
            // The processed image, which a rotation may have made larger, keeps the source's
            // centre; the frame is mapped onto the output.
            float fScaleX = (float)szOut.Width/rcFrame.Width;
            float fScaleY = (float)szOut.Height/rcFrame.Height;
            float fLeft = szSrc.Width/2f - bmp.Width/2f - rcFrame.X;
            float fTop = szSrc.Height/2f - bmp.Height/2f - rcFrame.Y;
            g.DrawImage(bmp, new RectangleF(fLeft*fScaleX, fTop*fScaleY, bmp.Width*fScaleX, bmp.Height*fScaleY));
            bmp.Dispose();

            SizeF szFrameUnits = imgData.bNoResize ? new SizeF(szSrc.Width, szSrc.Height) : imgData.frameOrigSize;
            DrawLogoAndTexts(g, new Rectangle(Point.Empty, szOut), szFrameUnits, ReadExifFields(fSrc));
            }

         ImageCodecInfo jpegCodec = null;
         foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            if (codec.FormatID == ImageFormat.Jpeg.Guid)
               jpegCodec = codec;
         EncoderParameters encParams = new EncoderParameters(1);
         encParams.Param[0] = new EncoderParameter(Encoder.Quality, (long)nJpegLevel);
         byte[] jpeg;
         using (MemoryStream ms = new MemoryStream())
            {
            bmpOut.Save(ms, jpegCodec, encParams);
            jpeg = ms.ToArray();
            }
         SetJfifDensity(jpeg, imgData.imgDPI);

         // The source is read before the destination is made: the two may be the same file.
         byte[] exif = bPutExif ? ReadExifSegment(fSrc) : null;
         string sDstDir = Path.GetDirectoryName(fDst);
         if (sDstDir.Length > 0 && !Directory.Exists(sDstDir))
            Directory.CreateDirectory(sDstDir);
         using (FileStream fs = new FileStream(fDst, FileMode.Create, FileAccess.Write))
            {
            if (exif == null)
               fs.Write(jpeg, 0, jpeg.Length);
            else
               {
               // The source's EXIF segment goes after the JFIF header, before the picture data.
               int nAt = (jpeg[3] == 0xE0) ? 4+((jpeg[4] << 8) | jpeg[5]) : 2;
               fs.Write(jpeg, 0, nAt);
               fs.Write(exif, 0, exif.Length);
               fs.Write(jpeg, nAt, jpeg.Length-nAt);
               }
            }
         }
      return true;
      }

   /// <summary>
   /// Puts the resolution in dots per inch into the JFIF header that starts the JPEG, where the
   /// encoder may have left none.
   /// </summary>
   static void SetJfifDensity(byte[] jpeg, float fDPI)
      {
      if (jpeg.Length < 18 || jpeg[2] != 0xFF || jpeg[3] != 0xE0 || System.Text.Encoding.ASCII.GetString(jpeg, 6, 4) != "JFIF")
         return;
      int nDPI = (int)Math.Round(fDPI);
      jpeg[13] = 1;
      jpeg[14] = jpeg[16] = (byte)(nDPI >> 8);
      jpeg[15] = jpeg[17] = (byte)nDPI;
      }

   /// <summary>
   /// The APP1 "Exif" segment of a JPEG file, marker included, or null when it has none.
   /// </summary>
   static byte[] ReadExifSegment(string sFile)
      {
      byte[] data = File.ReadAllBytes(sFile);
      if (data.Length < 4 || data[0] != 0xFF || data[1] != 0xD8)
         return null;
      int nPos = 2;
      while (nPos+4 <= data.Length && data[nPos] == 0xFF)
         {
         int nMarker = data[nPos+1];
         int nLen = (data[nPos+2] << 8) | data[nPos+3];
         if (nMarker == 0xDA || nMarker == 0xD9)
            break;
         if (nMarker == 0xE1 && nPos+10 <= data.Length && System.Text.Encoding.ASCII.GetString(data, nPos+4, 4) == "Exif")
            {
            byte[] segment = new byte[nLen+2];
            Array.Copy(data, nPos, segment, 0, Math.Min(segment.Length, data.Length-nPos));
            return segment;
            }
         nPos += 2+nLen;
         }
      return null;
      }

   /// <summary>
   /// Draws the logo and the text blocks into the frame rcFrame, whose size in the frame's unit
   /// is szFrame, as the preview places them.
   /// </summary>
   void DrawLogoAndTexts(Graphics g, Rectangle rcFrame, SizeF szFrame, Hashtable fields)
      {
      float fScale = rcFrame.Width/szFrame.Width;
      if (logo.IsLoaded())
         {
         int nLogoX = (int)(logo.logoOrigSizeX*fScale);
         int nLogoY = (int)((float)nLogoX*logo.logoImg.Height/logo.logoImg.Width);
         Rectangle rcLogoFrame = rcFrame;
         rcLogoFrame.Inflate(-(int)(logo.logoMargin.Width*fScale), -(int)(logo.logoMargin.Height*fScale));
         int x = rcLogoFrame.Left, y = rcLogoFrame.Top;
         if (logo.logoAlign == Logo.LogoAlign.TopCenter || logo.logoAlign == Logo.LogoAlign.BottomCenter)
            x = rcLogoFrame.Left+rcLogoFrame.Width/2-nLogoX/2;
         if (logo.logoAlign == Logo.LogoAlign.TopRight || logo.logoAlign == Logo.LogoAlign.BottomRight)
            x = rcLogoFrame.Right-nLogoX;
         if (logo.logoAlign == Logo.LogoAlign.BottomLeft || logo.logoAlign == Logo.LogoAlign.BottomCenter || logo.logoAlign == Logo.LogoAlign.BottomRight)
            y = rcLogoFrame.Bottom-nLogoY;
         if (nLogoX > 0 && nLogoY > 0)
            {
            using (Bitmap bmpLogo = new Bitmap(nLogoX, nLogoY))
               {
               using (Graphics gLogo = Graphics.FromImage(bmpLogo))
                  gLogo.DrawImage(logo.logoImg, 0, 0, nLogoX, nLogoY);
               bmpLogo.MakeTransparent(logo.transpColor);
               Utils.DrawImageTransparent(g, bmpLogo, new Point(x, y), 100-logo.logoTransparency);
               }
            }
         }

      foreach (ImageData.TextBlock txtBlock in imgData.textData)
         {
         int nFontPixels = (int)(txtBlock.txtOrigSize*fScale);
         if (nFontPixels <= 0)
            continue;
         Rectangle rcText = rcFrame;
         rcText.Inflate(-(int)(txtBlock.txtMargin.Width*fScale), -(int)(txtBlock.txtMargin.Height*fScale));
         using (Font font = new Font(txtBlock.txtFont.FontFamily, nFontPixels, txtBlock.txtFont.Style, GraphicsUnit.Pixel))
         using (Brush brush = new SolidBrush(txtBlock.txtColor))
            g.DrawString(ParseExifString(txtBlock.txtBody, fields), font, brush, rcText, txtBlock.txtParams);
         }
      }
}
}
