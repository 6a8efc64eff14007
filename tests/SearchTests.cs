/*
 * Drives PhotoSearch's Form1 over a fixed set of images. The constructor writes two JPEGs in the
 * root folder and a JPEG plus a TIFF in sub. It also writes a descript.ion line for IMG_0001.JPG
 * and saves SFolders.xml listing the root, so every new form searches that folder. Tests set
 * controls through TestUtil.Field and call the private handlers by name through TestUtil.Call.
 * After starting a search they wait before reading listViewResults through Results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Misc;
using PhotoSearch;
using Xunit;

namespace Tests
{
	/// <summary>
	/// PhotoSearch's window behind its trial check: the form is made as Main makes it and its
	/// handlers are called, over a folder of JPEGs with known EXIF (one in a subfolder).
	/// </summary>
	public class SearchTests : IDisposable
	{
		private readonly string m_sDir = TestUtil.NewTempDir();
		/// <summary>
		/// The folders list that Form1 loads; tests delete it to make the form start from the
		/// drives instead.
		/// </summary>
		private readonly string m_sList = Path.Combine(TestUtil.BinDir, "SFolders.xml");

		public SearchTests()
		{
			TestUtil.WriteJpeg(Path.Combine(m_sDir, "a.jpg"), 640, 480, new ExifData {
				Model = "Cam One", Iso = 100, ExposureNum = 1, ExposureDen = 250, FNumberNum = 28, FNumberDen = 10,
				FocalNum = 180, FocalDen = 10, DateOrig = "2005:07:14 09:30:00", Comment = "Sea view" });
			TestUtil.WriteJpeg(Path.Combine(m_sDir, "IMG_0001.JPG"), 800, 600, new ExifData {
				Model = "Cam One", Iso = 400, ExposureNum = 1, ExposureDen = 60, FNumberNum = 56, FNumberDen = 10,
				FocalNum = 500, FocalDen = 10, DateOrig = "2006:01:02 18:00:00" });
			Directory.CreateDirectory(Path.Combine(m_sDir, "sub"));
			TestUtil.WriteJpeg(Path.Combine(m_sDir, "sub", "c.jpg"), 640, 480, new ExifData {
				Model = "Cam Two", Iso = 800, ExposureNum = 1, ExposureDen = 125, FNumberNum = 40, FNumberDen = 10,
				FocalNum = 350, FocalDen = 10, DateOrig = "2005:03:04 10:00:00" });
			TestUtil.WriteTiff(Path.Combine(m_sDir, "sub", "d.tif"), 4, 3, new ExifData { Model = "Cam Three", Iso = 1600 });
			// This gives IMG_0001.JPG the description "Snow in the Alps", which the text and
			// expression searches and the description column use.
			File.WriteAllText(Path.Combine(m_sDir, "descript.ion"), "IMG_0001.JPG Snow in the Alps\n");

			FoldersList list = new FoldersList();
			list.AddFolder(m_sDir);
			// Saved before any Form1 is made, so each form starts with this one folder.
			list.SaveList();
		}

		public void Dispose()
		{
			File.Delete(m_sList);
			Directory.Delete(m_sDir, true);
		}

		/// <summary>
		/// The window as Main makes it, with its handle, not shown: showing it runs the trial
		/// check.
		/// </summary>
		private static Form1 Make()
		{
			Form1 f = new Form1();
			// Reading Handle creates the window handle without showing the form, so the trial
			// check never runs.
			Assert.NotEqual(IntPtr.Zero, f.Handle);
			TestUtil.CreateHandles(f);
			return f;
		}

		private static void WaitSearch(Form1 f)
		{
			TestUtil.WaitReady(f, 30);
		}

		/// <summary>
		/// Each result row: the file's name, then the columns after the path.
		/// </summary>
		private static List<string> Results(Form1 f)
		{
			List<string> rows = new List<string>();
			foreach (ListViewItem item in TestUtil.Field<ListView>(f, "listViewResults").Items)
			{
				// Only the file name is kept, so rows do not depend on the temporary path; sorting
				// removes any dependence on search order.
				string s = Path.GetFileName(item.Text);
				for (int i = 1; i < item.SubItems.Count; i++)
					s += "|" + item.SubItems[i].Text;
				rows.Add(s);
			}
			// The default string comparison follows the culture, so "c.jpg" sorts ahead of
			// "IMG_0001.JPG".
			rows.Sort();
			return rows;
		}

		private List<string> Search(Form1 f, string sExpr, bool bUseCase)
		{
			TestUtil.Field<TextBox>(f, "textLogExpr").Text = sExpr;
			TestUtil.Field<CheckBox>(f, "checkUseCase").Checked = bUseCase;
			// Messages raised by the click are collected and returned, and the search is awaited
			// before the caller reads results.
			List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonLogSearch_Click", null, EventArgs.Empty));
			WaitSearch(f);
			return shown;
		}

		// The trial check stays: the stand-in refuses, so the window closes on "Exit program".
		[Fact]
		public void TheWindowOpensOnTrialExpiredAndCloses()
		{
			using (Form1 f = new Form1())
			{
				// Showing the form runs the trial check; answering "Exit program" closes it, and
				// Pump lets the queued messages run.
				List<string> shown = TestUtil.AnswerDialogs(() => { f.Show(); TestUtil.Pump(300); }, "Exit program");
				Assert.Single(shown);
				Assert.StartsWith("Trial Expired: ", shown[0]);
				Assert.False(f.Visible);
			}
		}

		// P1
		[Fact]
		public void TheFoldersListStartsWithTheDrivesAndIsEditedAndSaved()
		{
			// With no saved list, the form falls back to the drives and writes the file at once,
			// as the assert below shows.
			File.Delete(m_sList);
			using (Form1 f = Make())
			{
				ListView list = TestUtil.Field<ListView>(f, "listViewFoldersSetup");
				Assert.Equal(Directory.GetLogicalDrives().Length, list.Items.Count);
				Assert.True(File.Exists(m_sList));

				// Edit: the folder dialog starts from the selected folder; its choice replaces it.
				list.Items[0].Selected = true;
				// "OK" accepts the folder picked in the dialog; the one message shown is that
				// dialog itself.
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonEditFld_Click", null, EventArgs.Empty), "OK", delegate(Form top)
				{
					TestUtil.SelectFolder(top, m_sDir);
					return false;
				});
				Assert.Single(shown);
				Assert.Equal(m_sDir, list.Items[0].Text);

				// Add: the chosen folder is added.
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonAddFld_Click", null, EventArgs.Empty), "OK", delegate(Form top)
				{
					TestUtil.SelectFolder(top, Path.Combine(m_sDir, "sub"));
					return false;
				});
				// An added folder goes to the end of the list.
				Assert.Equal(Path.Combine(m_sDir, "sub"), list.Items[list.Items.Count - 1].Text);

				FoldersList saved = new FoldersList();
				saved.LoadList();
				Assert.Equal(list.Items.Count, saved.Count);
				// The edited first entry was saved at once, without closing the form.
				Assert.Equal(m_sDir, saved[0]);

				// Delete: asked first; No keeps it, Yes removes it.
				int nCount = list.Items.Count;
				list.SelectedItems.Clear();
				// With nothing selected, only a warning is shown and nothing is deleted.
				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonDelFld_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Folder is not selected" }, shown);
				list.Items[0].Selected = true;
				// "No" leaves the count unchanged.
				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonDelFld_Click", null, EventArgs.Empty), "No");
				Assert.Equal(nCount, list.Items.Count);
				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonDelFld_Click", null, EventArgs.Empty), "Yes");
				Assert.Equal(new[] { "Warning: Really delete this folder from the list?" }, shown);
				Assert.Equal(nCount - 1, list.Items.Count);
				saved.LoadList();
				// The deletion was saved to the file as well.
				Assert.Equal(nCount - 1, saved.Count);
			}
		}

		// P2
		[Fact]
		public void AnExpressionListsTheMatchingFilesWithTheirColumns()
		{
			using (Form1 f = Make())
			{
				// Trace: a.jpg has ISO 100 and is a Cam One, so it fails. IMG_0001 has ISO 400 and
				// year 2006, so it matches. c.jpg matches "cam two" because case is ignored. d.tif
				// has ISO 1600 but no date and is a Cam Three, so it fails. No warnings are shown.
				Assert.Empty(Search(f, "iso >= 400 and n_year = 2006 or camera = \"cam two\"", false));
				// Columns after the name: size, camera, description, ISO, f-number, focal, shutter
				// and date; c.jpg has no description.
				Assert.Equal(new[] {
					"c.jpg|640x480|Cam Two||800|4.0|35.0mm|1/125|" + new DateTime(2005, 3, 4, 10, 0, 0).ToString("f"),
					"IMG_0001.JPG|800x600|Cam One|Snow in the Alps|400|5.6|50.0mm|1/60|" + new DateTime(2006, 1, 2, 18, 0, 0).ToString("f") }, Results(f));

				// For a.jpg: 2.8 < 3, 1/250 = 0.004 < 0.01, and its EXIF user comment "Sea view"
				// serves as its description.
				Search(f, "fnmb < 3 and focal = 18 and exposure < 0.01 and description = \"sea view\" and n_month = 7 and n_day = 14 and n_hour = 9 and n_min = 30", false);
				Assert.Equal(new[] { "a.jpg|640x480|Cam One|Sea view|100|2.8|18.0mm|1/250|" + new DateTime(2005, 7, 14, 9, 30, 0).ToString("f") }, Results(f));

				// A TIFF's own EXIF is read as a JPEG's.
				Search(f, "camera = \"cam three\" and iso = 1600", false);
				// The TIFF carries only a model and an ISO, so every other column is empty.
				Assert.Equal(new[] { "d.tif|4x3|Cam Three||1600||||" }, Results(f));

				// The case option: names and texts then compare as written.
				Search(f, "camera = \"Cam Two\"", true);
				// With the case option on, only the exact "Cam Two" matches; with it off, "CAM
				// TWO" matches too.
				Assert.Single(Results(f));
				Search(f, "camera = \"cam two\"", true);
				Assert.Empty(Results(f));
				Search(f, "camera = \"CAM TWO\"", false);
				Assert.Single(Results(f));

				// A listed folder that is gone is told of; the others are still searched.
				TestUtil.Field<FoldersList>(f, "m_SFoldersList").AddFolder(Path.Combine(m_sDir, "gone"));
				// The missing folder gives exactly one "Error: " message, and c.jpg is still found
				// in the listed root.
				List<string> shown = TestUtil.AnswerDialogs(() => Search(f, "camera = \"cam two\"", false));
				Assert.StartsWith("Error: ", Assert.Single(shown));
				Assert.Single(Results(f));

				// An expression of only spaces counts as not loaded.
				Assert.Equal(new[] { "Warning: Expression is not loaded" }, Search(f, "  ", false));
				TestUtil.Field<FoldersList>(f, "m_SFoldersList").Clear();
				// An emptied folders list is refused before any search starts.
				Assert.Equal(new[] { "Warning: Nothing to search, the folders list is empty" }, Search(f, "iso > 0", false));
			}
		}

		[Fact]
		public void AnExpressionThatFailsMatchesNothing()
		{
			SearchImpl search = new SearchImpl();
			// "iso >" is incomplete, so evaluating it on a file gives res_error.
			search.LoadExpression("iso >", false);
			Assert.Equal(RunResult.res_error, search.ProcessFile(Path.Combine(m_sDir, "a.jpg")));
			search.LoadExpression("iso > 50 AND iso < 200", true);
			// Upper-case AND is accepted: a.jpg's ISO 100 lies between 50 and 200, while
			// IMG_0001's ISO 400 does not.
			Assert.Equal(RunResult.res_true, search.ProcessFile(Path.Combine(m_sDir, "a.jpg")));
			Assert.Equal(RunResult.res_false, search.ProcessFile(Path.Combine(m_sDir, "IMG_0001.JPG")));
		}

		// P3
		[Fact]
		public void ATextSearchMatchesTheCameraOrTheDescription()
		{
			using (Form1 f = Make())
			{
				// A file is listed when either field matches: "TWO" finds Cam Two in c.jpg, and
				// "alps" finds IMG_0001's description, with case ignored.
				TestUtil.Field<TextBox>(f, "textBoxCamera").Text = "TWO";
				TestUtil.Field<TextBox>(f, "textBoxDescription").Text = "alps";
				TestUtil.Call(f, "buttonTextSearch_Click", null, EventArgs.Empty);
				WaitSearch(f);
				List<string> rows = Results(f);
				Assert.Equal(2, rows.Count);
				Assert.StartsWith("c.jpg|", rows[0]);
				Assert.StartsWith("IMG_0001.JPG|", rows[1]);

				// From the click on, the search is busy, so a second click is refused.
				TestUtil.Field<CheckBox>(f, "checkUseCaseText").Checked = true;
				// The flag is already true straight after the click, before the wait; with the
				// case option on, "TWO" and "alps" then match nothing.
				TestUtil.Call(f, "buttonTextSearch_Click", null, EventArgs.Empty);
				Assert.True(TestUtil.Field<FileSearchImpl>(f, "m_fSearch").m_bProcessing);
				WaitSearch(f);
				Assert.Empty(Results(f));

				TestUtil.Field<TextBox>(f, "textBoxCamera").Text = "";
				// Empty and space-only fields leave no expression to search with.
				TestUtil.Field<TextBox>(f, "textBoxDescription").Text = " ";
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonTextSearch_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Expression is not loaded" }, shown);
			}
		}

		// P4
		[Fact]
		public void StopEndsTheSearch()
		{
			// Twenty copies of a.jpg give 24 files with an ISO, so a stop that takes effect shows
			// up as far fewer rows.
			for (int i = 0; i < 20; i++)
				File.Copy(Path.Combine(m_sDir, "a.jpg"), Path.Combine(m_sDir, "x" + i + ".jpg"));
			using (Form1 f = Make())
			{
				// The search shows its folder first, from the worker through the UI thread; the
				// stop icon is clicked then, before the first file.
				Control bar = TestUtil.Field<Control>(f, "progressBar1");
				// The handler calls stop on every text change of the bar; of the 24 matching
				// files, only one ends up listed.
				bar.TextChanged += delegate { TestUtil.Call(f, "pictureBoxStop_Click", null, EventArgs.Empty); };
				Search(f, "iso > 0", false);
				Assert.Single(Results(f));
			}
		}

		// P5
		[Fact]
		public void AResultIsPreviewedCopiedAndDeleted()
		{
			using (Form1 f = Make())
			{
				// With no result selected, opening only warns.
				List<string> shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonOpen_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Warning: Image is not selected" }, shown);

				Search(f, "camera = \"cam one\"", false);
				ListView results = TestUtil.Field<ListView>(f, "listViewResults");
				results.Items[0].Selected = true;
				// Setting Selected in code does not run the handler here, so it is called by hand;
				// it loads the preview and enables buttonDel.
				TestUtil.Call(f, "listViewResults_SelectedIndexChanged", null, EventArgs.Empty);
				Assert.NotNull(TestUtil.Field<PictureBox>(f, "pictureViewerBox").Image);
				Assert.True(TestUtil.Field<Button>(f, "buttonDel").Enabled);

				// An item's Text is the full path, which is what gets copied and deleted.
				string sFile = results.Items[0].Text;
				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonCopyImg_Click", null, EventArgs.Empty));
				Assert.Equal(new[] { "Information: Path to image was placed in clipboard" }, shown);
				Assert.Equal(sFile, Clipboard.GetText());

				TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonDel_Click", null, EventArgs.Empty), "No");
				Assert.True(File.Exists(sFile));
				// "Yes" asks first, deletes the file and then reports it, giving the two messages
				// in that order.
				shown = TestUtil.AnswerDialogs(() => TestUtil.Call(f, "buttonDel_Click", null, EventArgs.Empty), "Yes");
				Assert.Equal(new[] { "Warning: Really delete this file?", "Information: File was deleted" }, shown);
				Assert.False(File.Exists(sFile));
			}
		}

		// P6
		[Fact]
		public void TheHelpTabsShowTheirFiles()
		{
			using (Form1 f = Make())
			{
				string sHelp1 = TestUtil.Field<RichTextBox>(f, "richTextBoxHelp1").Text;
				// The first help tab must mention every keyword and operator the expression search
				// accepts.
				foreach (string sWord in new[] { "camera", "iso", "fnmb", "focal", "exposure", "n_year", "n_month", "n_day", "n_hour", "description", "and", "or" })
					Assert.Contains(sWord, sHelp1);
				Assert.Contains("Text search", TestUtil.Field<RichTextBox>(f, "richTextBoxHelp2").Text);
			}
		}
	}
}
