/*
 * Runs the main photo preparation window's file list, destination naming, batch launch and
 * text-block editing, all around one shared pictureData object. Selecting a list entry loads that
 * image into pictureData, then refreshes the text, logo and EXIF panels from it. The text-editing
 * handlers write each control change back into the block at pictureTxtBlockIndex. Processing one
 * image or the whole list builds FilesProcessing.FileItem entries, with destinations from
 * GetFileDestPath and the format string read from pictureData, then shows the FilesProcessing
 * dialog modally and disposes it. Most parsing handlers swallow exceptions, so invalid input
 * leaves the stored value unchanged.
 */
namespace PhotoPrepare {
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

using System.Reflection;

using System.IO;
using Misc;

/// <summary>
/// Summary description for Form1.
/// </summary>
public partial class Form1 : System.Windows.Forms.Form
{
	/// <summary>
	/// Windows Forms needs a single-threaded apartment for its shell and common dialogs.
	/// </summary>
	[System.STAThread]
	static void Main(string[] args)
	{
		// Only the first command-line argument is used, and it is passed to the form as an image
		// path. Without arguments the form gets an empty string.
		string sCommandLineImage = "";
		if (args.Length > 0)
			sCommandLineImage = args[0];
		Application.Run(new Form1(sCommandLineImage));
	}

	#region Private Controls Handlers

	private void stiDockingPanel1_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
	{
	}

	private void stiDockingControl1_Move(object sender, System.EventArgs e)
	{
	}

	private void stiTabPage1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
	
	}

	private void stiTabPage4_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
	{
	
	}

    /// <summary>
    /// Loads the image from file
    /// </summary>
	private bool SelectFile(string fName)
	{
		// Loads the file into the shared pictureData and passes the fix-frame checkbox state.
		// Every check below reads the state this call leaves behind.
		pictureData.LoadImage(fName, stiCheckBoxFixFrame.Checked);
		Size sz = pictureData.imageData.imgData.GetFrameRealSize();
		// In crop-only mode the frame must fit inside the image. For example, a 3000x2000 frame on
		// a 2592x1944 image fails, so crop mode is switched off, the user is warned, the frame is
		// rebuilt and the format box is refreshed.
		if (pictureData.imageData.imgData.bOnlyCrop) 
		{
            // Can we crop an image?
			if ((sz.Width > pictureData.imageData.imgData.imgRect.Width) || (sz.Height > pictureData.imageData.imgData.imgRect.Height)) 
			{
				pictureData.imageData.imgData.bOnlyCrop = false;

				MsgBox.ShowMessageBox(this, "Frame size is larger than the image, crop mode is not available.", "Warning");
				pictureData.PrepareFrame();
				textBoxImgSize.Text = pictureData.imageData.GetOutFormat();
			}
		}

		// In no-resize mode the frame's original size is forced to the image's pixel size, so the
		// output keeps the source dimensions.
		if (pictureData.imageData.imgData.bNoResize) 
		{
			pictureData.imageData.imgData.frameOrigSize.Width = pictureData.imageData.imgData.imgRect.Width;
			pictureData.imageData.imgData.frameOrigSize.Height = pictureData.imageData.imgData.imgRect.Height;
		}

		// Resets to the first text block, because the old index may be past the end of the new
		// image's block list. LoadTxtInfo then fills the text controls from that block.
		pictureTxtBlockIndex = 0;

		LoadTxtInfo();
		OutLogoInfo();
		InitExifFields(fName);

		return true;
	}

	private void stiToolButtonAddImg_Click(object sender, System.EventArgs e)
	{
		addImageToList();
	}

	private void addImageToList()
	{
		if (openImgDialog.ShowDialog(this) == DialogResult.OK)
		{
			if (openImgDialog.FileNames.Length > 0) 
			{
				for (int t=0; t<openImgDialog.FileNames.Length; t++) 
				{
					string sPathName = openImgDialog.FileNames[t];
					// The loop index is passed on so that only the first chosen file becomes
					// selected, which loads it through listViewFiles_SelectedIndexChanged.
					addImageToList(sPathName, t);
				}
			}
		}
	}

	private void addImagesToList()
	{
		Misc.Windows.Forms.ShellFolderBrowser sfb = new Misc.Windows.Forms.ShellFolderBrowser();
		// Any exception from the folder browser or the file listing is swallowed. The cursor is
		// reset after the try in either case.
		try 
		{
			if (sfb.ShowDialog(this)) 
			{
				this.Cursor = Cursors.WaitCursor;
				string strSrc = sfb.FolderPath;
				// Any trailing backslashes are trimmed and exactly one separator is added back.
				// This way "C:\" and "C:\Photos\" both produce a valid search path.
				string fSrcPath = strSrc.TrimEnd(new Char[]{'\\'}) + Path.DirectorySeparatorChar;
				// Adds every file found under the folder that matches the .jpg pattern.
				string[] sFilesArr = Misc.Utils.GetFilesAnyCase(fSrcPath, "*.jpg");
				int t=0;
				foreach (string fName in sFilesArr) 
				{
					// Only the item added with index 0 is selected.
					addImageToList(fName, t++);
				}
			}
		}
		catch
		{
		}
		this.Cursor = Cursors.Default;
	}

	private void addImageToList(string sPathName, int curIndex)
	{
		// The item is added before the EXIF read, so the file stays listed even when reading its
		// size fails.
		ListViewItem item = this.listViewFiles.Items.Add(sPathName);
		try 
		{
			Misc.ExifReader exifReader = new Misc.ExifReader();
			int[] iFields = new int[]{3, 4};
			exifReader.ReadExifFromFile(sPathName, iFields);
			Misc.ExifReader.ExifField field1 = exifReader.GetField(Misc.ExifReader.ExifPropertyTagId.FldImgWidth);
			Misc.ExifReader.ExifField field2 = exifReader.GetField(Misc.ExifReader.ExifPropertyTagId.FldImgHeight);
			// The size column is added only when both width and height were read, giving text such
			// as "2592x1944". Otherwise the item has a single subitem, and
			// stiButtonProcessAll_Click treats that as a different size.
			if (field1.IsLoaded() && field2.IsLoaded())
			{
				string sRes = string.Format("{0}x{1}", field1.m_nData1, field2.m_nData1);
				item.SubItems.Add(sRes);
			}
		}
		catch 
		{
		}

		// Selecting the item fires SelectedIndexChanged, which loads the image.
		if (curIndex == 0)
			item.Selected = true;
	}

	private void stiToolButtonRemImg_Click(object sender, System.EventArgs e)
	{
		if (listViewFiles.SelectedItems.Count == 0) return;
		// The index is captured before removal so that a neighbour can be selected afterwards.
		int removedIndex = listViewFiles.SelectedIndices[0];
		listViewFiles.Items.Remove(listViewFiles.SelectedItems[0]);
		// If the last item was removed, selection moves to the new last item. For example, with 3
		// items, removing index 2 leaves a count of 2, so index 1 is selected.
		if (removedIndex >= listViewFiles.Items.Count)
			removedIndex --;
		if (listViewFiles.Items.Count > 0) 
		{
			listViewFiles.Items[removedIndex].Selected = true;
		}
		else 
		{
			// With an empty list there is nothing left to select, so the loaded image is cleared.
			pictureData.ClearImage();
		}
	}

	private void checkBoxDestAsSource_Click(object sender, System.EventArgs e)
	{
		// When the destination is the source folder, GetFileDestPath ignores the explicit folder,
		// auto-place and CD path, so their controls are disabled.
		this.stiButtonEditDest.Enabled = !checkBoxDestAsSource.Checked;
		this.checkBoxAutoPlace.Enabled = !checkBoxDestAsSource.Checked;
		this.stiToolButtonCD.Enabled = !checkBoxDestAsSource.Checked;
		this.stiButtonEditDest.Invalidate();
	}

	private void stiButtonEditDest_ButtonClick(object sender, System.EventArgs e)
	{
		Misc.Windows.Forms.ShellFolderBrowser sfb = new Misc.Windows.Forms.ShellFolderBrowser();
		try 
		{
			if (sfb.ShowDialog(this)) 
			{
				// The chosen folder is kept as the button's text, which GetFileDestPath reads as
				// the destination folder.
				this.stiButtonEditDest.Text = sfb.FolderPath;
			}
		}
		catch
		{
		}
	}

	private void stiToolButtonCD_Click(object sender, System.EventArgs e)
	{
		// Fills the destination with the path returned by GetCDBurnPath.
		this.stiButtonEditDest.Text = Misc.Utils.GetCDBurnPath();
	}

	private void listViewFiles_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		if (listViewFiles.SelectedItems.Count > 0) 
		{
			// Only the first selected item is loaded.
			SelectFile(listViewFiles.SelectedItems[0].Text);
		}
	}

	private void stiButtonProcess_Click(object sender, System.EventArgs e)
	{
		processSelectedFile();
	}

	private void processSelectedFile()
	{
		// Processing needs a loaded image, because the source name and format come from
		// pictureData.
		if (! pictureData.IsLoaded()) 
		{
			MsgBox.ShowMessageBox(this, "Image is not loaded.", "Warning");
			return;
		}

		// The source is the file held in pictureData, not the list selection read afresh.
		string sFName = pictureData.imageData.imgData.imgFName;
		FilesProcessing.FileItem fItem = new FilesProcessing.FileItem();
		fItem.fSrc = sFName;
		fItem.fDst = GetFileDestPath(fItem.fSrc);
		fItem.sFormat = pictureData.imageData.GetOutFormat();

		FilesProcessing fProcessor = new FilesProcessing(pictureData);
		fProcessor.AddItem(fItem);
		// InitList is called after every item has been added, and the compression level is set
		// before the modal dialog is shown. The processor is disposed once the dialog returns.
		fProcessor.InitList();
		fProcessor.jpegCompressionLevel = jpegCompressionLevel;
		DialogResult dlgRes = fProcessor.ShowDialog(this);
		fProcessor.Dispose();
	}

	private void stiButtonProcessAll_Click(object sender, System.EventArgs e)
	{
		if (listViewFiles.Items.Count == 0) 
		{
			MsgBox.ShowMessageBox(this, "There are no images in the list.", "Warning");
			return;
		}

		// Cropping or resizing applies one frame geometry to every file, so all listed images must
		// share one pixel size. Files whose size could not be read have no size column, and count
		// as a different size.
		if (pictureData.imageData.imgData.bOnlyCrop || ! pictureData.imageData.imgData.bNoResize) 
		{
			// Check - do all images have the same pixel sizes?
			if (listViewFiles.Items.Count > 1) 
			{
				// Compares each item's size column text with item 0. A missing column on either
				// side counts as a mismatch.
				for (int t=1; t<listViewFiles.Items.Count; t++) 
				{
					if (listViewFiles.Items[0].SubItems.Count < 2 || listViewFiles.Items[t].SubItems.Count < 2 ||
						listViewFiles.Items[t].SubItems[1].Text != listViewFiles.Items[0].SubItems[1].Text) 
					{
						MsgBox.ShowMessageBox(this, "Images in the list must have the same pixel size.", "Warning");
						return;
					}
				}
			}
		}

		FilesProcessing fProcessor = new FilesProcessing(pictureData);

		for (int t=0; t<listViewFiles.Items.Count; t++) 
		{
			FilesProcessing.FileItem fItem = new FilesProcessing.FileItem();
			fItem.fSrc = listViewFiles.Items[t].Text;
			fItem.fDst = GetFileDestPath(fItem.fSrc);
			// Every item gets the format string of the image that is currently loaded.
			fItem.sFormat = pictureData.imageData.GetOutFormat();
			fProcessor.AddItem(fItem);
		}
		fProcessor.InitList();
		fProcessor.jpegCompressionLevel = jpegCompressionLevel;
		fProcessor.ShowDialog(this);
		fProcessor.Dispose();
	}


	/// <summary>
	/// Builds the output path. Take source C:\Photos\a.jpg and format text F. With the
	/// same-as-source option it gives C:\Photos\a_F.jpg. With folder D:\Out it gives D:\Out\a.jpg,
	/// or D:\Out\F\a.jpg when auto-place is on.
	/// </summary>
	private string GetFileDestPath(string fSrcPath)
	{
		string destPath = "";
		if (checkBoxDestAsSource.Checked) 
		{
			// dest path - same as source
			destPath = Path.GetDirectoryName(fSrcPath);
			// Trimming and re-adding the backslash gives exactly one separator, even for a root
			// folder.
			destPath = destPath.TrimEnd(new char[]{'\\'}) + @"\";

			// This branch always gives a .jpg extension, whatever the source's extension.
			string sDest = destPath + Path.GetFileNameWithoutExtension(fSrcPath) + "_" + pictureData.imageData.GetOutFormatAsTxt() + ".jpg";
			return sDest;
		}

		// Else
		destPath = this.stiButtonEditDest.Text;
		// With no folder chosen, the source folder is used. With auto-place off, the result is
		// then the source path itself.
		if (destPath.Length == 0) 
		{
			destPath = Path.GetDirectoryName(fSrcPath);
		}
		destPath = destPath.TrimEnd(new char[]{'\\'}) + @"\";

		// destination path is defined explicitly
		if (! checkBoxAutoPlace.Checked) 
		{
			return (destPath + Path.GetFileName(fSrcPath));
		}
		else 
		{
			// Auto-place puts each output in a subfolder named after the format text.
			return (destPath + pictureData.imageData.GetOutFormatAsTxt() + '\\' + Path.GetFileName(fSrcPath));
		}
	}
	#endregion Private Controls Handlers


	private void buttonTest_Click(object sender, System.EventArgs e)
	{
		float dotsPerInch = 300.0f;
		float sizeCm = 15.2f;
		float sizeYCm = 10.2f;
		// At 300 dpi, 15.2 cm gives 15.2*300/2.54 = 1795.28, truncated to 1795 px. 10.2 cm gives
		// 1204.72, truncated to 1204 px.
		int sizeI = (int)(sizeCm * dotsPerInch / 2.54f);
		int sizeYI = (int)(sizeYCm * dotsPerInch / 2.54f);
		Bitmap bmp = new Bitmap(sizeI, sizeYI, PixelFormat.Format24bppRgb);
		bmp.SetResolution(dotsPerInch, dotsPerInch);
		using (Graphics gr = Graphics.FromImage(bmp)) 
		{
			// In millimetre page units the square is 50 mm and the font 16 mm high. The second
			// square is drawn at the same origin but measures 50 pixels.
			gr.PageUnit = GraphicsUnit.Millimeter;
			gr.DrawRectangle(new Pen(Color.Blue, 3), 0, 0, 50, 50);
			gr.DrawString("abcd", new Font("Arial", 16, GraphicsUnit.Millimeter), new SolidBrush(Color.White), 3, 3);
			gr.PageUnit = GraphicsUnit.Pixel;
			gr.DrawRectangle(new Pen(Color.Blue, 3), 0, 0, 50, 50);
		}
		// The result is written to a fixed file path.
		bmp.Save(@"c:\TestPic.bmp", ImageFormat.Bmp);
	}

	private int RTFToImage(IntPtr textControl, bool measureOnly, System.Drawing.Graphics g)
	{
		// cpMin 0 with cpMax -1 selects the whole text of the rich edit control.
		STRUCT_CHARRANGE range;
		// Specify minimum character position to format
		range.cpMin = 0;
		// Specify maximum number of characters to format
		range.cpMax = -1;

		// rcl is the area into which we will be rendering - i.e., it's the size of our entire image
		STRUCT_RECT rcl;
		// Both axes are converted with DpiX, so the vertical size in twips assumes the two
		// resolutions are equal.
		rcl.top = PixelsToTwips(0, g.DpiX);
		rcl.bottom = PixelsToTwips((int)g.VisibleClipBounds.Height, g.DpiX);
		rcl.left = PixelsToTwips(0, g.DpiX);
		rcl.right = PixelsToTwips((int)g.VisibleClipBounds.Width, g.DpiX);

		// Specify the area on the page to render to - we just use the same since we're rendering to an image
		STRUCT_RECT rcPage;
		rcPage.top = PixelsToTwips(0, g.DpiX);
		rcPage.bottom = PixelsToTwips((int)g.VisibleClipBounds.Height, g.DpiX);
		rcPage.left = PixelsToTwips(0, g.DpiX);
		rcPage.right = PixelsToTwips((int)g.VisibleClipBounds.Width, g.DpiX);

		// The HDC is held only until the message returns and is released before the method exits.
		// The Graphics object cannot draw while the HDC is taken.
		IntPtr hdc = g.GetHdc();

		// Wrap it up in a structure and marhsal it 
		STRUCT_FORMATRANGE fmtRange;
		fmtRange.chrg = range; 
		fmtRange.hdc = hdc;                
		fmtRange.hdcTarget = hdc;
		fmtRange.rc = rcl;
		fmtRange.rcPage = rcPage;

		// EM_FORMATRANGE only measures when wParam is 0 and draws when it is 1.
		int fRender = (measureOnly == true) ? 0 : 1;

		// The struct is copied into unmanaged memory for the message and freed right after
		// SendMessage returns. The method returns the SendMessage result unchanged.
		IntPtr lParam = Marshal.AllocCoTaskMem(Marshal.SizeOf(fmtRange));
		Marshal.StructureToPtr(fmtRange, lParam, false);
		int res = SendMessage(textControl, EM_FORMATRANGE, fRender, lParam);
		Marshal.FreeCoTaskMem(lParam);

		g.ReleaseHdc(hdc);          

		return res;
	}

	/// <summary>
	/// For example, 100 hundredths of an inch is 1 inch, which is 1440 twips.
	/// </summary>
	private int HundredthInchToTwips(int n)
	{
		// Convert .01 inches to twips (1440 twips per inch)
		return (int)(n * 14.4);
	}
	/// <summary>
	/// For example, 96 px at 96 dpi is 1 inch, which is 1440 twips. The result is truncated to an
	/// int.
	/// </summary>
	private int PixelsToTwips(int n, float dpi)
	{
		return (int)((n / dpi) * 1440);
	}

	#region Work Photo Text
	private void stiFontText_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		// Every text-formatting handler acts on the block at pictureTxtBlockIndex.
		pictureData.SetTxtFont(pictureTxtBlockIndex, this.stiFontText.SelectedFont);
	}

	private void stiCheckBoxFBold_Click(object sender, System.EventArgs e)
	{
		setFontStyle();
	}

	private void stiCheckBoxFItalic_Click(object sender, System.EventArgs e)
	{
		setFontStyle();
	}

	private void stiCheckBoxStriked_Click(object sender, System.EventArgs e)
	{
		setFontStyle();
	}

	private void stiCheckBoxUnderline_Click(object sender, System.EventArgs e)
	{
		setFontStyle();
	}

	/// <summary>
	/// Rebuilds the whole style from all four checkboxes on any click, so no flag is lost. For
	/// example, bold plus underline gives Bold|Underline.
	/// </summary>
	private void setFontStyle() 
	{
		FontStyle newStyle = FontStyle.Regular;
		if (this.stiCheckBoxFItalic.Checked)
			newStyle |= FontStyle.Italic;
		if (this.stiCheckBoxFBold.Checked)
			newStyle |= FontStyle.Bold;
		if (this.stiCheckBoxStriked.Checked)
			newStyle |= FontStyle.Strikeout;
		if (this.stiCheckBoxUnderline.Checked)
			newStyle |= FontStyle.Underline;
		pictureData.SetTxtFontStyle(pictureTxtBlockIndex, newStyle);
	}

	private void stiRadioTxtTR_Click(object sender, System.EventArgs e)
	{
		// Far horizontally and Near vertically places the text top right.
		this.SetTextAlignment(StringAlignment.Far, StringAlignment.Near);
	}

	private void stiRadioTxtBL_Click(object sender, System.EventArgs e)
	{
	}

	private void stiRadioTxtBM_Click(object sender, System.EventArgs e)
	{
	}

	private void SetTextAlignment(StringAlignment horAlign, StringAlignment verAlign) 
	{
		// A new StringFormat is built on each call and handed to pictureData.
		StringFormat sf = new StringFormat();
		sf.Alignment = horAlign;
		sf.LineAlignment = verAlign;
		pictureData.SetTxtFontFormat(pictureTxtBlockIndex, sf);
	}

	private void stiTextSize_TextChanged(object sender, System.EventArgs e)
	{
		// Empty text is ignored. Unparseable text throws and is swallowed. In pixel units the size
		// is rounded, and only positive sizes are stored.
		if (this.stiTextSize.Text.Trim().Length > 0) 
		{
			try 
			{
				float textSize = (float)Convert.ToDouble(this.stiTextSize.Text.Trim());
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
					textSize = (float)Math.Round(textSize);
				if (textSize > 0)
					pictureData.SetTxtSize(pictureTxtBlockIndex, textSize);
			}
			catch
			{
			}
		}
	}

	private void stiTextBoxMgX_TextChanged(object sender, System.EventArgs e)
	{
		try 
		{
			// Unlike the text size, the margin has no lower bound and no empty check. Empty text
			// throws inside the try and is ignored.
			float marginX = (float)Convert.ToDouble(this.stiTextBoxMgX.Text.Trim());
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				marginX = (float)Math.Round(marginX);
			pictureData.SetTxtMarginX(pictureTxtBlockIndex, marginX);
		}
		catch
		{
		}
	}

	private void stiTextBoxMgY_TextChanged(object sender, System.EventArgs e)
	{
		try 
		{
			float marginY = (float)Convert.ToDouble(this.stiTextBoxMgY.Text.Trim());
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				marginY = (float)Math.Round(marginY);
			pictureData.SetTxtMarginY(pictureTxtBlockIndex, marginY);
		}
		catch
		{
		}
	}

	private void stiToolButtonSizeIncr_Click(object sender, System.EventArgs e)
	{
		try 
		{
			// The step is 5 in pixel units and 0.1 otherwise. Writing the new value to the text
			// box fires its TextChanged handler, which stores it.
			float dValue = (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel) ? 5.0f : 0.1f;
			float textSize = (float)Convert.ToDouble(this.stiTextSize.Text.Trim());
			textSize += dValue;
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				textSize = (float)Math.Round(textSize);
			// For example, in pixel units 12 becomes 17. The value is written only while it stays
			// above zero.
			if (textSize > 0)
				this.stiTextSize.Text = textSize.ToString();
		}
		catch
		{
		}
	}

	private void stiToolButtonSizeDecr_Click(object sender, System.EventArgs e)
	{
		try 
		{
			float dValue = (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel) ? 5.0f : 0.1f;
			float textSize = (float)Convert.ToDouble(this.stiTextSize.Text.Trim());
			textSize -= dValue;
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				textSize = (float)Math.Round(textSize);
			// In non-pixel units, 0.1 minus 0.1 is 0, which is not above zero, so the size is left
			// as it was.
			if (textSize > 0)
				this.stiTextSize.Text = textSize.ToString();
		}
		catch
		{
		}
	}

	private void stiToolButtonMgXIncr_Click(object sender, System.EventArgs e)
	{
		try 
		{
			float dValue = (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel) ? 5.0f : 0.1f;
			float marginX = (float)Convert.ToDouble(this.stiTextBoxMgX.Text.Trim());
			marginX += dValue;
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				marginX = (float)Math.Round(marginX);
			// Margins accept zero, unlike the text size.
			if (marginX >= 0)
				this.stiTextBoxMgX.Text = marginX.ToString();
		}
		catch
		{
		}
	}

	private void stiToolButtonMgXDecr_Click(object sender, System.EventArgs e)
	{
		try 
		{
			float dValue = (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel) ? 5.0f : 0.1f;
			float marginX = (float)Convert.ToDouble(this.stiTextBoxMgX.Text.Trim());
			marginX -= dValue;
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				marginX = (float)Math.Round(marginX);
			if (marginX >= 0)
				this.stiTextBoxMgX.Text = marginX.ToString();
		}
		catch
		{
		}
	}

	private void stiToolButtonMgYIncr_Click(object sender, System.EventArgs e)
	{
		try 
		{
			float dValue = (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel) ? 5.0f : 0.1f;
			float marginY = (float)Convert.ToDouble(this.stiTextBoxMgY.Text.Trim());
			marginY += dValue;
			if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				marginY = (float)Math.Round(marginY);
			if (marginY >= 0)
				this.stiTextBoxMgY.Text = marginY.ToString();
		}
		catch
		{
		}
	}

	private void stiToolButtonMgYDecr_Click(object sender, System.EventArgs e)
	{
		try 
		{
			// Unlike the other five step handlers, no pixel rounding happens here. The Y margin
			// text box handler rounds the value when it stores it.
			float dValue = (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel) ? 5.0f : 0.1f;
			float marginY = (float)Convert.ToDouble(this.stiTextBoxMgY.Text.Trim());
			marginY -= dValue;
			if (marginY >= 0)
				this.stiTextBoxMgY.Text = marginY.ToString();
		}
		catch
		{
		}
	}

	private void stiColorBoxText_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		pictureData.SetTxtFontColor(pictureTxtBlockIndex, this.stiColorBoxText.SelectedColor);
	}
	#endregion Work Photo Text

	private void textBoxPhotoTxt_TextChanged(object sender, System.EventArgs e)
	{
		// Each keystroke replaces the current block's body text.
		pictureData.SetText(pictureTxtBlockIndex, textBoxPhotoTxt.Text);
	}

	private void stiToolButtonBlockAdd_Click(object sender, System.EventArgs e)
	{
		// AddTextBlock returns the index of the new block, which becomes current.
		pictureTxtBlockIndex = pictureData.AddTextBlock("new text");
		LoadTxtInfo();
	}

	private void stiToolButtonBlockDel_Click(object sender, System.EventArgs e)
	{
		// RemoveTextBlock returns the index to show next, and the controls are reloaded for it.
		pictureTxtBlockIndex = pictureData.RemoveTextBlock(pictureTxtBlockIndex);
		LoadTxtInfo();
	}

	#region Output data related

	private void LoadTxtInfo()
	{
		// Prev is enabled only above index 0, and Next only below the last index.
		stiToolTxtPrevBlock.Enabled = (pictureTxtBlockIndex > 0);
		stiToolTxtNextBlock.Enabled = (pictureTxtBlockIndex < pictureData.GetTxtBlocksCount() - 1);

		// Guards against an empty block list or an index past its end.
		if (pictureTxtBlockIndex >= pictureData.imageData.imgData.textData.Count)
			return;

		ImagePrepareImpl.ImageData.TextBlock txtBlock = pictureData.imageData.imgData.textData[pictureTxtBlockIndex] as ImagePrepareImpl.ImageData.TextBlock;
		if (txtBlock == null)
			return;
		
		// Let print text data out

		this.textBoxPhotoTxt.Text = txtBlock.txtBody;
		// Setting these texts fires their TextChanged handlers, which write the same values back
		// into the block. Setting Checked does not fire Click, so the style is not rewritten.
		this.stiColorBoxText.SelectedColor = txtBlock.txtColor;
		this.stiCheckBoxFBold.Checked  = txtBlock.txtFont.Bold;
		this.stiCheckBoxFItalic.Checked = txtBlock.txtFont.Italic;
		this.stiCheckBoxUnderline.Checked = txtBlock.txtFont.Underline;
		this.stiCheckBoxStriked.Checked = txtBlock.txtFont.Strikeout;

		this.stiTextSize.Text = txtBlock.txtOrigSize.ToString();
		this.stiTextBoxMgX.Text = txtBlock.txtMargin.Width.ToString();
		this.stiTextBoxMgY.Text = txtBlock.txtMargin.Height.ToString();
		// Shows the position as, for example, "Text: 2/3".
		this.stiGroupBoxText.Text = string.Format("Text: {0}/{1}", (pictureTxtBlockIndex + 1), pictureData.GetTxtBlocksCount());
	}

	private void OutLogoInfo()
	{
		// Let print logo data out
		this.stiColorLogo.SelectedColor = pictureData.imageData.logo.transpColor;
		this.stiTextBoxLogoMgX.Text = pictureData.imageData.logo.logoMargin.Width.ToString();
		this.stiTextBoxLogoMgY.Text = pictureData.imageData.logo.logoMargin.Height.ToString();
		this.stiTextLogoOutSize.Text = pictureData.imageData.logo.logoOrigSizeX.ToString();
		this.stiLogoFName.Text = pictureData.imageData.logo.logoFName;

		// Exactly one radio button ends up checked when logoAlign is one of these six values.
		this.stiRadioLogoPosTL.Checked = (pictureData.imageData.logo.logoAlign == ImagePrepareImpl.Logo.LogoAlign.TopLeft);
		this.stiRadioLogoPosTC.Checked = (pictureData.imageData.logo.logoAlign == ImagePrepareImpl.Logo.LogoAlign.TopCenter);
		this.stiRadioLogoPosTR.Checked = (pictureData.imageData.logo.logoAlign == ImagePrepareImpl.Logo.LogoAlign.TopRight);
		this.stiRadioLogoPosBL.Checked = (pictureData.imageData.logo.logoAlign == ImagePrepareImpl.Logo.LogoAlign.BottomLeft);
		this.stiRadioLogoPosBC.Checked = (pictureData.imageData.logo.logoAlign == ImagePrepareImpl.Logo.LogoAlign.BottomCenter);
		this.stiRadioLogoPosBR.Checked = (pictureData.imageData.logo.logoAlign == ImagePrepareImpl.Logo.LogoAlign.BottomRight);
	}

	private void OutAdjustInfo()
	{
		this.stiTextBoxBrightness.Text = pictureData.imageData.imgProcessing.nGammaLevel.ToString();
		this.stiTextBoxContrast.Text = pictureData.imageData.imgProcessing.nContrast.ToString();
		this.stiTextBoxRotation.Text = pictureData.imageData.imgProcessing.fRotateAngle.ToString();
		this.stiCheckBoxGrayscale.Checked = pictureData.imageData.imgProcessing.bConvertToGrayScale;
		this.stiCheckBoxAdjustFlipH.Checked = pictureData.imageData.imgProcessing.bFlipX;
		this.stiCheckBoxAdjustFlipV.Checked = pictureData.imageData.imgProcessing.bFlipY;

		// Rotation controls are disabled in no-resize mode.
		this.trackBarRotation.Enabled = ! pictureData.imageData.imgData.bNoResize;
		this.stiTextBoxRotation.Enabled = ! pictureData.imageData.imgData.bNoResize;
		this.labelRotateAngle.Enabled = ! pictureData.imageData.imgData.bNoResize;

		this.stiColorBoxImgBack.SelectedColor = pictureData.imageData.imgData.cBackColor;
	}

	private void OutSizingInfo()
	{
		string measUnit = "";
		// Millimetre units are labelled "cm". For any other unit, the method returns and leaves
		// the labels unchanged.
		if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Millimeter)
			measUnit = "cm";
		else if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Inch)
			measUnit = "in";
		else if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
			measUnit = "px";
		else 
			return;

		labelTxtSizeMode.Text = measUnit;
		labelTxtMarginSizeModeX.Text = measUnit;
		labelTxtMarginSizeModeY.Text = measUnit;
		labelLogoMarginSizeModeX.Text = measUnit;
		labelLogoMarginSizeModeY.Text = measUnit;
		labelLogoSizeMode.Text = measUnit;
	}

	private void OutTextInfo()
	{
		// Refreshes only the size and margins of the current block, and does nothing when
		// GetTxtData returns null.
		ImagePrepareImpl.ImageData.TextBlock txtBlock = pictureData.GetTxtData(pictureTxtBlockIndex);
		if (txtBlock == null)
			return;
		stiTextSize.Text = txtBlock.txtOrigSize.ToString();
		this.stiTextBoxMgX.Text = txtBlock.txtMargin.Width.ToString();
		this.stiTextBoxMgY.Text = txtBlock.txtMargin.Height.ToString();
	}


	/// <summary>
	/// Sets text size and text margin to default
	/// </summary>
	private void SetDefaultSizes()
	{
		if (pictureData.imageData.imgData.bNoResize) 
		{
			// Defaults are 10% of the height for text and 20% for the logo. No-resize mode uses
			// the image's pixel height, for example 1944 px gives text 194.4 and logo 388.8.
			float textSize = 0.1f * (float)pictureData.imageData.imgData.imgRect.Height;
			pictureData.imageData.imgData.SetTextDefaultSize(textSize, new SizeF(0.0f, 0.0f));

			float logoSize = 0.2f * pictureData.imageData.imgData.imgRect.Height;
			pictureData.imageData.logo.logoOrigSizeX = logoSize;
			pictureData.imageData.logo.logoMargin.Width = 0;
			pictureData.imageData.logo.logoMargin.Height = 0;
		}
		else 
		{
			// Otherwise the frame's original height is the base. Both branches zero the logo
			// margins.
			float textSize = 0.1f * (float)pictureData.imageData.imgData.frameOrigSize.Height;
			pictureData.imageData.imgData.SetTextDefaultSize(textSize, new SizeF(0.0f, 0.0f));

			float logoSize = 0.2f * pictureData.imageData.imgData.frameOrigSize.Height;
			pictureData.imageData.logo.logoOrigSizeX = logoSize;
			pictureData.imageData.logo.logoMargin.Width = 0;
			pictureData.imageData.logo.logoMargin.Height = 0;
		}
	}
	#endregion Output data related

	private void stiToolTxtPrevBlock_Click(object sender, System.EventArgs e)
	{
		// Prev and Next clamp the index so it stays within the block list.
		if (pictureTxtBlockIndex == 0)
			return;

		pictureTxtBlockIndex--;
		LoadTxtInfo();
	}

	private void stiToolTxtNextBlock_Click(object sender, System.EventArgs e)
	{
		if (pictureTxtBlockIndex >= pictureData.GetTxtBlocksCount() - 1)
			return;

		pictureTxtBlockIndex++;
		LoadTxtInfo();
	}

	private void InitExifFields(string fName)
	{
		// Lists the EXIF dictionary already held in pictureData rather than reading the file
		// again. Keys and values that are not strings become null.
		listViewExif.Items.Clear();
		IDictionaryEnumerator iEnumer = pictureData.imageData.imgExifFields.GetEnumerator();
		while (iEnumer.MoveNext()) 
		{
			ListViewItem newItem = listViewExif.Items.Add(iEnumer.Key as string);
			newItem.SubItems.Add(iEnumer.Value as string);
		}
	}

	private void listViewExif_DoubleClick(object sender, System.EventArgs e)
	{
		if (listViewExif.SelectedItems.Count == 0)
			return;

		string ex = this.listViewExif.SelectedItems[0].Text;
		// Double-clicking appends the field name and a space to the photo text. Its TextChanged
		// handler stores the new text in the current block.
		this.textBoxPhotoTxt.Text += ex + " ";
	}


}
}
