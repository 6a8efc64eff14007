using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Misc;
using PhotoPrepare;
using Xunit;

namespace Tests
{
	/// <summary>
	/// PhotoPrepare behind its trial check: the window is made as Main makes it and driven
	/// through its handlers and its preview, PictureOut. The test image is 400x300, red on the
	/// left half and blue on the right, taken with "Cam One" at ISO 200.
	/// </summary>
	public class PrepareTests : IDisposable
	{
		private readonly string m_sDir = TestUtil.NewTempDir();
		private readonly string m_sImg;
		private readonly string m_sOptions = Path.Combine(TestUtil.BinDir, "PPOptions.xml");

		public PrepareTests()
		{
			File.Delete(m_sOptions);
			m_sImg = Path.Combine(m_sDir, "a.jpg");
			WriteImage(m_sImg, 400, 300);
		}

		public void Dispose()
		{
			File.Delete(m_sOptions);
			Directory.Delete(m_sDir, true);
		}

		private static void WriteImage(string sPath, int nWidth, int nHeight)
		{
			TestUtil.WriteJpeg(sPath, nWidth, nHeight, new ExifData { Model = "Cam One", Iso = 200, ExposureNum = 1, ExposureDen = 100 },
				g => { g.Clear(Color.Blue); g.FillRectangle(Brushes.Red, 0, 0, nWidth / 2, nHeight); });
		}

		/// <summary>
		/// The window as Main makes it, with its handles, not shown: showing it runs the trial
		/// check.
		/// </summary>
		private static Form1 Make(string sImage)
		{
			Form1 f = new Form1(sImage);
			TestUtil.CreateHandles(f);
			ListView files = TestUtil.Field<ListView>(f, "listViewFiles");
			if (files.Items.Count > 0)
				files.Items[0].Selected = true;
			return f;
		}

		private static PictureOut Picture(Form1 f)
		{
			return TestUtil.Field<PictureOut>(f, "pictureData");
		}

		private static Bitmap Load(string sPath)
		{
			using (FileStream fs = File.OpenRead(sPath))
			using (Image img = Image.FromStream(fs))
				return new Bitmap(img);
		}

		private static void AssertColor(Color expected, Color actual)
		{
			Assert.True(Math.Abs(expected.R - actual.R) < 40 && Math.Abs(expected.G - actual.G) < 40 && Math.Abs(expected.B - actual.B) < 40,
				"expected " + expected + ", got " + actual);
		}

		/// <summary>
		/// A 6x4 inch frame at 100 DPI: 600x400 pixels.
		/// </summary>
		private static void SetInchFrame(PictureOut p)
		{
			p.imageData.imgData.imgGUnit = GraphicsUnit.Inch;
			p.imageData.imgData.imgDPI = 100;
			p.imageData.imgData.frameOrigSize = new SizeF(6, 4);
			p.PrepareFrame();
		}

		// The trial check stays: the stand-in refuses, so the window closes on "Exit program".
		[Fact]
		public void TheWindowOpensOnTrialExpiredAndCloses()
		{
			using (Form1 f = new Form1(""))
			{
				List<string> shown = TestUtil.AnswerDialogs(() => { f.Show(); TestUtil.Pump(300); }, "Exit program");
				Assert.Single(shown);
				Assert.StartsWith("Trial Expired: ", shown[0]);
				Assert.False(f.Visible);
			}
		}

		// R1, R3, R11: the image argument, its preview and macros; the options kept between runs.
		[Fact]
		public void AnImageArgumentIsListedAndShownAndTheOptionsAreKept()
		{
			using (Form1 f = Make(m_sImg))
			{
				ListView files = TestUtil.Field<ListView>(f, "listViewFiles");
				Assert.Equal(m_sImg, files.Items[0].Text);
				Assert.Equal("400x300", files.Items[0].SubItems[1].Text);
				// A first run has the designer's format.
				Assert.Equal("15.2x10.2 cm", TestUtil.Field<TextBox>(f, "textBoxImgSize").Text);

				PictureOut p = Picture(f);
				Assert.True(p.IsLoaded());
				Assert.Equal(new Rectangle(0, 0, 400, 300), p.imageData.imgData.imgRect);
				// The frame is the largest of the format's proportions, centred.
				Assert.Equal(new Rectangle(0, 16, 400, 268), p.imageData.imgData.frameRect);

				ListView exif = TestUtil.Field<ListView>(f, "listViewExif");
				Dictionary<string, string> macros = new Dictionary<string, string>();
				foreach (ListViewItem item in exif.Items)
					macros[item.Text] = item.SubItems[1].Text;
				Assert.Equal("Cam One", macros["%Camera%"]);
				Assert.Equal("200", macros["%ISO%"]);
				exif.Items[0].Selected = true;
				TestUtil.Call(f, "listViewExif_DoubleClick", null, EventArgs.Empty);
				Assert.EndsWith(exif.Items[0].Text + " ", TestUtil.Field<TextBox>(f, "textBoxPhotoTxt").Text);

				// R11: the compression level from the Options dialog.
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonOptions_Click", null, EventArgs.Empty), "Save", delegate(Form top)
				{
					TestUtil.Field<TrackBar>(top, "trackBarJpegLevel").Value = 60;
					return false;
				});
				Assert.Equal(60, TestUtil.Field<int>(f, "jpegCompressionLevel"));

				TestUtil.Call(f, "stiToolButtonRotate_Click", null, EventArgs.Empty);
				TestUtil.Field<CheckBox>(f, "checkBoxDestAsSource").Checked = false;
				TestUtil.Call(f, "Form1_Closing", null, new System.ComponentModel.CancelEventArgs());
			}
			using (Form1 f = Make(""))
			{
				Assert.Equal("10.2x15.2 cm", TestUtil.Field<TextBox>(f, "textBoxImgSize").Text);
				Assert.Equal(60, TestUtil.Field<int>(f, "jpegCompressionLevel"));
				Assert.False(TestUtil.Field<CheckBox>(f, "checkBoxDestAsSource").Checked);
			}
		}

		// R2
		[Fact]
		public void ImagesAreAddedFromFilesAndFoldersAndRemoved()
		{
			WriteImage(Path.Combine(m_sDir, "IMG_0001.JPG"), 200, 100);
			string sBmp = Path.Combine(m_sDir, "c.bmp");
			using (Bitmap bmp = new Bitmap(320, 200))
				bmp.Save(sBmp, System.Drawing.Imaging.ImageFormat.Bmp);
			using (Form1 f = Make(""))
			{
				ListView files = TestUtil.Field<ListView>(f, "listViewFiles");
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonOpen_Click", null, EventArgs.Empty), "Open",
					delegate(Form top) { TestUtil.ChooseFile(top, sBmp); return true; });
				Assert.Equal(1, files.Items.Count);
				Assert.Equal("320x200", files.Items[0].SubItems[1].Text);

				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonOpenFolder_Click", null, EventArgs.Empty), "OK",
					delegate(Form top) { TestUtil.SelectFolder(top, m_sDir); return false; });
				List<string> rows = new List<string>();
				foreach (ListViewItem item in files.Items)
					rows.Add(Path.GetFileName(item.Text) + "=" + item.SubItems[1].Text);
				rows.Sort();
				Assert.Equal(new[] { "a.jpg=400x300", "c.bmp=320x200", "IMG_0001.JPG=200x100" }, rows);
				Assert.True(Picture(f).IsLoaded());

				files.Items[0].Selected = true;
				TestUtil.Call(f, "stiToolButtonRemImg_Click", null, EventArgs.Empty);
				Assert.Equal(2, files.Items.Count);
			}
		}

		// R4
		[Fact]
		public void TheWizardSetsTheFormatAndWarns()
		{
			using (Form1 f = Make(""))
			{
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "selFormatShowDlg"));
				Assert.Equal(new[] { "Warning: Image is not loaded." }, shown);
			}
			using (Form1 f = Make(m_sImg))
			{
				PictureOut p = Picture(f);
				// A predefined format from the tree.
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "selFormatShowDlg"), "Select", delegate(Form top)
				{
					TreeView tree = TestUtil.Field<TreeView>(top, "treeViewItems");
					foreach (TreeNode group in tree.Nodes)
						foreach (TreeNode node in group.Nodes)
							if (node.Text == "800x600 px")
								tree.SelectedNode = node;
					return false;
				});
				Assert.Equal("800x600 px", TestUtil.Field<TextBox>(f, "textBoxImgSize").Text);
				Assert.Equal(new Size(800, 600), p.imageData.imgData.GetFrameRealSize());
				Assert.Equal(new Rectangle(0, 0, 400, 300), p.imageData.imgData.frameRect);

				// A zero size is refused; a crop larger than the image falls back to normal mode.
				int nTry = 0;
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "selFormatShowDlg"), "Select", delegate(Form top)
				{
					if (top.GetType() != typeof(SelFormatWizard))
						return false;
					TestUtil.Field<TextBox>(top, "stiTextBoxSizeW").Text = nTry++ == 0 ? "0" : "1000";
					TestUtil.Field<RadioButton>(top, "stiRadioButtonModeCrop").PerformClick();
					return false;
				});
				Assert.Equal(3, shown.Count);
				Assert.StartsWith("Output format selection wizard: ", shown[0]);
				Assert.Equal(new[] { "Warning: Image size cannot be zero.",
					"Warning: Frame size is larger than the image, crop mode is not available." }, shown.GetRange(1, 2));
				Assert.False(p.imageData.imgData.bOnlyCrop);
				Assert.Equal("1000x600 px", TestUtil.Field<TextBox>(f, "textBoxImgSize").Text);
			}
		}

		// R5
		[Fact]
		public void TheFrameIsDraggedCentredPushedTurnedAndKept()
		{
			using (Form1 f = Make(m_sImg))
			{
				PictureOut p = Picture(f);
				Rectangle rcStart = p.imageData.imgData.frameRect;
				Rectangle rcScr = TestUtil.Field<Rectangle>(p, "frameScr");
				Point ptIn = new Point(rcScr.Left + rcScr.Width / 2, rcScr.Top + rcScr.Height / 2);
				TestUtil.Call(p, "PictureOut_MouseDown", null, new MouseEventArgs(MouseButtons.Left, 1, ptIn.X, ptIn.Y, 0));
				TestUtil.Call(p, "PictureOut_MouseMove", null, new MouseEventArgs(MouseButtons.Left, 1, ptIn.X, ptIn.Y - 5, 0));
				TestUtil.Call(p, "PictureOut_MouseUp", null, new MouseEventArgs(MouseButtons.Left, 1, ptIn.X, ptIn.Y - 5, 0));
				// Moved up, and near the top edge it sticks to it.
				Assert.InRange(p.imageData.imgData.frameRect.Top, 0, 2);
				Assert.InRange(p.imageData.imgData.frameRect.Width, rcStart.Width - 3, rcStart.Width + 3);

				p.CenterFrameVer();
				Assert.InRange(p.imageData.imgData.frameRect.Top, rcStart.Top - 1, rcStart.Top + 1);
				p.FrameToBottom();
				Assert.Equal(300, p.imageData.imgData.frameRect.Bottom);

				// Turned to portrait: the frame follows.
				TestUtil.Call(f, "stiToolButtonRotate_Click", null, EventArgs.Empty);
				Assert.Equal("10.2x15.2 cm", TestUtil.Field<TextBox>(f, "textBoxImgSize").Text);
				Rectangle rcPortrait = p.imageData.imgData.frameRect;
				Assert.True(rcPortrait.Height > rcPortrait.Width);
				Assert.Equal(300, rcPortrait.Height);
				p.FrameToLeft();
				Assert.Equal(0, p.imageData.imgData.frameRect.Left);

				// With "Fix frame", an image of the same size keeps the frame.
				TestUtil.Field<CheckBox>(f, "stiCheckBoxFixFrame").Checked = true;
				TestUtil.Call(f, "SelectFile", m_sImg);
				Assert.Equal(0, p.imageData.imgData.frameRect.Left);
				TestUtil.Field<CheckBox>(f, "stiCheckBoxFixFrame").Checked = false;
				TestUtil.Call(f, "SelectFile", m_sImg);
				Assert.Equal((400 - rcPortrait.Width) / 2, p.imageData.imgData.frameRect.Left);
			}
		}

		// R5: on a large image the screen is coarser than the image, yet the buttons put the frame
		// exactly on the edges and in the middle, and writing the file does not move it.
		[Fact]
		public void TheFrameButtonsPutTheFrameExactlyOnALargeImage()
		{
			string sBig = Path.Combine(m_sDir, "big.jpg");
			WriteImage(sBig, 3000, 2000);
			using (Form1 f = Make(sBig))
			{
				PictureOut p = Picture(f);
				Size sz = p.imageData.imgData.frameRect.Size;
				TestUtil.Call(f, "stiButtonFrLeft_Click", null, EventArgs.Empty);
				TestUtil.Call(f, "stiButtonFrTop_Click", null, EventArgs.Empty);
				Assert.Equal(new Rectangle(Point.Empty, sz), p.imageData.imgData.frameRect);
				TestUtil.Call(f, "stiButtonFrRight_Click", null, EventArgs.Empty);
				TestUtil.Call(f, "stiButtonFrBottom_Click", null, EventArgs.Empty);
				Assert.Equal(new Rectangle(new Point(3000 - sz.Width, 2000 - sz.Height), sz), p.imageData.imgData.frameRect);
				TestUtil.Call(f, "stiButtonFrAlignHor_Click", null, EventArgs.Empty);
				TestUtil.Call(f, "stiButtonFrAlignVer_Click", null, EventArgs.Empty);
				Rectangle rcCentre = new Rectangle(new Point((3000 - sz.Width) / 2, (2000 - sz.Height) / 2), sz);
				Assert.Equal(rcCentre, p.imageData.imgData.frameRect);
				Assert.True(p.GenerateImage(sBig, Path.Combine(m_sDir, "out.jpg"), false, 80));
				Assert.Equal(rcCentre, p.imageData.imgData.frameRect);
			}
		}

		// R9, R10: with "same as source file(s)" unticked and no folder chosen, the file is
		// written in the source's place.
		[Fact]
		public void ProcessWithoutAFolderWritesInTheSourcesPlace()
		{
			using (Form1 f = Make(m_sImg))
			{
				TestUtil.Field<CheckBox>(f, "checkBoxDestAsSource").Checked = false;
				TestUtil.Field<TextBox>(f, "stiButtonEditDest").Text = "";
				SetInchFrame(Picture(f));
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcess_Click", null, EventArgs.Empty), "Start", ProcessAnswer);
				Assert.Contains("Complete: 1 file(s) saved.", shown);
			}
			using (Bitmap bmp = Load(m_sImg))
				Assert.Equal(new Size(600, 400), bmp.Size);
		}

		// R6, R7, R8, R9, R10: texts, logo and adjustments reach the file that Process writes.
		[Fact]
		public void ProcessWritesTheFrameWithTextLogoAndAdjustments()
		{
			string sLogo = Path.Combine(m_sDir, "logo.png");
			using (Bitmap logo = new Bitmap(40, 40))
			{
				using (Graphics g = Graphics.FromImage(logo))
					g.Clear(Color.Lime);
				logo.Save(sLogo, System.Drawing.Imaging.ImageFormat.Png);
			}
			using (Form1 f = Make(m_sImg))
			{
				PictureOut p = Picture(f);
				SetInchFrame(p);

				// R6: a text block with a macro, in white, at the bottom right.
				TestUtil.Call(f, "stiToolButtonBlockAdd_Click", null, EventArgs.Empty);
				TestUtil.Field<TextBox>(f, "textBoxPhotoTxt").Text = "%Camera%";
				TestUtil.Field<TextBox>(f, "stiTextSize").Text = "0.5";
				TestUtil.Field<CheckBox>(f, "stiCheckBoxFBold").Checked = true;
				TestUtil.Call(f, "stiCheckBoxFBold_Click", null, EventArgs.Empty);
				TestUtil.Call(f, "stiToolButtonTextBR_Click", null, EventArgs.Empty);
				ImagePrepareImpl.ImageData.TextBlock txt = p.GetTxtData(0);
				Assert.Equal("%Camera%", txt.txtBody);
				Assert.Equal("Cam One", p.imageData.ParseExifString(txt.txtBody));
				Assert.True(txt.txtFont.Bold);
				Assert.Equal(StringAlignment.Far, txt.txtParams.Alignment);

				// R7: a 1 inch logo at the top left.
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonOpenLogo_Click", null, EventArgs.Empty), "Open",
					delegate(Form top) { TestUtil.ChooseFile(top, sLogo); return true; });
				Assert.True(p.imageData.logo.IsLoaded());
				TestUtil.Field<TextBox>(f, "stiTextLogoOutSize").Text = "1";
				TestUtil.Call(f, "stiRadioLogoPosTL_Click", null, EventArgs.Empty);

				// R8: flipped left to right, and the other adjustments reset first.
				TestUtil.Field<TextBox>(f, "stiTextBoxBrightness").Text = "150";
				Assert.Equal(150, p.imageData.imgProcessing.nGammaLevel);
				TestUtil.Call(f, "stiButtonAdjustReset_Click", null, EventArgs.Empty);
				Assert.Equal(100, p.imageData.imgProcessing.nGammaLevel);
				TestUtil.Field<CheckBox>(f, "stiCheckBoxAdjustFlipH").Checked = true;
				TestUtil.Call(f, "stiCheckBoxAdjustFlipH_Click", null, EventArgs.Empty);

				// R9, R10: beside the source, the format in the name.
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcess_Click", null, EventArgs.Empty), "Start", ProcessAnswer);
				Assert.Contains("Complete: 1 file(s) saved.", shown);
				string sOut = Path.Combine(m_sDir, "a_6x4in.jpg");
				using (Bitmap bmp = Load(sOut))
				{
					Assert.Equal(new Size(600, 400), bmp.Size);
					Assert.Equal(100, JfifDpi(sOut));
					AssertColor(Color.Blue, bmp.GetPixel(200, 200));
					AssertColor(Color.Red, bmp.GetPixel(400, 200));
					AssertColor(Color.Lime, bmp.GetPixel(50, 50));
					Assert.True(CountNear(bmp, new Rectangle(300, 300, 300, 100), Color.White) > 50);
					Assert.Equal(0, CountNear(bmp, new Rectangle(0, 300, 300, 100), Color.White));
				}
				// The EXIF is copied when asked.
				ExifReader er = new ExifReader();
				er.ReadExifFromFile(sOut);
				Assert.Equal("Cam One", er.GetField(ExifReader.ExifPropertyTagId.ExifModel).m_sData);
			}
		}

		/// <summary>
		/// The dots per inch in a JPEG's JFIF header.
		/// </summary>
		private static int JfifDpi(string sPath)
		{
			byte[] data = File.ReadAllBytes(sPath);
			Assert.Equal("JFIF", System.Text.Encoding.ASCII.GetString(data, 6, 4));
			Assert.Equal(1, data[13]);
			return (data[14] << 8) | data[15];
		}

		private static int CountNear(Bitmap bmp, Rectangle rc, Color c)
		{
			int n = 0;
			for (int y = rc.Top; y < rc.Bottom; y += 2)
				for (int x = rc.Left; x < rc.Right; x += 2)
				{
					Color px = bmp.GetPixel(x, y);
					if (Math.Abs(px.R - c.R) < 40 && Math.Abs(px.G - c.G) < 40 && Math.Abs(px.B - c.B) < 40)
						n++;
				}
			return n;
		}

		/// <summary>
		/// Answers the processing dialog: no opening of the results; Start, then Close once the
		/// report came.
		/// </summary>
		private static bool ProcessAnswer(Form top)
		{
			if (!(top is FilesProcessing))
				return false;
			CheckBox autoOpen = TestUtil.Field<CheckBox>(top, "stiCheckBoxAutoOpen");
			if (autoOpen.Checked)
			{
				autoOpen.Checked = false;
				TestUtil.Field<Button>(top, "stiButtonStart").PerformClick();
				// The title bar's close is refused while the files are converted.
				top.Close();
				Assert.True(top.Visible);
			}
			else
				TestUtil.Field<Button>(top, "stiButtonCancel").PerformClick();
			return true;
		}

		// R10: all files, to a chosen folder in subfolders by format; the warnings.
		[Fact]
		public void ProcessAllWritesEachFileAndWarns()
		{
			string sOut = Path.Combine(m_sDir, "out");
			using (Form1 f = Make(""))
			{
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcess_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Image is not loaded." }, shown);
				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcessAll_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: There are no images in the list." }, shown);
			}
			WriteImage(Path.Combine(m_sDir, "b.jpg"), 400, 300);
			using (Form1 f = Make(m_sImg))
			{
				TestUtil.Call(f, "addImageToList", Path.Combine(m_sDir, "b.jpg"), 1);
				TestUtil.Field<CheckBox>(f, "checkBoxDestAsSource").Checked = false;
				TestUtil.Field<TextBox>(f, "stiButtonEditDest").Text = sOut;
				TestUtil.Field<CheckBox>(f, "checkBoxAutoPlace").Checked = true;
				SetInchFrame(Picture(f));
				TestUtil.Field<TextBox>(f, "textBoxImgSize").Text = Picture(f).imageData.GetOutFormat();

				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcessAll_Click", null, EventArgs.Empty), "Start", ProcessAnswer);
				Assert.Contains("Complete: 2 file(s) saved.", shown);
				foreach (string sName in new[] { "a.jpg", "b.jpg" })
					using (Bitmap bmp = Load(Path.Combine(sOut, "6x4in", sName)))
						Assert.Equal(new Size(600, 400), bmp.Size);

				// Nothing ticked.
				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcessAll_Click", null, EventArgs.Empty), "Start", delegate(Form top)
				{
					if (!(top is FilesProcessing))
						return false;
					ListView list = TestUtil.Field<ListView>(top, "listViewFiles");
					if (list.Items[0].Checked)
					{
						foreach (ListViewItem item in list.Items)
							item.Checked = false;
						TestUtil.Field<Button>(top, "stiButtonStart").PerformClick();
					}
					else
						top.Close();
					return true;
				});
				Assert.Contains("Warning: No files checked", shown);

				// A chosen folder without subfolders keeps the name.
				TestUtil.Field<CheckBox>(f, "checkBoxAutoPlace").Checked = false;
				Assert.Equal(Path.Combine(sOut, "a.jpg"), ((string)TestUtil.Call(f, "GetFileDestPath", m_sImg)).Replace('\\', '/'));
			}
			WriteImage(Path.Combine(m_sDir, "c.jpg"), 200, 100);
			using (Form1 f = Make(m_sImg))
			{
				TestUtil.Call(f, "addImageToList", Path.Combine(m_sDir, "c.jpg"), 1);
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcessAll_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Images in the list must have the same pixel size." }, shown);
			}
			// A file whose size can't be read counts as another size.
			File.WriteAllText(Path.Combine(m_sDir, "d.jpg"), "not a photo");
			using (Form1 f = Make(m_sImg))
			{
				TestUtil.Call(f, "addImageToList", Path.Combine(m_sDir, "d.jpg"), 1);
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiButtonProcessAll_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Images in the list must have the same pixel size." }, shown);
			}
		}

		// R12
		[Fact]
		public void AboutOpensItsDialog()
		{
			using (Form1 f = Make(""))
			{
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonAbout_Click", null, EventArgs.Empty));
				Assert.Single(shown);
				Assert.StartsWith("About", shown[0]);
			}
		}

		// The image model in its three modes, on the preview's own data.
		[Fact]
		public void GenerateImageCropsScalesOrKeepsTheImage()
		{
			using (Form1 f = Make(m_sImg))
			{
				PictureOut p = Picture(f);
				string sOut = Path.Combine(m_sDir, "sub\\out.jpg");

				// Normal, turned a quarter over a green background, in grey: the frame passes
				// the turned image (300 wide) at both sides.
				SetInchFrame(p);
				p.imageData.imgData.cBackColor = Color.Lime;
				p.imageData.imgProcessing.fRotateAngle = 90;
				p.imageData.imgProcessing.bConvertToGrayScale = true;
				Assert.True(p.GenerateImage(m_sImg, sOut, false, 90));
				using (Bitmap bmp = Load(Path.Combine(m_sDir, "sub", "out.jpg")))
				{
					Assert.Equal(new Size(600, 400), bmp.Size);
					AssertColor(Color.Lime, bmp.GetPixel(10, 200));
					Color c = bmp.GetPixel(300, 100);
					Assert.True(Math.Abs(c.R - c.B) < 10 && Math.Abs(c.G - c.B) < 10);
				}
				ExifReader er = new ExifReader();
				er.ReadExifFromFile(Path.Combine(m_sDir, "sub", "out.jpg"));
				Assert.False(er.GetField(ExifReader.ExifPropertyTagId.ExifModel).IsLoaded());
				p.imageData.imgProcessing.ResetValues();

				// Crop: 100x50 pixels at one to one, pushed to the right edge.
				p.imageData.imgData.imgGUnit = GraphicsUnit.Pixel;
				p.imageData.imgData.frameOrigSize = new SizeF(100, 50);
				p.imageData.imgData.bOnlyCrop = true;
				p.PrepareFrame();
				p.FrameToRight();
				Assert.True(p.GenerateImage(m_sImg, sOut, true, 90));
				using (Bitmap bmp = Load(Path.Combine(m_sDir, "sub", "out.jpg")))
				{
					Assert.Equal(new Size(100, 50), bmp.Size);
					AssertColor(Color.Blue, bmp.GetPixel(5, 25));
				}

				// No resize: the whole image, at the DPI set.
				p.imageData.imgData.bOnlyCrop = false;
				p.imageData.imgData.bNoResize = true;
				p.imageData.imgData.imgDPI = 72;
				Assert.True(p.GenerateImage(m_sImg, sOut, true, 90));
				using (Bitmap bmp = Load(Path.Combine(m_sDir, "sub", "out.jpg")))
				{
					Assert.Equal(new Size(400, 300), bmp.Size);
					Assert.Equal(72, JfifDpi(Path.Combine(m_sDir, "sub", "out.jpg")));
					AssertColor(Color.Red, bmp.GetPixel(10, 150));
				}
			}
		}

		[Fact]
		public void TextBlocksAreAddedWalkedAndRemoved()
		{
			using (Form1 f = Make(m_sImg))
			{
				PictureOut p = Picture(f);
				for (int i = 0; i < 3; i++)
				{
					TestUtil.Call(f, "stiToolButtonBlockAdd_Click", null, EventArgs.Empty);
					TestUtil.Field<TextBox>(f, "textBoxPhotoTxt").Text = "t" + i;
				}
				Assert.Equal("Text: 3/3", TestUtil.Field<Control>(f, "stiGroupBoxText").Text);
				TestUtil.Call(f, "stiToolTxtPrevBlock_Click", null, EventArgs.Empty);
				Assert.Equal("t1", TestUtil.Field<TextBox>(f, "textBoxPhotoTxt").Text);

				// Removing the middle block shows the one that took its place.
				TestUtil.Call(f, "stiToolButtonBlockDel_Click", null, EventArgs.Empty);
				Assert.Equal(2, p.GetTxtBlocksCount());
				Assert.Equal("t2", TestUtil.Field<TextBox>(f, "textBoxPhotoTxt").Text);
				// Removing the last shows the one before.
				TestUtil.Call(f, "stiToolButtonBlockDel_Click", null, EventArgs.Empty);
				Assert.Equal("t0", TestUtil.Field<TextBox>(f, "textBoxPhotoTxt").Text);
				Assert.Equal("Text: 1/1", TestUtil.Field<Control>(f, "stiGroupBoxText").Text);
			}
		}
	}
}
