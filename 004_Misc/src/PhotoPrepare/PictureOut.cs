/*
 * Shows a loaded photo in a Windows Forms control at a zoom that fits the control, with the
 * processing settings applied, lets the user drag a frame over it, and draws the logo and text
 * blocks scaled to that frame. The image data and all settings live in the shared imageData
 * object. The control keeps a scaled copy (imgDrwOut), a processed copy of it (imgDrwProcessed)
 * and the frame in client pixels (frameScr). Points go between image and screen through fZoomVal
 * and the two centres, so the zoom must be set before the frame is mapped, and frameScr must be
 * mapped again whenever the zoom, the client size or the image-side frame changes. The mouse
 * handlers pass the frame to RectTrackerImpl while it is dragged and write it back to the image
 * frame with StoreFrame on release.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.IO;
using ImageConvert;
using Misc;

namespace PhotoPrepare
{
/// <summary>
/// Preview control showing the processed image, the crop frame, logo and text blocks.
/// </summary>
public partial class PictureOut : System.Windows.Forms.Control
{
        #region Component Designer generated code
	/// <summary>
	/// This method is required for Windows Forms designer support.
	/// Do not change the method contents inside the source code editor. The Forms designer might
	/// not be able to load this method if it was changed manually.
	/// </summary>
	private void InitializeComponent()
	{
      this.stiOutlookBar1 = new Stimulsoft.Controls.StiOutlookBar();
      // 
      // stiOutlookBar1
      // 
      this.stiOutlookBar1.AutoScroll = true;
      this.stiOutlookBar1.Location = new System.Drawing.Point(17, 17);
      this.stiOutlookBar1.Name = "stiOutlookBar1";
      this.stiOutlookBar1.TabIndex = 0;
      // 
      // PictureOut
      // 
      this.Resize += new System.EventHandler(this.PictureOut_Resize);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PictureOut_MouseUp);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureOut_MouseMove);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureOut_MouseDown);

	}
   #endregion
   
   public PictureOut()
      {
      InitializeComponent();
      // With user paint and double buffering, OnPaint draws every pixel into a back buffer, so
      // dragging the frame does not flicker; ResizeRedraw repaints the whole control on resize.
      SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
      imageData = new ImagePrepareImpl();
      cRectTracker = new RectTrackerImpl();
      isLoaded = false;
      fZoomVal = 1.0f;
      }

   /// <summary>
   /// Loads the image and its EXIF macros. With bFixFrame, an image of the same pixel size as
   /// the last one keeps the frame where it was; else the frame is placed anew.
   /// </summary>
   public void LoadImage(string fName, bool bFixFrame)
      {
      // Read before ClearImage wipes them, because they decide below whether the old frame may be
      // kept.
      Size szPrev = imageData.imgData.imgRect.Size;
      bool bWasLoaded = IsLoaded();
      ClearImage();

      // The decoded image is copied into a new Bitmap so that the stream and the decoded image can
      // both be closed at once; an image made by Image.FromStream needs its stream to stay open
      // for as long as the image lives.
      using (FileStream fs = new FileStream(ImagePrepareImpl.ToLocalPath(fName), FileMode.Open, FileAccess.Read))
      using (Image img = Image.FromStream(fs))
         imgOrig = new Bitmap(img);
      imageData.imgData.imgFName = fName;
      imageData.imgData.imgRect = new Rectangle(0, 0, imgOrig.Width, imgOrig.Height);
      imageData.imgExifFields = ImagePrepareImpl.ReadExifFields(fName);
      isLoaded = true;

      // Forced so that a new image always gets fresh preview bitmaps even when the zoom comes out
      // the same; the frame mapping below reads fZoomVal.
      PrepareZoom(true);
      // Example: loading two 4000x3000 photos in turn with bFixFrame keeps the same frame on both;
      // a 3000x4000 photo after them gets a frame from AutoPrepareFrame.
      if (bFixFrame && bWasLoaded && szPrev==imgOrig.Size)
         PrepareFrameToDrw();
      else
         PrepareFrame();
      Invalidate();
      }

   public void ClearImage()
      {
      // Cleared first, so IsLoaded is false and paint and mouse handlers treat the control as
      // empty.
      isLoaded = false;
      if (imgOrig!=null)
         imgOrig.Dispose();
      if (imgDrwOut!=null)
         imgDrwOut.Dispose();
      if (imgDrwProcessed!=null)
         imgDrwProcessed.Dispose();
      imgOrig = null;
      imgDrwOut = null;
      imgDrwProcessed = null;
      imageData.imgData.imgFName = "";
      imageData.imgExifFields.Clear();
      Invalidate();
      }

   /// <summary>
   /// Keeps the frame drawn on the screen as the frame's place on the image, once the mouse has
   /// changed it: the screen is coarser than the image, so an unchanged frame is left as it is.
   /// </summary>
   public void StoreFrame()
      {
      // frameScr equals the mapped stored frame only when nothing changed it on screen. Mapping
      // back truncates: with the image centre at 2000 and zoom 0.1, an edge at 503 shows at offset
      // -150 and would come back as 500.
      if (IsLoaded()==false || imageData.imgData.bNoResize==true || frameScr==FrameOnScreen())
         return;
      // Only the two corners are mapped, so the frame's image size comes from screen pixels and
      // has the zoom's coarseness.
      Point ptLT = DrwPtToOrigPt(new Point(frameScr.Left, frameScr.Top));
      Point ptRB = DrwPtToOrigPt(new Point(frameScr.Right, frameScr.Bottom));
      if (imageData.imgData.bOnlyCrop==true)
         {
         // A crop frame keeps its size in image pixels; only its place is taken.
         imageData.imgData.frameRect.Location = ptLT;
         return;
         }
      imageData.imgData.frameRect = Rectangle.FromLTRB(ptLT.X, ptLT.Y, ptRB.X, ptRB.Y);
      }

   /// <summary>
   /// Fits the image into the control (its larger side at 70% of the control's shorter one)
   /// and makes the preview bitmap at that zoom; unless bForce, only when the zoom changed.
   /// </summary>
   public void PrepareZoom(bool bForce)
      {
      if (isLoaded==false || imgOrig==null)
         return;
      // Example: a 4000x3000 image for which GetImageBiggerSize gives 4000, in a 600x500 control,
      // gives 0.7*500/4000 = 0.0875 and a 350x262 preview.
      Int32 nImageSize = imageData.imgData.GetImageBiggerSize();
      Int32 nBoxSize = Math.Min(base.ClientRectangle.Width, base.ClientRectangle.Height);
      if (nImageSize<=0 || nBoxSize<=0)
         return;
      float fNewZoom = 0.7f * nBoxSize / nImageSize;
      // Without bForce, resize events that leave the shorter client side unchanged rebuild
      // nothing; a missing imgDrwOut is still built.
      if (bForce==false && fNewZoom==fZoomVal && imgDrwOut!=null)
         return;
      fZoomVal = fNewZoom;

      if (imgDrwOut!=null)
         imgDrwOut.Dispose();
      // Each side is at least 1, because a Bitmap with a zero side cannot be made.
      imgDrwOut = new Bitmap(Math.Max(1, (Int32)(imgOrig.Width*fZoomVal)), Math.Max(1, (Int32)(imgOrig.Height*fZoomVal)), PixelFormat.Format24bppRgb);
      using (Graphics g = Graphics.FromImage(imgDrwOut))
         g.DrawImage(imgOrig, 0, 0, imgDrwOut.Width, imgDrwOut.Height);
      if (imgDrwProcessed!=null)
         imgDrwProcessed.Dispose();
      // The processed copy is rebuilt from the new scaled one; ProcessPreviewImage assigns a new
      // bitmap.
      ProcessPreviewImage();
      }

   /// <summary>
   /// Puts the frame's place on the image on the screen.
   /// </summary>
   public void PrepareFrameToDrw()
      {
      if (IsLoaded()==false)
         return;
      // After this, StoreFrame sees frameScr as unchanged until the mouse moves it.
      frameScr = FrameOnScreen();
      }

   /// <summary>
   /// Both corners are rounded on their own, so the screen width can differ by one from the frame
   /// width times the zoom.
   /// </summary>
   Rectangle FrameOnScreen()
      {
      Rectangle rc = imageData.imgData.frameRect;
      Point ptLT = OrigPtToDrwPt(new Point(rc.Left, rc.Top));
      Point ptRB = OrigPtToDrwPt(new Point(rc.Right, rc.Bottom));
      return Rectangle.FromLTRB(ptLT.X, ptLT.Y, ptRB.X, ptRB.Y);
      }

   void MoveFrame(Int32 nX, Int32 nY)
      {
      if (IsLoaded()==false || imageData.imgData.bNoResize==true)
         return;
      // A frame resized on screen but not yet written back is stored first, so only its location
      // is replaced here.
      StoreFrame();
      // Location in image pixels; callers compute it from imgRect and frameRect. Example:
      // CenterFrameHor with a 4000 wide image and a 3000 wide frame gives x = 500.
      imageData.imgData.frameRect.Location = new Point(nX, nY);
      PrepareFrameToDrw();
      Invalidate();
      }

   public void CenterFrameHor()
      {
      MoveFrame((imageData.imgData.imgRect.Width-imageData.imgData.frameRect.Width)/2, imageData.imgData.frameRect.Y);
      }

   public void CenterFrameVer()
      {
      MoveFrame(imageData.imgData.frameRect.X, (imageData.imgData.imgRect.Height-imageData.imgData.frameRect.Height)/2);
      }

   public void FrameToLeft()
      {
      MoveFrame(0, imageData.imgData.frameRect.Y);
      }

   public void FrameToTop()
      {
      MoveFrame(imageData.imgData.frameRect.X, 0);
      }

   public void FrameToRight()
      {
      MoveFrame(imageData.imgData.imgRect.Width-imageData.imgData.frameRect.Width, imageData.imgData.frameRect.Y);
      }

   public void FrameToBottom()
      {
      MoveFrame(imageData.imgData.frameRect.X, imageData.imgData.imgRect.Height-imageData.imgData.frameRect.Height);
      }

   public void SetTxtMarginX(Int32 nTxtIndex, Single fMargin)
      {
      // GetTxtData gives null for an index at or past the count, so such calls change nothing.
      ImagePrepareImpl.ImageData.TextBlock txtBlock = GetTxtData(nTxtIndex);
      if (txtBlock==null)
         return;
      // Margins are in output units; OnPaint scales both of them by the ratio of the frame's
      // screen width to its output width.
      txtBlock.txtMargin.Width = fMargin;
      Invalidate();
      }

   public void SetTxtMarginY(Int32 nTxtIndex, Single fMargin)
      {
      ImagePrepareImpl.ImageData.TextBlock txtBlock = GetTxtData(nTxtIndex);
      if (txtBlock==null)
         return;
      txtBlock.txtMargin.Height = fMargin;
      Invalidate();
      }

   public void SetLogoMarginX(Single fMargin)
      {
      // In output units like the text margins and scaled the same way in OnPaint.
      imageData.logo.logoMargin.Width = fMargin;
      Invalidate();
      }

   public void SetLogoMarginY(Single fMargin)
      {
      imageData.logo.logoMargin.Height = fMargin;
      Invalidate();
      }

   public ImagePrepareImpl imageData;
   private System.ComponentModel.Container components = null;
   bool isLoaded;   
   /// <summary>
   /// Screen pixels per image pixel, set by PrepareZoom and PrepareFrame.
   /// </summary>
   float fZoomVal;   
   System.Drawing.Image imgOrig;
   /// <summary>
   /// The original scaled to fSoomVal-free size of imgOrig times fZoomVal, before flips, filters
   /// and rotation.
   /// </summary>
   System.Drawing.Bitmap imgDrwOut = null;
   /// <summary>
   /// The scaled copy after the processing settings; OnPaint draws this one, centred on the image
   /// centre.
   /// </summary>
   System.Drawing.Bitmap imgDrwProcessed = null;
   /// <summary>
   /// The frame in client coordinates, changed by the mouse and written back to the image frame by
   /// StoreFrame.
   /// </summary>
   System.Drawing.Rectangle frameScr;   
	Stimulsoft.Controls.StiOutlookBar stiOutlookBar1;
   RectTrackerImpl cRectTracker;
   public Rectangle prevRect;
   
   public void ProcessPreviewImage()
    {
       // A new bitmap on each call; callers dispose the previous one first. Steps run in a fixed
       // order: flips, gamma, contrast, gray scale, then rotation.
       imgDrwProcessed = new Bitmap(imgDrwOut.Width, imgDrwOut.Height, PixelFormat.Format24bppRgb);
       Graphics imgGraphics = Graphics.FromImage(imgDrwProcessed);
       imgGraphics.DrawImageUnscaled(imgDrwOut, 0, 0, imgDrwOut.Width, imgDrwOut.Height);
       imgGraphics.Dispose();

       //flips
       if ((imageData.imgProcessing.bFlipX==true) && (imageData.imgProcessing.bFlipY==true))
          imgDrwProcessed.RotateFlip(RotateFlipType.RotateNoneFlipXY);
       else if ((imageData.imgProcessing.bFlipX==true) && (imageData.imgProcessing.bFlipY==false))
          imgDrwProcessed.RotateFlip(RotateFlipType.RotateNoneFlipX);
       else if ((imageData.imgProcessing.bFlipX==false) && (imageData.imgProcessing.bFlipY==true))
          imgDrwProcessed.RotateFlip(RotateFlipType.RotateNoneFlipY);

       //filters
       if (imageData.imgProcessing.nGammaLevel != 100)
          {
          // A level of 100 skips the filter. Each filter gets the bitmap by ref through its
          // ConvertToGrayScale method, so it may replace it.
          var filterGamma = new ImageFilterGamma(imageData.imgProcessing.nGammaLevel);
          filterGamma.ConvertToGrayScale(ref imgDrwProcessed);
          }
       if (imageData.imgProcessing.nContrast != 100)
          {
          var filterContrast = new ImageFilterContrast(imageData.imgProcessing.nContrast);
          filterContrast.ConvertToGrayScale(ref imgDrwProcessed);
          }
       if (imageData.imgProcessing.bConvertToGrayScale==true)
          {
          var filterGrayScale = new ImageFilterGrayScale();
          filterGrayScale.ConvertToGrayScale(ref imgDrwProcessed);
          }

       //rotation
       if (imageData.imgProcessing.fRotateAngle!=0)
          {
          try{
             // Rotation runs last and may give a bitmap of another size; OnPaint centres it, so it
             // stays centred on the image. Corners it uncovers get the background colour.
             Bitmap imgDrwRotated = Utils.RotateImage(imgDrwProcessed,
                imageData.imgProcessing.fRotateAngle, imageData.imgData.cBackColor);
             // The old bitmap is disposed only after the rotated one exists; on an exception the
             // unrotated bitmap stays in use.
             imgDrwProcessed.Dispose();
             imgDrwProcessed = imgDrwRotated;
             }
          catch{
          //error, be silently ignore
          }
         }
       
    }

   ///<summary>Save image to a file, finally generating the result</summary>
   public bool GenerateImage(string fSrc, string fDst, bool bPutExif, int nJpegLevel)
      {
      // A frame changed on screen but not yet written back is stored first, so the output uses
      // what the user sees.
      StoreFrame();
      return imageData.GenerateImage(fSrc,fDst,bPutExif,nJpegLevel);
      }

   ///<summary>Call function to reapply the filters</summary>
   public void ApplyPreviewSettings()
      {
      if (isLoaded==false)
         return;
      
      // Only the processed copy is rebuilt; imgDrwOut keeps the current zoom, so a settings change
      // does not scale the original again.
      imgDrwProcessed.Dispose();
      ProcessPreviewImage();
      }
   
   public void SetTxtFont(Int32 nTxtIndex, Font txtFont)
      {
      // Only indexes at or past the count are turned away here.
      if (nTxtIndex>=imageData.imgData.textData.Count)
         return;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      if (txtBlock==null)
         return;
      txtBlock.txtFont = txtFont;
      // TextBlock is read with as, so it is a reference type and this puts back the same object
      // that was changed above.
      imageData.imgData.textData[nTxtIndex]=txtBlock;
      Invalidate();      
      }
   public void SetTxtSize(Int32 nTxtIndex, Single fTxtSize)
      {
      // A zero size is ignored, so a block never gets a size that OnPaint would scale to nothing.
      if ((nTxtIndex>=imageData.imgData.textData.Count) | (fTxtSize==0))
         return;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      if (txtBlock==null)
         return;
      txtBlock.txtOrigSize = fTxtSize;
      imageData.imgData.textData[nTxtIndex]=txtBlock;
      Invalidate();      
      }

   public void SetTxtFontFormat(Int32 nTxtIndex, StringFormat sFormat)
      {
      if (nTxtIndex>=imageData.imgData.textData.Count)
         return;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      if (txtBlock==null)
         return;
      txtBlock.txtParams = sFormat;
      imageData.imgData.textData[nTxtIndex]=txtBlock;
      Invalidate();      
      }
   
   public void SetTxtFontStyle(Int32 nTxtIndex, FontStyle fStyle)
      {
      if (nTxtIndex>=imageData.imgData.textData.Count)
         return;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      if (txtBlock==null)
         return;
      // A new Font is built from the current one with only the style replaced.
      txtBlock.txtFont = new Font(txtBlock.txtFont, fStyle);
      imageData.imgData.textData[nTxtIndex]=txtBlock;
      Invalidate();      
      }
   
   public void SetTxtFontColor(Int32 nTxtIndex, Color txtColor)
      {
      if (nTxtIndex>=imageData.imgData.textData.Count)
         return;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      if (txtBlock==null)
         return;
      txtBlock.txtColor = txtColor;
      imageData.imgData.textData[nTxtIndex]=txtBlock;
      Invalidate();      
      }

   public void SetText(Int32 nTxtIndex, String sText)
      {
      if (nTxtIndex>=imageData.imgData.textData.Count)
         return;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      if (txtBlock==null)
         return;
      txtBlock.txtBody = sText;
      imageData.imgData.textData[nTxtIndex]=txtBlock;
      Invalidate();      
      }
   
   public ImagePrepareImpl.ImageData.TextBlock GetTxtData(Int32 nTxtIndex)
      {
      if (nTxtIndex>=imageData.imgData.textData.Count)
         return null;
      ImagePrepareImpl.ImageData.TextBlock txtBlock = imageData.imgData.textData[nTxtIndex] as ImagePrepareImpl.ImageData.TextBlock;
      return txtBlock;
      }

   public Int32 AddTextBlock(string s_txt)
      {
      return imageData.imgData.AddTextBlock(s_txt);
      }
   
   /// <summary>
   /// Removes the text block and gives the index of the block to show next: the one that took
   /// its place, or the last one.
   /// </summary>
   public Int32 RemoveTextBlock(Int32 nTxtIndex)
      {
      // An out-of-range index removes nothing but still goes through the clamp below.
      if (nTxtIndex>=0 && nTxtIndex<imageData.imgData.textData.Count)
         imageData.imgData.textData.RemoveAt(nTxtIndex);
      // Example: with three blocks, removing index 2 leaves two and gives 1; removing index 0
      // gives 0, the block that moved up; removing the only block gives 0.
      if (nTxtIndex>=imageData.imgData.textData.Count)
         nTxtIndex = Math.Max(0, imageData.imgData.textData.Count-1);
      Invalidate();
      return nTxtIndex;
      }

   public Int32 GetTxtBlocksCount()
      {
      return imageData.imgData.textData.Count;
      }

   
   
   public void PrepareFrame()
      {
      if (isLoaded==false)
         return;
      
      // AutoPrepareFrame sets the frame in image pixels; the zoom is then recomputed by the same
      // formula as PrepareZoom, without rebuilding the bitmaps.
      imageData.imgData.AutoPrepareFrame();

      Int32 nImageSize = imageData.imgData.GetImageBiggerSize();
      Int32 nBoxSize = Math.Min(base.ClientRectangle.Width, base.ClientRectangle.Height);      
      fZoomVal = 0.7f * nBoxSize / nImageSize;
      
      PrepareFrameToDrw();
      }

   #region Coords conversion

   
   Point OrigPtToDrwPt(Point point)
      {
      // The image centre is drawn at the client centre. Example: client 600x500, image centre
      // (2000,1500), zoom 0.0875: image point (4000,3000) goes to (300+175, 250+131) = (475,381).
      Point imgPt = imageData.imgData.GetImageCenterPt();
      
      Int32 cxCenter, cyCenter;
      Int32 cx, cy;
      cxCenter = base.ClientRectangle.Left+base.ClientRectangle.Width/2;
      cyCenter = base.ClientRectangle.Top+base.ClientRectangle.Height/2;
      cx = (Int32)(Math.Round((point.X-imgPt.X)*fZoomVal));
      cy = (Int32)(Math.Round((point.Y-imgPt.Y)*fZoomVal));
      
      return new Point(cxCenter+cx, cyCenter+cy);
      }
   
   Point DrwPtToOrigPt(Point point)
      {
      Point imgPt = imageData.imgData.GetImageCenterPt();
      
      Int32 cxCenter, cyCenter;
      Int32 cx, cy;
      cxCenter = base.ClientRectangle.Left+base.ClientRectangle.Width/2;
      cyCenter = base.ClientRectangle.Top+base.ClientRectangle.Height/2;
      // The inverse of OrigPtToDrwPt, but the cast truncates toward zero, so a round trip can move
      // a point; screen 475 gives back 4000.
      cx = (Int32)((point.X-cxCenter)/fZoomVal);
      cy = (Int32)((point.Y-cyCenter)/fZoomVal);
      
      return new Point(imgPt.X+cx, imgPt.Y+cy);
      }
   #endregion
   
   protected override void Dispose(bool disposing)
   {
      if (disposing)
      {
         if (components != null) 
         {
            components.Dispose();
         }
         if (imgDrwOut!=null)
            imgDrwOut.Dispose();
         if (imgDrwProcessed!=null)
            imgDrwProcessed.Dispose();
      }
      base.Dispose(disposing);
   }

   
   
   public bool IsLoaded()
      {
      // Both are needed: LoadImage sets isLoaded before PrepareZoom builds imgDrwOut, and
      // PrepareZoom returns early when the control has no size.
      return (isLoaded==true) && (imgDrwOut!=null);
      }
   
   protected override void OnPaint(PaintEventArgs pe)
      {
      base.OnPaint (pe);
      
      //bg
      Brush brushBG = new SolidBrush(Parent.BackColor);
      pe.Graphics.FillRectangle(brushBG, ClientRectangle);
      brushBG.Dispose();
      
      StringFormat sfCenter = new StringFormat();
      sfCenter.Alignment = StringAlignment.Center;
      sfCenter.LineAlignment = StringAlignment.Center;
      // The hint is drawn first, so it stays visible only where the image and overlays do not
      // cover it.
      pe.Graphics.DrawString("Hint: press-and-hold Shift will avoid sticky frame moving", new Font("Arial", 9, GraphicsUnit.Pixel), new SolidBrush(Color.LightGray), ClientRectangle, sfCenter);

      if (IsLoaded()==false)
         return;


      Point imgPt = imageData.imgData.GetImageCenterPt();
      Point imgPtDrw = OrigPtToDrwPt(imgPt);
      // Top-left corner of the processed bitmap, placed so that its centre falls on the screen
      // point of the image centre.
      Point imgDrwRect = new Point(imgPtDrw.X-imgDrwProcessed.Width/2, imgPtDrw.Y-imgDrwProcessed.Height/2);
      pe.Graphics.DrawImage(imgDrwProcessed, imgDrwRect.X, imgDrwRect.Y, 
                  imgDrwProcessed.Width, imgDrwProcessed.Height);

      // Frame overlays are drawn only when the frame can be resized; with bNoResize the whole
      // image is the frame.
      if ((imageData.imgData.bNoResize==false))
         {
         //cover original image sides .. by black
         Region regInv = new Region (new RectangleF(
                              imgDrwRect.X, imgDrwRect.Y,
                              imgDrwProcessed.Width, imgDrwProcessed.Height
                              ));
         // The image outside the frame is darkened with black at alpha 180.
         regInv.Exclude (frameScr);
         pe.Graphics.FillRegion(new SolidBrush(Color.FromArgb(180, Color.Black)), regInv);
   
         //cover new image sides by background
         Region regBack = new Region (frameScr);
         // Parts of the frame outside the image get the background colour, showing the padding
         // that the output will have.
         regBack.Exclude (new Rectangle (
                              imgDrwRect.X, imgDrwRect.Y,
                              imgDrwProcessed.Width, imgDrwProcessed.Height
                              ));
         pe.Graphics.FillRegion(new SolidBrush(imageData.imgData.cBackColor), regBack);
   
         //draw frame
         DrawRectangle(pe.Graphics, new Pen(Color.Blue), frameScr);
   
         // In crop-only mode no handles are drawn, matching CursorCheck, which then finds only
         // moves.
         if (imageData.imgData.bOnlyCrop==false)
            {
            cRectTracker.DrawSelectionTrackers (frameScr, pe.Graphics);
            }
   
         //fonts
         if (imageData.imgData.frameOrigSize.Width!=0)
            {
            // The width label sits centred under the frame, the height label runs vertically left
            // of it.
            Point ptWidthStr = new Point(frameScr.Left+frameScr.Width/2, frameScr.Bottom+2);
            StringFormat sfWidth = new StringFormat();
            sfWidth.Alignment = StringAlignment.Center;
            sfWidth.LineAlignment = StringAlignment.Near;
            pe.Graphics.DrawString(imageData.imgData.GetImageWidthStr(), new Font("Arial", 10, GraphicsUnit.Pixel), new SolidBrush(Color.Red), ptWidthStr.X, ptWidthStr.Y, sfWidth);
            }
         if (imageData.imgData.frameOrigSize.Height!=0)
            {
            Point ptHeightStr = new Point(frameScr.Left-2, frameScr.Top+frameScr.Height/2);
            StringFormat sfHeight = new StringFormat();
            sfHeight.Alignment = StringAlignment.Center;
            sfHeight.LineAlignment = StringAlignment.Center;
            sfHeight.FormatFlags = StringFormatFlags.DirectionVertical;
            pe.Graphics.DrawString(imageData.imgData.GetImageHeightStr(), new Font("Arial", 10, GraphicsUnit.Pixel), new SolidBrush(Color.Red), ptHeightStr.X, ptHeightStr.Y, sfHeight);
            }
         }
      
      
      //logo and text; frame size to imgData.frameOrigSize conversion
      Rectangle frameLocal;
      SizeF frameLocalSize;
      // With bNoResize the overlays are placed on the whole image at its screen rectangle and
      // scaled by the image size; else by the frame and its output size.
      if (imageData.imgData.bNoResize==true)
         {
         Point ptOrigImgLT = new Point(imageData.imgData.imgRect.Left,imageData.imgData.imgRect.Top);
         Point ptOrigImgRD = new Point(imageData.imgData.imgRect.Right,imageData.imgData.imgRect.Bottom);
         Point ptDrwImgLT = OrigPtToDrwPt (ptOrigImgLT);
         Point ptDrwImgRD = OrigPtToDrwPt (ptOrigImgRD);
         frameLocal = new Rectangle(ptDrwImgLT.X, ptDrwImgLT.Y, ptDrwImgRD.X-ptDrwImgLT.X, ptDrwImgRD.Y-ptDrwImgLT.Y);
         frameLocalSize = new SizeF(imageData.imgData.imgRect.Width, imageData.imgData.imgRect.Height);
         }
      else
         {
         frameLocal = frameScr;
         frameLocalSize = imageData.imgData.frameOrigSize;
         }
      
      if (imageData.logo.IsLoaded()==true)
         {
         // The scale is screen pixels per output pixel. Example: a frame 300 pixels wide on screen
         // for a 1200 wide output gives 0.25, so a 200 wide logo is drawn 50 wide and a margin of
         // 40 becomes 10. The height follows the logo's own aspect ratio.
         Int32 locLogoSizeX = (Int32)(imageData.logo.logoOrigSizeX*frameLocal.Width/frameLocalSize.Width);
         Int32 locLogoSizeY = (Int32)((float)locLogoSizeX*imageData.logo.logoImg.Height/imageData.logo.logoImg.Width);
         Size locLogoMargin = new Size(
            (Int32) (imageData.logo.logoMargin.Width*frameLocal.Width/frameLocalSize.Width),
            (Int32) (imageData.logo.logoMargin.Height*frameLocal.Width/frameLocalSize.Width) );
         Rectangle locLogoFrame = frameLocal;
         // Inflating by negative margins shrinks the frame on each side, so the logo is aligned
         // inside the margins.
         locLogoFrame.Inflate(-locLogoMargin.Width, -locLogoMargin.Height);
         Rectangle locLogoRect;
         switch (imageData.logo.logoAlign)
            {
            case ImagePrepareImpl.Logo.LogoAlign.TopLeft:
                  locLogoRect = new Rectangle(locLogoFrame.Left,locLogoFrame.Top,locLogoSizeX,locLogoSizeY);
                  DrawRectangle(pe.Graphics, new Pen(Color.Gray), locLogoRect);                  
                  break;
            case ImagePrepareImpl.Logo.LogoAlign.TopCenter:
                  locLogoRect = new Rectangle(locLogoFrame.Left+locLogoFrame.Width/2-locLogoSizeX/2,locLogoFrame.Top,locLogoSizeX,locLogoSizeY);
                  DrawRectangle(pe.Graphics, new Pen(Color.Gray), locLogoRect);
                  break;
            case ImagePrepareImpl.Logo.LogoAlign.TopRight:
                  locLogoRect = new Rectangle(locLogoFrame.Left+locLogoFrame.Width-locLogoSizeX,locLogoFrame.Top,locLogoSizeX,locLogoSizeY);
                  DrawRectangle(pe.Graphics, new Pen(Color.Gray), locLogoRect);
                  break;
            case ImagePrepareImpl.Logo.LogoAlign.BottomLeft:
                  locLogoRect = new Rectangle(locLogoFrame.Left,locLogoFrame.Bottom-locLogoSizeY,locLogoSizeX,locLogoSizeY);
                  DrawRectangle(pe.Graphics, new Pen(Color.Gray), locLogoRect);
                  break;
            case ImagePrepareImpl.Logo.LogoAlign.BottomCenter:
                  locLogoRect = new Rectangle(locLogoFrame.Left+locLogoFrame.Width/2-locLogoSizeX/2,locLogoFrame.Bottom-locLogoSizeY,locLogoSizeX,locLogoSizeY);
                  DrawRectangle(pe.Graphics, new Pen(Color.Gray), locLogoRect);
                  break;
            case ImagePrepareImpl.Logo.LogoAlign.BottomRight:
                  locLogoRect = new Rectangle(locLogoFrame.Left+locLogoFrame.Width-locLogoSizeX,locLogoFrame.Bottom-locLogoSizeY,locLogoSizeX,locLogoSizeY);
                  DrawRectangle(pe.Graphics, new Pen(Color.Gray), locLogoRect);
                  break;
            default:
                  // Any other alignment gives an empty rectangle, and no logo is drawn.
                  locLogoRect = new Rectangle(0,0,0,0);
                  break;
         
            }

         if ((locLogoRect.Width>0) && (locLogoRect.Height>0))
            {
            // The logo is scaled into a temporary bitmap, its transparent colour keyed out, then
            // drawn with the value 100 minus the logo's transparency.
            Bitmap imgNewSized = new Bitmap(locLogoRect.Width,locLogoRect.Height);
            Graphics imgGraphics = Graphics.FromImage(imgNewSized);
            imgGraphics.DrawImage(imageData.logo.logoImg, 0, 0, locLogoRect.Width, locLogoRect.Height);
            imgGraphics.Dispose();            
            imgNewSized.MakeTransparent(imageData.logo.transpColor);
            
            Utils.DrawImageTransparent(pe.Graphics, imgNewSized, new Point(locLogoRect.Left,locLogoRect.Top), 100 - imageData.logo.logoTransparency);
            imgNewSized.Dispose();
            }
         }
      
      for (Int32 q=0; q<imageData.imgData.textData.Count;q++)
         {
         ImagePrepareImpl.ImageData.TextBlock txtData = imageData.imgData.textData[q] as ImagePrepareImpl.ImageData.TextBlock;
         if (txtData==null)
            continue;
         
         Size locTextMargin = new Size(
            (Int32) (txtData.txtMargin.Width*frameLocal.Width/frameLocalSize.Width),
            (Int32) (txtData.txtMargin.Height*frameLocal.Width/frameLocalSize.Width) );
         // Scaled by the same width ratio as the logo; at 0.25 a size of 48 gives a 12 pixel font,
         // and blocks whose size truncates to 0 are skipped.
         Int32 szFontPixelSize = (Int32)(txtData.txtOrigSize
                  *frameLocal.Width/frameLocalSize.Width);
         if (szFontPixelSize>0)
            {
            Rectangle locTextFrame = frameLocal;
            locTextFrame.Inflate(-locTextMargin.Width, -locTextMargin.Height);

            // EXIF macros in the body are filled from the fields that LoadImage read.
            String strText = imageData.ParseExifString(txtData.txtBody);
            Font txtFont = new Font(txtData.txtFont.FontFamily, szFontPixelSize, txtData.txtFont.Style, GraphicsUnit.Pixel);
            Brush txtBrush = new SolidBrush(txtData.txtColor);
            pe.Graphics.DrawString(strText, txtFont, txtBrush, locTextFrame, txtData.txtParams);
            txtBrush.Dispose();
            txtFont.Dispose();
            }
         }
      
      } // onPaint


   #region Drawing
   private void DrawRectangle(Graphics gr, Pen pen, Rectangle rect)
      {
      // One is taken off each side because the pen outline covers one pixel more than the width
      // and height.
      gr.DrawRectangle(pen, rect.Left, rect.Top, rect.Width - 1, rect.Height - 1);
      }

   /// <summary>
   /// The same rectangle that OnPaint draws the processed image into; the mouse handler passes it
   /// as the edges the frame sticks to.
   /// </summary>
   Rectangle GetImageDrwRect()
      {
      Point imgPt = imageData.imgData.GetImageCenterPt();
      Point drwPt = OrigPtToDrwPt(imgPt);
      
      Point imgDrwRect = new Point(drwPt.X-imgDrwProcessed.Width/2, drwPt.Y-imgDrwProcessed.Height/2);
      return new Rectangle( imgDrwRect, new Size(imgDrwProcessed.Width, imgDrwProcessed.Height));
      }
   #endregion
   
   #region Mouse handling
   void PictureOut_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
      {
      if (IsLoaded()==false)
         return;
      if (imageData.imgData.bNoResize==true)
         return;

      Int32 nSel=0;
      // bOnlyCrop goes in as bMoveOnly, so in crop mode only a press inside the frame starts a
      // move; outside the frame and its handles nSel stays 0 and no drag starts.
      cRectTracker.CursorCheck (frameScr, new Point(e.X,e.Y), imageData.imgData.bOnlyCrop, ref nSel);
      
      if (nSel!=0)
         {
         cRectTracker.SaveMode (nSel, new Point(e.X,e.Y));
         }
      }

   void PictureOut_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
      {
      if (IsLoaded()==false)
         return;
      if (imageData.imgData.bNoResize==true)
         return;
      
      if (cRectTracker.IsModeActive()==true)
         {
         Rectangle imgDrwRect = GetImageDrwRect();
         // ChangeSize moves or resizes from the saved point and mode, then FixRectSize forces the
         // output aspect ratio, so the ratio wins over the exact mouse position.
         cRectTracker.ChangeSize (new Point(e.X,e.Y), ref frameScr, base.ClientRectangle, imgDrwRect);
         cRectTracker.FixRectSize (ref frameScr, base.ClientRectangle, imageData.imgData.frameOrigSize);

         Invalidate();
         }
      else
         {
         Int32 nSel=0;
         // Without a drag only the cursor shape is updated; the found mode is dropped.
         Cursor = cRectTracker.CursorCheck (frameScr, new Point(e.X,e.Y), imageData.imgData.bOnlyCrop, ref nSel);
         }
      
      }

   void PictureOut_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
      {
      if (IsLoaded()==false)
         return;
      if (imageData.imgData.bNoResize==true)
         return;

      if (cRectTracker.IsModeActive()==true)
         {
         // The drag ends before the frame is stored, so the next mouse move only updates the
         // cursor.
         cRectTracker.ResetMode ();
         StoreFrame();
         }
      }
   #endregion
   
      
   private void PictureOut_Resize(object sender, System.EventArgs e)
      {
      // The bitmaps are rebuilt only if the zoom changed, but the frame is mapped again every time
      // because the client centre moves on resize.
      PrepareZoom(false);
      PrepareFrameToDrw();
      Invalidate();
      }
   }
}
