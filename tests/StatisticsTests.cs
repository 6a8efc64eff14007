/*
 * These tests drive the statistics window by constructing it with a folder, showing it, calling
 * its private handlers and reading its private controls through reflection helpers. Each test gets
 * three JPEGs, written by the constructor into its own temporary folder, and Dispose removes them.
 * Start, WaitScan and Rows form the common path: build and show the window, pump the UI thread
 * until the search ends and the status reads Ready, then flatten the grouped list into strings.
 * Dialogs that a handler opens are answered by AnswerDialogs, and the titles and label texts it
 * returns are what many assertions check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Misc;
using PhotoStatistics;
using Shared;
using Xunit;
using ZedGraph;

namespace Tests
{
	/// <summary>
	/// PhotoStatistics' window, driven through its own handlers over a folder of JPEGs with known
	/// EXIF: two in the folder, one of them named as cameras name them, one in a subfolder.
	/// </summary>
	public class StatisticsTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets a fresh folder with its own
		/// files.
		/// </summary>
		private readonly string m_sDir = TestUtil.NewTempDir();

		public StatisticsTests()
		{
			// F 28/10 gives F2.8 and focal 180/10 gives 18mm; 640×480 is 307,200 pixels, listed as
			// 0.3Mpx.
			TestUtil.WriteJpeg(Path.Combine(m_sDir, "a.jpg"), 640, 480, new ExifData {
				Model = "Cam One", Iso = 100, ExposureNum = 1, ExposureDen = 250, FNumberNum = 28, FNumberDen = 10,
				FocalNum = 180, FocalDen = 10, Flash = 16, Metering = 5 });
			// The upper-case extension still counts: with a.jpg it gives Cam One=2.
			TestUtil.WriteJpeg(Path.Combine(m_sDir, "IMG_0001.JPG"), 800, 600, new ExifData {
				Model = "Cam One", Iso = 200, ExposureNum = 1, ExposureDen = 60, FNumberNum = 56, FNumberDen = 10,
				FocalNum = 500, FocalDen = 10, Flash = 25, Metering = 2 });
			Directory.CreateDirectory(Path.Combine(m_sDir, "sub"));
			// The subfolder holds the only Cam Two and ISO 400 image, so those rows show whether a
			// scan went into subfolders.
			TestUtil.WriteJpeg(Path.Combine(m_sDir, "sub", "c.jpg"), 640, 480, new ExifData {
				Model = "Cam Two", Iso = 400, ExposureNum = 1, ExposureDen = 125, FNumberNum = 40, FNumberDen = 10,
				FocalNum = 350, FocalDen = 10, Flash = 0, Metering = 3 });
		}

		public void Dispose()
		{
			// The camera table test saves this file beside the assemblies; deleting it lets the
			// next test find an empty table.
			File.Delete(Path.Combine(TestUtil.BinDir, "Cameras.xml"));
			// Recursive, because of the subfolder.
			Directory.Delete(m_sDir, true);
		}

		/// <summary>
		/// The window as Main makes it for a folder argument, shown, with its first scan done.
		/// </summary>
		private FormMain Start(string sFolder)
		{
			FormMain f = new FormMain(sFolder);
			f.Show();
			// The scan is finished before returning, so callers read complete rows.
			WaitScan(f);
			return f;
		}

		private static void WaitScan(FormMain f)
		{
			// WaitReady asserts the Ready status, so a scan still running after 20 seconds fails
			// the test.
			TestUtil.WaitReady(f, 20);
		}

		private static List<string> Rows(FormMain f)
		{
			List<string> rows = new List<string>();
			// A row with a second column becomes "name=count"; a group header has none and stays
			// bare, such as "Aperture".
			foreach (ListViewItem item in TestUtil.Field<ListView>(f, "listViewStat").Items)
				rows.Add(item.SubItems.Count > 1 ? item.Text + "=" + item.SubItems[1].Text : item.Text);
			return rows;
		}

		// S1, S5
		[Fact]
		public void AFolderArgumentIsScannedWithoutSubfoldersIntoTheGroupedList()
		{
			// Cam Two is absent from the expected rows, so the first scan of a folder argument
			// leaves out sub/c.jpg.
			using (FormMain f = Start(m_sDir + "\\"))
			{
				Assert.Equal(new[] {
					"Aperture", "F2.8=1", "F5.6=1",
					"Camera", "Cam One=2",
					"Exposure", "1/250=1", "1/60=1",
					"Flash", "Flash did not fire=1", "Flash fired=1",
					"Focal length", "18mm=1", "50mm=1",
					"Image size", "0-1Mb=2",
					"ISO", "100=1", "200=1",
					"Megapixel", "0.3Mpx=1", "0.4Mpx=1",
					"Metering mode", "CenterWeightedAverage=1", "Pattern=1" }, Rows(f));
			}

			// A folder that is not there ends the scan with a message, and the window is ready.
			FormMain fMissing = null;
			// The window is started inside AnswerDialogs so that the error box is answered;
			// fMissing is set inside the lambda.
			List<string> shown = TestUtil.AnswerDialogs(() => fMissing = Start(Path.Combine(m_sDir, "none")));
			using (fMissing)
			{
				Assert.StartsWith("Error: ", Assert.Single(shown));
				// The group headers stay, with no values under them.
				Assert.Equal(new[] { "Aperture", "Camera", "Exposure", "Flash", "Focal length", "Image size", "ISO", "Megapixel", "Metering mode" }, Rows(fMissing));
			}
		}

		// S3
		[Fact]
		public void ReparseTakesSubfoldersAndWarnsWithoutAFolder()
		{
			using (FormMain f = Start(m_sDir))
			{
				// From the click on, the scan is busy, so a second click or folder is refused.
				TestUtil.Call(f, "buttonReparse_Click", null, EventArgs.Empty);
				// The click marks the search busy at once, before any file is read.
				Assert.True(TestUtil.Field<FileSearchImpl>(f, "m_fSearch").m_bProcessing);
				// This second click comes during the first scan; Cam One=2 below shows that no
				// second pass was added.
				TestUtil.Call(f, "buttonReparse_Click", null, EventArgs.Empty);
				WaitScan(f);
				List<string> rows = Rows(f);
				Assert.Contains("Cam One=2", rows);
				Assert.Contains("Cam Two=1", rows);
				Assert.Contains("400=1", rows);
			}
			// With an empty folder the text box shows a placeholder, and Reparse warns instead of
			// scanning.
			using (FormMain f = Start(""))
			{
				Assert.Equal("not selected", TestUtil.Field<TextBox>(f, "textFolder").Text);
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonReparse_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Folder is not selected" }, shown);
			}
		}

		// S2
		[Fact]
		public void OpenFolderScansTheChosenFolder()
		{
			using (FormMain f = Start(""))
			{
				// The path is set on the browser beforehand, and the dialog opened by the handler
				// is answered with OK; afterwards the text box holds that path.
				TestUtil.Field<Misc.Windows.Forms.ShellFolderBrowser>(f, "folderBrowser1").FolderPath = m_sDir;
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonOpenFld_Click", null, EventArgs.Empty));
				WaitScan(f);
				Assert.Equal(m_sDir, TestUtil.Field<TextBox>(f, "textFolder").Text);
				Assert.Contains("Cam One=2", Rows(f));
			}
		}

		// S4
		[Fact]
		public void StopEndsTheScanWithThePartialResult()
		{
			// Twenty copies make 22 Cam One images in the scanned tree, so a count of 1 can only
			// come from a stopped scan.
			for (int i = 0; i < 20; i++)
				File.Copy(Path.Combine(m_sDir, "a.jpg"), Path.Combine(m_sDir, "x" + i + ".jpg"));
			using (FormMain f = new FormMain(""))
			{
				f.Show();
				// The scan shows its folder first, from the worker through the UI thread; the stop
				// icon is clicked then, before the first file.
				Control bar = TestUtil.Field<Control>(f, "progressBar1");
				// The handler runs on every text change of the bar, so Stop is clicked each time
				// the scan reports a folder.
				bar.TextChanged += delegate { TestUtil.Call(f, "pictureBoxStop_Click", null, EventArgs.Empty); };
				// The window was made without a folder, so Reparse takes its folder from this text
				// box.
				TestUtil.Field<TextBox>(f, "textFolder").Text = m_sDir;
				TestUtil.Call(f, "buttonReparse_Click", null, EventArgs.Empty);
				WaitScan(f);
				Assert.Contains("Cam One=1", Rows(f));
			}
		}

		// S6
		[Fact]
		public void TheComboBoxPicksTheGraph()
		{
			using (FormMain f = Start(m_sDir))
			{
				ZedGraphControl z = TestUtil.Field<ZedGraphControl>(f, "zedGraph");
				ComboBox combo = TestUtil.Field<ComboBox>(f, "comboBoxGraphType");
				// Nine entries, one for each group in the list.
				Assert.Equal(9, combo.Items.Count);

				combo.SelectedItem = "Aperture";
				BarItem bar = (BarItem)z.GraphPane.CurveList[0];
				Assert.Equal("Aperture (F number)", z.GraphPane.Title.Text);
				// X values are rounded to 2 places and sorted, so point order and floating-point
				// noise don't matter.
				Assert.Equal(new[] { 2.8, 5.6 }, SortedX(bar));

				combo.SelectedItem = "ISO";
				Assert.Equal("ISO", z.GraphPane.Title.Text);
				// Base Y gives horizontal bars: counts run along X and the ISO labels along Y.
				Assert.Equal(BarBase.Y, z.GraphPane.BarSettings.Base);
				Assert.Equal(new[] { "Count", "ISO" }, new[] { z.GraphPane.XAxis.Title.Text, z.GraphPane.YAxis.Title.Text });
				Assert.Equal(2, bar.Points.Count);
				Assert.Equal(new[] { "200", "100" }, z.GraphPane.YAxis.Scale.TextLabels);
				using (System.Drawing.Image img = z.GraphPane.GetImage())
					Assert.True(img.Width > 0);
			}
		}

		private static double[] SortedX(BarItem bar)
		{
			// Copies each bar's X, rounded, into an array sorted ascending.
			double[] x = new double[bar.Points.Count];
			for (int i = 0; i < x.Length; i++)
				x[i] = Math.Round(bar.Points[i].X, 2);
			Array.Sort(x);
			return x;
		}

		// S7, S8
		[Fact]
		public void TheGraphAndTheStatisticsAreCopiedToTheClipboard()
		{
			using (FormMain f = Start(m_sDir))
			{
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonExportClpImg_Click", null, EventArgs.Empty));
				// Mono's clipboard takes no image from another object, so only the notice is seen.
				Assert.Equal(new[] { "Information: Image was copied to clipboard" }, shown);

				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "menuItemTxt2Buf_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Information: Text was placed in clipboard" }, shown);
				string sText = Clipboard.GetText();
				// The text form quotes the folder and writes "name:" plus two tabs and the count,
				// with a blank line between groups.
				Assert.StartsWith("Folder: \"" + m_sDir + "\"\n\nAperture:\nF2.8:\t\t1\nF5.6:\t\t1\n\nCamera:\nCam One:\t\t2\n", sText);

				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "menuItemRTF2Buf_Click", null, EventArgs.Empty));
				string sRtf = (string)Clipboard.GetData(DataFormats.Rtf);
				// An RTF document starts with its control word, or readers such as .NET's refuse it.
				Assert.StartsWith("{\\rtf1{Folder: {\\b " + m_sDir + " } \\par \\par {\\b Aperture} \\par F2.8: \\tab \\tab \\tab 1 \\par ", sRtf);
				Assert.EndsWith("}}", sRtf);
			}
		}

		// S9
		[Fact]
		public void AboutOpensItsDialog()
		{
			using (FormMain f = Start(""))
			{
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonAbout_Click", null, EventArgs.Empty));
				Assert.Single(shown);
				Assert.StartsWith("About", shown[0]);
			}
		}

		// S10
		[Fact]
		public void TheCameraTableIsEditedSavedAndRescalesTheFocalLengths()
		{
			using (FormMain f = Start(m_sDir))
			{
				// The camera dialog is closed with its Close button; it has no label, so nothing
				// follows the title.
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "stiToolButtonProp_Click", null, EventArgs.Empty), "Close");
				Assert.Equal(new[] { "Focal length equivalents: " }, shown);

				// A second Focals instance, shown without being modal, exposes its buttons to the
				// test.
				using (Focals dlg = new Focals())
				{
					dlg.Show();
					ListView list = TestUtil.Field<ListView>(dlg, "listViewFocals");
					Assert.Empty(list.Items);

					// Add: the item editor warns on an empty name, then saves.
					int nTry = 0;
					// The item editor comes on top again after each warning box closes, so the
					// callback runs twice: once with an empty name, once with "Cam One".
					shown = TestUtil.AnswerDialogs(() => TestUtil.Field<Button>(dlg, "buttonAdd").PerformClick(), "OK", delegate(Form top)
					{
						if (!(top is FocalItem))
							return false;
						TestUtil.Field<TextBox>(top, "textBoxCamera").Text = nTry++ == 0 ? "" : "Cam One";
						TestUtil.Field<TextBox>(top, "textBoxFReal").Text = "10";
						TestUtil.Field<TextBox>(top, "textBoxF35mm").Text = "20";
						TestUtil.Field<Button>(top, "buttonSave").PerformClick();
						return true;
					});
					Assert.Contains("Warning: Camera name cannot be empty", shown);
					Assert.Equal("Cam One", Assert.Single(list.Items.Cast<ListViewItem>()).Text);

					// Edit: a focal length that is not a number is refused, then the row changes.
					nTry = 0;
					list.Items[0].Selected = true;
					// The first save enters "x" as the 35mm focal length and is refused; the
					// second enters 30.
					shown = TestUtil.AnswerDialogs(() => TestUtil.Field<Button>(dlg, "buttonEdit").PerformClick(), "OK", delegate(Form top)
					{
						if (!(top is FocalItem))
							return false;
						Assert.Equal("Cam One", TestUtil.Field<TextBox>(top, "textBoxCamera").Text);
						TestUtil.Field<TextBox>(top, "textBoxF35mm").Text = nTry++ == 0 ? "x" : "30";
						TestUtil.Field<Button>(top, "buttonSave").PerformClick();
						return true;
					});
					Assert.Contains("Warning: Focal length value is not correct", shown);
					// Column 2 holds the 35mm-equivalent focal length.
					Assert.Equal("30", list.Items[0].SubItems[2].Text);
				}

				XMLFocalsDB db = new XMLFocalsDB();
				db.Load();
				// The saved row maps Cam One's focal lengths by 30/10, so 1 becomes 3, checked to
				// 3 decimals.
				Assert.Equal(3f, db.GetCameraFocal("Cam One", 1f), 3);

				// The next scan rescales the focal lengths of that camera by 30/10.
				TestUtil.Call(f, "buttonReparse_Click", null, EventArgs.Empty);
				WaitScan(f);
				List<string> rows = Rows(f);
				// Cam One's 18mm × 3 = 54mm and 50mm × 3 = 150mm; Cam Two's 35mm stays as it is.
				Assert.Contains("54mm=1", rows);
				Assert.Contains("150mm=1", rows);
				Assert.Contains("35mm=1", rows);

				// Delete: the row goes, and so does the rescaling.
				using (Focals dlg = new Focals())
				{
					dlg.Show();
					ListView list = TestUtil.Field<ListView>(dlg, "listViewFocals");
					// Delete with no row selected only warns.
					shown = TestUtil.AnswerDialogs(() => TestUtil.Field<Button>(dlg, "buttonDelete").PerformClick());
					Assert.Equal(new[] { "Warning: Camera is not selected" }, shown);
					list.Items[0].Selected = true;
					TestUtil.Field<Button>(dlg, "buttonDelete").PerformClick();
					Assert.Empty(list.Items);
				}
				// Reloading reads the saved file again, and with it the deletion.
				db.Load();
				Assert.Empty(db.dataItems);
			}
		}
	}
}
