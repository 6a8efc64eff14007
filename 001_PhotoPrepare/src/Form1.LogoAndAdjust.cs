/*
 * Handles part of the main photo-preparation form. A nested options class saves its public fields
 * as XML next to the executable and reads them back. Most handlers change a field of the shared
 * pictureData.imageData model, then call pictureData.Invalidate to repaint. Handlers that change
 * image processing call ApplyPreviewSettings first, so the repaint uses a reprocessed preview.
 * Each trackbar writes its text box, the text box's TextChanged handler parses and applies the
 * value and syncs the trackbar back, and the step buttons write only the text. The format wizard,
 * the startup trial check and the toolbar buttons are also routed here.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;

using Stimulsoft.Controls;
using Misc.Windows.Forms;
using Shareware;
using Misc;
using Shared;
using PhotoPrepare;

namespace PhotoPrepare
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds settings that XmlSerializer stores field by field, so every public field here
		/// becomes an XML element, and the implicit parameterless constructor is what lets the
		/// serializer build an instance.
		/// </summary>
		public class PhotoPrepareOptions
		{
			/// <summary>
			/// Default JPEG quality, also used as the initial value of jpegCompression below.
			/// </summary>
			public const int jpegCompressionDef = 90;

			// A first run, with no settings file yet, starts from these.
			public bool bDestFolderAsSource = true;
			public bool bAutoPlaceInSubfolders;
			public bool bFixFrame = true;
			public string sDestFolder = "";
			public SizeF fSelFormat = new SizeF(15.2f, 10.2f);
			public GraphicsUnit nSelFormatUnits = GraphicsUnit.Millimeter;
			public float fDPI = 300;
			public bool bOnlyCrop;
			public bool bNoResize;
			public int jpegCompression = jpegCompressionDef;

			/// <summary>
			/// The settings file lives in the folder of the executing assembly, joined with a
			/// backslash, so the path is Windows-style.
			/// </summary>
			private string GetXMLFilePath()
			{
				string appPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
				string dir = Path.GetDirectoryName(appPath);
				string filePath = dir + "\\PPOptions.xml";
				return filePath;
			}

			// Load сохраненных значений из xml файла
			public void LoadOptions()
			{
				// Deserialization builds a separate instance whose field initializers run first,
				// so an element missing from the XML keeps its default. The fields are then copied
				// one by one, and a new field must be added to the copy list or it will never
				// load. Any failure, such as no file on first run or malformed XML, is swallowed
				// and leaves the current values unchanged.
				try
				{
					string filePath = GetXMLFilePath();

					PhotoPrepareOptions optionsDes;
					using (System.IO.TextReader textReader = new StreamReader(filePath))
					{
						System.Xml.Serialization.XmlSerializer serializer = new
							System.Xml.Serialization.XmlSerializer(typeof(Form1.PhotoPrepareOptions));
						optionsDes = (PhotoPrepareOptions)serializer.Deserialize(textReader);
					}

					this.bDestFolderAsSource = optionsDes.bDestFolderAsSource;
					this.bAutoPlaceInSubfolders = optionsDes.bAutoPlaceInSubfolders;
					this.sDestFolder = optionsDes.sDestFolder;
					this.fSelFormat = optionsDes.fSelFormat;
					this.nSelFormatUnits = optionsDes.nSelFormatUnits;
					this.fDPI = optionsDes.fDPI;
					this.bFixFrame = optionsDes.bFixFrame;
					this.jpegCompression = optionsDes.jpegCompression;
					this.bOnlyCrop = optionsDes.bOnlyCrop;
					this.bNoResize = optionsDes.bNoResize;
				}
				catch
				{
				}
			}

			// Save текущих настроек в xml-файл
			public void SaveOptions()
			{
				// StreamWriter overwrites any existing file with all public fields of this
				// instance. Errors are swallowed, so a failed save gives no notice to the user.
				try
				{
					string filePath = GetXMLFilePath();

					System.IO.TextWriter textWriter = new StreamWriter(filePath);
					System.Xml.Serialization.XmlSerializer serializer = new
						System.Xml.Serialization.XmlSerializer(typeof(Form1.PhotoPrepareOptions));
					serializer.Serialize(textWriter, this);
					textWriter.Close();
				}
				catch
				{
				}
			}
		}

		#region Загрузка и сохранение картинки
		// логотип
		private void stiButtonOpenLogo_Click(object sender, System.EventArgs e)
		{
			// Cancelling the dialog or selecting nothing leaves the current logo untouched.
			if (openLogoFile.ShowDialog(this) != DialogResult.OK) return;
			if (openLogoFile.FileNames.Length == 0) return;

			string fileName = openLogoFile.FileNames[0];
			// The model receives the logo by file name, while the preview below loads its own
			// Image from the same file.
			pictureData.imageData.PrepareLogo(fileName);

			// The old preview image is disposed before it is replaced, to release its bitmap.
			if (pictureBoxLogo.Image != null) pictureBoxLogo.Image.Dispose();
			Image imp = Image.FromFile(fileName);

			// масстабирование в размер image-панели
			if ((float)panelPct.ClientRectangle.Width/(float)panelPct.ClientRectangle.Height <
				(float)imp.Width / (float)imp.Height)
			{
				pictureBoxLogo.Width = panelPct.ClientRectangle.Width;
				pictureBoxLogo.Height = pictureBoxLogo.Width * imp.Height / imp.Width;
			}
			else
			{
				pictureBoxLogo.Height = panelPct.ClientRectangle.Height;
				pictureBoxLogo.Width = pictureBoxLogo.Height * imp.Width / imp.Height;
			}

			// центрирование превьюшкиы в панельке
			pictureBoxLogo.Left = panelPct.ClientRectangle.Width/2 - pictureBoxLogo.Width/2;
			pictureBoxLogo.Top = panelPct.ClientRectangle.Height/2 - pictureBoxLogo.Height/2;

			pictureBoxLogo.Image = imp;
			OutLogoInfo();
			pictureData.Invalidate();
		}

		private void pictureBoxLogo_Click(object sender, System.EventArgs e)
		{
		}

		// определение оттенка прозрачности по клику на превью логотипа
		private void pictureBoxLogo_MouseDown(object sender, MouseEventArgs e)
		{
			// The image is redrawn at the picture box size, so the mouse coordinates index the
			// pixel as it is shown rather than the source pixel. The picked colour goes to both
			// the colour box and the logo's transparency colour.
			if (pictureBoxLogo.Image == null) return;
			using (Bitmap bmp = new Bitmap(pictureBoxLogo.Image, pictureBoxLogo.Width, pictureBoxLogo.Height))
			{
				Color cl = bmp.GetPixel(e.X, e.Y);
				stiColorLogo.SelectedColor = cl;
				pictureData.imageData.logo.transpColor = cl;
				pictureData.Invalidate();
			}
		}

		// скрыть логотип
		private void stiButtonHideLogo_Click(object sender, System.EventArgs e)
		{
			// Clears the model's logo, the file name label and the preview, then refreshes the
			// logo controls.
			pictureData.imageData.ClearLogo();
			stiLogoFName.Text = "";
			if (pictureBoxLogo.Image != null)
				pictureBoxLogo.Image.Dispose();
			pictureBoxLogo.Image = null;
			OutLogoInfo();
			pictureData.Invalidate();
		}

		// изменение вертикальной и горизонтальной позиции лого
		private void stiRadioLogoPosTL_Click(object sender, System.EventArgs e)
		{
			// Each of the six position handlers sets one alignment and repaints.
			pictureData.imageData.logo.logoAlign = ImagePrepareImpl.Logo.LogoAlign.TopLeft;
			pictureData.Invalidate();
		}

		private void stiRadioLogoPosTC_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.logo.logoAlign = ImagePrepareImpl.Logo.LogoAlign.TopCenter;
			pictureData.Invalidate();
		}

		private void stiRadioLogoPosTR_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.logo.logoAlign = ImagePrepareImpl.Logo.LogoAlign.TopRight;
			pictureData.Invalidate();
		}

		private void stiRadioLogoPosBL_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.logo.logoAlign = ImagePrepareImpl.Logo.LogoAlign.BottomLeft;
			pictureData.Invalidate();
		}

		private void stiRadioLogoPosBC_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.logo.logoAlign = ImagePrepareImpl.Logo.LogoAlign.BottomCenter;
			pictureData.Invalidate();
		}

		private void stiRadioLogoPosBR_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.logo.logoAlign = ImagePrepareImpl.Logo.LogoAlign.BottomRight;
			pictureData.Invalidate();
		}

		// Смещение логотипа
		private void stiTextBoxLogoMgX_TextChanged(object sender, System.EventArgs e)
		{
			// Whole pixels are enforced in pixel units by rounding. Unparsable text is ignored
			// through the catch, keeping the previous margin. A negative typed value is passed on,
			// because only the step buttons reject values below zero.
			try
			{
				float fVal = (float)Convert.ToDouble(stiTextBoxLogoMgX.Text.Trim());
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					fVal = (float)Math.Round(fVal);
				}

				pictureData.SetLogoMarginX(fVal);
			}
			catch
			{
			}
		}

		// смещение логотипа
		private void stiToolButtonLogoMgXIncr_Click(object sender, System.EventArgs e)
		{
			// Steps by 5 in pixel units and by 0.1 otherwise. Only the text is written, and
			// TextChanged does the applying. For example, 0.05 - 0.1 would give -0.05, which is
			// discarded, so the value stays unchanged.
			try
			{
				float incr = pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel ? 5.0f : 0.1f;
				float val = (float)Convert.ToDouble(stiTextBoxLogoMgX.Text.Trim()) + incr;

				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					val = (float)Math.Round(val);
				}

				if (val >= 0.0f)
					stiTextBoxLogoMgX.Text = val.ToString();
			}
			catch
			{
			}
		}

		/// <summary>
		/// In pixel units, "3" minus 5 gives -2, which is rejected rather than clamped, so the
		/// field stays at 3.
		/// </summary>
		private void stiToolButtonLogoMgXDecr_Click(object sender, System.EventArgs e)
		{
			try
			{
				float incr = pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel ? 5.0f : 0.1f;
				float val = (float)Convert.ToDouble(stiTextBoxLogoMgX.Text.Trim()) - incr;
	
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					val = (float)Math.Round(val);
				}

				if (val >= 0.0f)
					stiTextBoxLogoMgX.Text = val.ToString();
			}
			catch
			{
			}
		}

		// смещение лого в по у
		private void stiTextBoxLogoMgY_TextChanged(object sender, System.EventArgs e)
		{
			// Mirrors the X margin handler but feeds SetLogoMarginY.
			try
			{
				float fVal = (float)Convert.ToDouble(stiTextBoxLogoMgY.Text.Trim());
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					fVal = (float)Math.Round(fVal);
				}

				pictureData.SetLogoMarginY(fVal);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Same stepping and non-negative rule as the X buttons, applied to the Y text box.
		/// </summary>
		private void stiToolButtonLogoMgYIncr_Click(object sender, System.EventArgs e)
		{
			try
			{
				float incr = pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel ? 5.0f : 0.1f;
				float val = (float)Convert.ToDouble(stiTextBoxLogoMgY.Text.Trim()) + incr;

				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					val = (float)Math.Round(val);
				}

				if (val >= 0.0f)
					stiTextBoxLogoMgY.Text = val.ToString();
			}
			catch
			{
			}
		}

		private void stiToolButtonLogoMgYDecr_Click(object sender, System.EventArgs e)
		{
			try
			{
				float incr = pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel ? 5.0f : 0.1f;
				float val = (float)Convert.ToDouble(stiTextBoxLogoMgY.Text.Trim()) - incr;
				
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					val = (float)Math.Round(val);
				}
				
				if (val >= 0.0f)
					stiTextBoxLogoMgY.Text = val.ToString();
			}
			catch
			{
			}
		}

		/// <summary>
		/// The trackbar value is stored as the logo transparency with no conversion.
		/// </summary>
		private void trackBarLogoTransparency_Scroll(object sender, System.EventArgs e)
		{
			pictureData.imageData.logo.logoTransparency = trackBarLogoTransparency.Value;
			pictureData.Invalidate();
		}

		/// <summary>
		/// Only a positive size is accepted, and zero or negative input keeps the previous size.
		/// The value sets logoOrigSizeX only.
		/// </summary>
		private void stiTextLogoOutSize_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				float fVal = (float)Convert.ToDouble(stiTextLogoOutSize.Text.Trim());
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					fVal = (float)Math.Round(fVal);
				}

				if (fVal > 0)
				{
					pictureData.imageData.logo.logoOrigSizeX = fVal;
					pictureData.Invalidate();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Steps by 5 px or 0.1 and requires the result to be strictly positive. Its TextChanged
		/// handler then applies it.
		/// </summary>
		private void stiToolLogoOutSizeIncr_Click(object sender, System.EventArgs e)
		{
			try
			{
				float incr = pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel ? 5.0f : 0.1f;
				float val = (float)Convert.ToDouble(stiTextLogoOutSize.Text.Trim()) + incr;
				
				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					val = (float)Math.Round(val);
				}

				if (val > 0)
					stiTextLogoOutSize.Text = val.ToString();
			}
			catch
			{
			}
		}

		/// <summary>
		/// "0.1" minus 0.1 gives 0, which fails the strict check, so the size cannot be stepped
		/// down to zero.
		/// </summary>
		private void stiToolLogoOutSizeDecr_Click(object sender, System.EventArgs e)
		{
			try
			{
				float incr = pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel ? 5.0f : 0.1f;
				float val = (float)Convert.ToDouble(stiTextLogoOutSize.Text.Trim()) - incr;

				if (pictureData.imageData.imgData.imgGUnit == GraphicsUnit.Pixel)
				{
					val = (float)Math.Round(val);
				}

				if (val > 0)
					stiTextLogoOutSize.Text = val.ToString();
			}
			catch
			{
			}
		}

		// фильтры
		private void stiCheckBoxAdjustFlipH_Click(object sender, System.EventArgs e)
		{
			// ApplyPreviewSettings must run before Invalidate, or the repaint would show the
			// preview without the flip.
			pictureData.imageData.imgProcessing.bFlipX = stiCheckBoxAdjustFlipH.Checked;
			pictureData.ApplyPreviewSettings();
			pictureData.Invalidate();
		}

		private void stiCheckBoxAdjustFlipV_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.imgProcessing.bFlipY = stiCheckBoxAdjustFlipV.Checked;
			pictureData.ApplyPreviewSettings();
			pictureData.Invalidate();
		}

		/// <summary>
		/// The trackbar works in tenths of a degree, so a value of 25 writes "2.5". The text
		/// handler then applies the angle.
		/// </summary>
		private void trackBarRotation_Scroll(object sender, System.EventArgs e)
		{
			float angle = (float)trackBarRotation.Value / 10.0f;
			stiTextBoxRotation.Text = angle.ToString();
		}

		private void stiTextBoxRotation_TextChanged(object sender, System.EventArgs e)
		{
			// In no-resize mode the rotation is forced to zero in both controls and any typed
			// angle is dropped.
			if (pictureData.imageData.imgData.bNoResize)
			{
				stiTextBoxRotation.Text = "0";
				trackBarRotation.Value = 0;
				return ;
			}

			try
			{
				// Applies the angle before syncing the trackbar. "2.57" sets 2.57 degrees and a
				// trackbar value of 25, because the cast truncates. An angle outside the trackbar
				// range throws when it is assigned and is caught, but it has already been applied.
				float val = (float)Convert.ToDouble(stiTextBoxRotation.Text.Trim());
				pictureData.imageData.imgProcessing.fRotateAngle = val;
				pictureData.ApplyPreviewSettings();
				pictureData.Invalidate();
				trackBarRotation.Value = (int)(val * 10.0f);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Parsed without trimming and stored as nGammaLevel. As with rotation, a value outside the
		/// trackbar range is applied before the throw that the catch swallows.
		/// </summary>
		private void stiTextBoxBrightness_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = Convert.ToInt32(stiTextBoxBrightness.Text);
				pictureData.imageData.imgProcessing.nGammaLevel = val;
				pictureData.ApplyPreviewSettings();
				pictureData.Invalidate();
				trackBarBrightness.Value = val;
			}
			catch
			{
			}
		}

		private void trackBarBrightness_Scroll(object sender, System.EventArgs e)
		{
			stiTextBoxBrightness.Text = trackBarBrightness.Value.ToString();
		}

		/// <summary>
		/// Same pattern as brightness, writing nContrast.
		/// </summary>
		private void stiTextBoxContrast_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				int val = Convert.ToInt32(stiTextBoxContrast.Text);
				pictureData.imageData.imgProcessing.nContrast = val;
				pictureData.ApplyPreviewSettings();
				pictureData.Invalidate();
				trackBarContrast.Value = val;
			}
			catch
			{
			}
		}

		private void trackBarContrast_Scroll(object sender, System.EventArgs e)
		{
			stiTextBoxContrast.Text = trackBarContrast.Value.ToString();
		}

		/// <summary>
		/// The grayscale flag follows the check box and the preview is reprocessed before repaint.
		/// </summary>
		private void stiCheckBoxGrayscale_Click(object sender, System.EventArgs e)
		{
			pictureData.imageData.imgProcessing.bConvertToGrayScale = stiCheckBoxGrayscale.Checked;
			pictureData.ApplyPreviewSettings();
			pictureData.Invalidate();
		}

		private void stiButtonAdjustReset_Click(object sender, System.EventArgs e)
		{
			// Resets the processing values, then OutAdjustInfo rewrites the adjustment controls to
			// match before the preview is rebuilt.
			pictureData.imageData.imgProcessing.ResetValues();
			OutAdjustInfo();
			pictureData.ApplyPreviewSettings();
			pictureData.Invalidate();
		}

		private void stiButtonSelFormat_Click(object sender, System.EventArgs e)
		{
			selFormatShowDlg();
		}
		#endregion

		#region Тексты на фотографии
		/// <summary>
		/// Needs a loaded image. Seeds the wizard with the current frame size, DPI, mode and unit,
		/// with Millimeter shown as the cm sizing mode. Cancelling changes nothing. On OK it
		/// applies DPI, unit and frame size, then picks one of three modes.
		/// </summary>
		private void selFormatShowDlg()
		{
			if (pictureData.IsLoaded() == false)
			{
				MsgBox.ShowMessageBox(this, "Image is not loaded.", "Warning");
				return ;
			}

			SelFormatWizard dlg = new SelFormatWizard();
			dlg.m_fFormatSize = pictureData.imageData.imgData.frameOrigSize;
			dlg.m_fDPI = pictureData.imageData.imgData.imgDPI;
			// NoResize is checked after OnlyCrop, so it wins if both flags are set.
			if (pictureData.imageData.imgData.bOnlyCrop)
				dlg.m_nCurMode = SelFormatWizard.ProcessMode.ModeCrop;
			if (pictureData.imageData.imgData.bNoResize)
				dlg.m_nCurMode = SelFormatWizard.ProcessMode.ModeNoResize;

			switch (pictureData.imageData.imgData.imgGUnit)
			{
				case GraphicsUnit.Millimeter: // cm
					dlg.m_nCurSize = PhotoFormats.SizingMode.SizeCm;
					break;
				case GraphicsUnit.Inch : // inches
					dlg.m_nCurSize = PhotoFormats.SizingMode.SizeInch;
					break;
				case GraphicsUnit.Pixel: // pixels
					dlg.m_nCurSize = PhotoFormats.SizingMode.SizePx;
					break;
			}

			dlg.UpdateFormat();
			if (dlg.ShowDialog(this) != DialogResult.OK) return;

			pictureData.imageData.imgData.imgDPI = dlg.m_fDPI;

			// The unit is captured before the wizard's choice is applied, so a change, including
			// the forced Pixel of no-resize mode, can be detected below.
			GraphicsUnit grUnit = pictureData.imageData.imgData.imgGUnit;

			switch (dlg.m_nCurSize)
			{
				case PhotoFormats.SizingMode.SizeCm: // cm
					pictureData.imageData.imgData.imgGUnit = GraphicsUnit.Millimeter;
					break;
				case PhotoFormats.SizingMode.SizeInch : // inches
					pictureData.imageData.imgData.imgGUnit = GraphicsUnit.Inch;
					break;
				case PhotoFormats.SizingMode.SizePx: // pixels
					pictureData.imageData.imgData.imgGUnit = GraphicsUnit.Pixel;
					break;
			}

			pictureData.imageData.imgData.frameOrigSize = dlg.m_fFormatSize;
			// The real frame size comes from the newly set size, unit and DPI, and is used only to
			// check whether crop mode is possible.
			Size frameSizeReal = pictureData.imageData.imgData.GetFrameRealSize();

			// расчет границ фрейма
			if (dlg.m_nCurMode == SelFormatWizard.ProcessMode.ModeCrop)
			{
				// Crop needs the frame to fit inside the image on both axes. A 1800x1200 frame on
				// a 1600x1200 image fails on width, so the mode falls back to normal with a
				// warning.
				if (frameSizeReal.Width > pictureData.imageData.imgData.imgRect.Width ||
					frameSizeReal.Height > pictureData.imageData.imgData.imgRect.Height)
				{
					dlg.m_nCurMode = SelFormatWizard.ProcessMode.ModeNormal;
					MsgBox.ShowMessageBox(this, "Frame size is larger than the image, crop mode is not available.", "Warning");
					OutSizingInfo();
				}
			}

			if (dlg.m_nCurMode == SelFormatWizard.ProcessMode.ModeCrop)
			{
				pictureData.imageData.imgData.bOnlyCrop = true;
				pictureData.imageData.imgData.bNoResize = false;
				pictureData.imageData.imgData.frameOrigSize = dlg.m_fFormatSize;
				pictureData.PrepareFrame();
			}
			else if (dlg.m_nCurMode == SelFormatWizard.ProcessMode.ModeNoResize)
			{
				pictureData.imageData.imgData.bOnlyCrop = false;
				pictureData.imageData.imgData.bNoResize = true;

				// No-resize makes the frame equal to the image's pixel size, forces pixel units
				// and clears rotation. This branch reprocesses the preview instead of calling
				// PrepareFrame.
				pictureData.imageData.imgData.frameOrigSize.Width = (float)pictureData.imageData.imgData.imgRect.Width;
				pictureData.imageData.imgData.frameOrigSize.Height = (float)pictureData.imageData.imgData.imgRect.Height;
				pictureData.imageData.imgData.imgGUnit = GraphicsUnit.Pixel;
				pictureData.imageData.imgProcessing.fRotateAngle = 0.0f;
				pictureData.ApplyPreviewSettings();
				OutAdjustInfo();
			}
			else
			{
				pictureData.imageData.imgData.bOnlyCrop = false;
				pictureData.imageData.imgData.bNoResize = false;
				pictureData.imageData.imgData.frameOrigSize = dlg.m_fFormatSize;
				pictureData.PrepareFrame();
			}

			// After a unit change, the logo and text sizes are reset to defaults and their
			// controls refreshed, since their numbers are held in the old unit.
			if (grUnit != pictureData.imageData.imgData.imgGUnit)
			{
				SetDefaultSizes();
				OutLogoInfo();
				OutTextInfo();
			}

			// enable/disable VB for rotation
			stiToolButtonRotate.Enabled = !pictureData.imageData.imgData.bNoResize;

			textBoxImgSize.Text = pictureData.imageData.GetOutFormat();

			OutSizingInfo();
			pictureData.Invalidate();
		}

		// логотип
		private void stiColorLogo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Sets the logo transparency colour from the colour box, the same field that a click
			// on the preview sets.
			pictureData.imageData.logo.transpColor = stiColorLogo.SelectedColor;
			pictureData.Invalidate();
		}

		private void stiGroupBoxText_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion

		/// <summary>
		/// The form is shown and activated before the trial dialogs open. The first file in the
		/// list is selected if the list has any.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Visible = true;
			base.Activate();

			// выбор файла в списке после загрузки приложения
			if (listViewFiles.Items.Count > 0)
			{
				listViewFiles.Items[0].Selected = true;
			}

			// Trial mode
			if (App.IsRegistered() == false)
			{
				int nLeft = App.GetTrialDays();
				if (nLeft > 0)
				{
					TrialActive dlg = new TrialActive(nLeft);
					dlg.ShowDialog();
				}
				else
				{
					TrialExpired dlg = new TrialExpired();
					if (dlg.ShowDialog() != DialogResult.OK)
					{
						this.Close();
					}
				}
			}
		}

		/// <summary>
		/// Edits the form's jpegCompressionLevel, which changes only when the dialog returns OK.
		/// </summary>
		private void stiToolButtonOptions_Click(object sender, System.EventArgs e)
		{
			Options dlg = new Options();
			dlg.SetJpegCompressionVal(jpegCompressionLevel);

			DialogResult dlgResult = dlg.ShowDialog(this);

			if (dlgResult == DialogResult.OK)
			{
				jpegCompressionLevel = dlg.GetJpegCompressionVal();
			}
		}

		private void stiToolButtonAbout_Click(object sender, System.EventArgs e)
		{
			About dlg = new About();
			dlg.ShowDialog(this);
		}

		private void stiToolButtonOpen_Click(object sender, System.EventArgs e)
		{
			addImageToList();
		}

		private void stiToolButtonOpenFolder_Click(object sender, System.EventArgs e)
		{
			addImagesToList();
		}

		private void stiToolButtonSelFormat_Click(object sender, System.EventArgs e)
		{
			selFormatShowDlg();
		}

		private void stiToolButtonGenerate_Click(object sender, System.EventArgs e)
		{
			processSelectedFile();
		}

		/// <summary>
		/// The six text buttons pass horizontal and then vertical alignment, with Near meaning top
		/// or left and Far meaning bottom or right.
		/// </summary>
		private void stiToolButtonTextLT_Click(object sender, System.EventArgs e)
		{
			SetTextAlignment(StringAlignment.Near, StringAlignment.Near);
		}

		private void stiToolButtonTextTC_Click(object sender, System.EventArgs e)
		{
			SetTextAlignment(StringAlignment.Center, StringAlignment.Near);
		}

		private void stiToolButtonTextTR_Click(object sender, System.EventArgs e)
		{
			SetTextAlignment(StringAlignment.Far, StringAlignment.Near);
		}

		private void stiToolButtonTextBL_Click(object sender, System.EventArgs e)
		{
			SetTextAlignment(StringAlignment.Near, StringAlignment.Far);
		}

		private void stiToolButtonTextBC_Click(object sender, System.EventArgs e)
		{
			SetTextAlignment(StringAlignment.Center, StringAlignment.Far);
		}

		private void stiToolButtonTextBR_Click(object sender, System.EventArgs e)
		{
			SetTextAlignment(StringAlignment.Far, StringAlignment.Far);
		}

		/// <summary>
		/// Swaps width and height, so a 15.2x10.2 frame becomes 10.2x15.2, then rebuilds the frame
		/// and the size label.
		/// </summary>
		private void stiToolButtonRotate_Click(object sender, System.EventArgs e)
		{
			// The output frame turns between landscape and portrait.
			SizeF fSize = pictureData.imageData.imgData.frameOrigSize;
			pictureData.imageData.imgData.frameOrigSize = new SizeF(fSize.Height, fSize.Width);
			pictureData.PrepareFrame();
			textBoxImgSize.Text = pictureData.imageData.GetOutFormat();
			pictureData.Invalidate();
		}

		/// <summary>
		/// Frame centring and edge snapping are delegated to pictureData.
		/// </summary>
		private void stiButtonFrAlignHor_Click(object sender, System.EventArgs e)
		{
			pictureData.CenterFrameHor();
		}

		private void stiButtonFrAlignVer_Click(object sender, System.EventArgs e)
		{
			pictureData.CenterFrameVer();
		}

		private void stiButtonFrLeft_Click(object sender, System.EventArgs e)
		{
			pictureData.FrameToLeft();
		}

		private void stiButtonFrTop_Click(object sender, System.EventArgs e)
		{
			pictureData.FrameToTop();
		}

		private void stiButtonFrRight_Click(object sender, System.EventArgs e)
		{
			pictureData.FrameToRight();
		}

		private void stiButtonFrBottom_Click(object sender, System.EventArgs e)
		{
			pictureData.FrameToBottom();
		}

		/// <summary>
		/// Sets the background colour used by the image data and repaints.
		/// </summary>
		private void stiColorBoxImgBack_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			pictureData.imageData.imgData.cBackColor = stiColorBoxImgBack.SelectedColor;
			pictureData.Invalidate();
		}

		/// <summary>
		/// The field order matches the Win32 CHARRANGE, FORMATRANGE and RECT layouts. Structs are
		/// laid out sequentially by default, so reordering fields would break any native call that
		/// receives them.
		/// </summary>
		private struct STRUCT_CHARRANGE
		{
			public int cpMin;
			public int cpMax;
		}

		private struct STRUCT_FORMATRANGE
		{
			public IntPtr hdc;
			public IntPtr hdcTarget;
			public STRUCT_RECT rc;
			public STRUCT_RECT rcPage;
			public STRUCT_CHARRANGE chrg;
		}

		private struct STRUCT_RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
	}
}
