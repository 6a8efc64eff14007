/*
 * xUnit tests for the registration and trial dialogs, the EXIF reader, the camera focal table,
 * descript.ion comments, the folders list, file search and message boxes. Each test writes sample
 * JPEGs into its own temporary folder through TestUtil.WriteJpeg. Dispose removes that folder
 * along with UserInfo.xml, Cameras.xml and SFolders.xml in the binary folder, which the code under
 * test writes there, so no stored state carries over from one test to the next. Dialogs are
 * answered by TestUtil.AnswerDialogs, which returns each shown message as "caption: text".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Misc;
using Shareware;
using Shared;
using Xunit;

namespace Tests
{
	public class MiscTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so every test gets a fresh folder.
		/// </summary>
		private readonly string m_sDir = TestUtil.NewTempDir();

		public void Dispose()
		{
			// File.Delete does nothing when the file is absent, so tests that never write these
			// files still dispose cleanly.
			foreach (string sName in new[] { "UserInfo.xml", "Cameras.xml", "SFolders.xml" })
				File.Delete(Path.Combine(TestUtil.BinDir, sName));
			Directory.Delete(m_sDir, true);
		}

		private string WriteSample(string sName, ExifData exif)
		{
			string sPath = Path.Combine(m_sDir, sName);
			TestUtil.WriteJpeg(sPath, 640, 480, exif);
			return sPath;
		}

		private static ExifData Sample()
		{
			// Exposure 10/1000 reduces to 1/100 s, the f-number is 28/10 = 2.8 and the focal
			// length is 180/10 = 18 mm; the asserts below expect exactly these values.
			return new ExifData {
				Model = "Cam One", Iso = 200, ExposureNum = 10, ExposureDen = 1000,
				FNumberNum = 28, FNumberDen = 10, FocalNum = 180, FocalDen = 10,
				Flash = 1, Metering = 5, DateOrig = "2005:07:14 09:30:00", Comment = "Sea view" };
		}

		// L1
		[Fact]
		public void EnterKeyWarnsOnEmptyFieldsAndRefusesAStoredKey()
		{
			using (EnterKey dlg = new EnterKey())
			{
				// Shown non-modally, so the test keeps running and can click the buttons itself.
				dlg.Show();
				// With both fields empty, saving only warns.
				StiButtonClick(dlg, "stiButtonSave", out List<string> shown);
				Assert.Equal(new[] { "Warning: Name and key cannot be empty." }, shown);

				TestUtil.Field<TextBox>(dlg, "stiTextBoxUserName").Text = "Jane";
				TestUtil.Field<TextBox>(dlg, "stiTextBoxUserKey").Text = "1234-5678";
				StiButtonClick(dlg, "stiButtonSave", out shown);
				// A filled-in key is still rejected, and the dialog is not closed with OK; the
				// asserts below show it was written to UserInfo.xml all the same.
				Assert.Equal(new[] { "Warning: Name or key is not correct." }, shown);
				Assert.NotEqual(DialogResult.OK, dlg.DialogResult);
			}
			string sXml = File.ReadAllText(Path.Combine(TestUtil.BinDir, "UserInfo.xml"));
			Assert.Contains("Jane", sXml);
			Assert.Contains("1234-5678", sXml);
			// The stored key is checked by the native library, which refuses it; no days are left.
			Assert.Equal(App.SharewareRegStatus.IS_TRIALEXPIRED, App.GetRegStatus());
			Assert.False(App.IsRegistered());
		}

		private static void StiButtonClick(Form dlg, string sButton, out List<string> shown)
		{
			Button b = TestUtil.Field<Button>(dlg, sButton);
			// The messages that the click raised come back through the out list so the caller can
			// assert on them.
			shown = TestUtil.AnswerDialogs(() => b.PerformClick());
		}

		[Fact]
		public void TrialDialogsShowTheTrialState()
		{
			using (TrialActive dlg = new TrialActive(12))
			{
				// The day count passed to the constructor appears in the label text; DialogResult
				// is already OK before the dialog is ever shown.
				Assert.Equal("Note: there are 12 days before finish trial period", TestUtil.Field<Label>(dlg, "labelTip").Text);
				Assert.Equal(DialogResult.OK, dlg.DialogResult);
			}
			using (TrialExpired dlg = new TrialExpired())
			{
				Assert.Equal("Trial Expired", dlg.Text);
				// Leaving it any way but through an accepted key means exit.
				Assert.Equal(DialogResult.Cancel, dlg.DialogResult);
			}
			// Zero trial days agrees with the expired state asserted in the previous test.
			Assert.Equal(0, App.GetTrialDays());
		}

		// L2
		[Fact]
		public void ExifReaderReadsTheFieldsOfAJpeg()
		{
			// 640x480 is the pixel size checked in the width, height and megapixel fields.
			string sPath = WriteSample("a.jpg", Sample());
			ExifReader er = new ExifReader();
			Assert.True(er.ReadExifFromFile(sPath));

			Assert.Equal(640, er.GetField(ExifReader.ExifPropertyTagId.FldImgWidth).m_nData1);
			Assert.Equal(480, er.GetField(ExifReader.ExifPropertyTagId.FldImgHeight).m_nData1);
			// 640x480 pixels are 0.3 megapixels: 3/10.
			ExifReader.ExifField fMpix = er.GetField(ExifReader.ExifPropertyTagId.FldImgMpix);
			Assert.Equal(new[] { 3, 10 }, new[] { fMpix.m_nData1, fMpix.m_nData2 });
			// A small file is in the 0 MB class.
			Assert.True(er.GetField(ExifReader.ExifPropertyTagId.FldImgSize).IsLoaded());
			Assert.Equal(0, er.GetField(ExifReader.ExifPropertyTagId.FldImgSize).m_nData1);
			Assert.Equal("Cam One", er.GetField(ExifReader.ExifPropertyTagId.ExifModel).m_sData);
			Assert.Equal(200, er.GetField(ExifReader.ExifPropertyTagId.ExifISOSpeed).m_nData1);
			Assert.Equal(1, er.GetField(ExifReader.ExifPropertyTagId.ExifFlash).m_nData1);
			Assert.Equal(5, er.GetField(ExifReader.ExifPropertyTagId.ExifMeteringMode).m_nData1);
			ExifReader.ExifField fAperture = er.GetField(ExifReader.ExifPropertyTagId.ExifAperture);
			Assert.Equal(new[] { 28, 10 }, new[] { fAperture.m_nData1, fAperture.m_nData2 });

			// 10/1000 s reduces to "1/100".
			Assert.Equal("1/100", er.GetShutterAsString());
			// With true, the plain focal length 180/10 is shown as "18.0mm"; compare the call with
			// false below, which scales by the camera table.
			Assert.Equal("18.0mm", er.GetFocalAsString(true));
			// The stored "2005:07:14 09:30:00" is parsed and then formatted with the current
			// culture's "f" pattern.
			Assert.Equal(new DateTime(2005, 7, 14, 9, 30, 0).ToString("f"), er.GetDateAsString());

			// The user comment is read when asked for.
			Assert.True(er.ReadExifFromFile(sPath, new[] { (int)ExifReader.ExifPropertyTagId.ExifUserComment }));
			Assert.Equal("Sea view", er.GetField(ExifReader.ExifPropertyTagId.ExifUserComment).m_sData);
		}

		[Fact]
		public void ExifReaderFailsOnAMissingFileAndSkipsAbsentTags()
		{
			ExifReader er = new ExifReader();
			Assert.True(er.ReadExifFromFile(WriteSample("a.jpg", Sample())));
			// A missing file makes the read return false.
			Assert.False(er.ReadExifFromFile(Path.Combine(m_sDir, "none.jpg")));
			// A failed read leaves nothing of the previous file.
			Assert.False(er.GetField(ExifReader.ExifPropertyTagId.ExifModel).IsLoaded());

			// An image without EXIF still has its pixel size, and no camera fields.
			Assert.True(er.ReadExifFromFile(WriteSample("plain.jpg", null)));
			Assert.Equal(640, er.GetField(ExifReader.ExifPropertyTagId.FldImgWidth).m_nData1);
			Assert.False(er.GetField(ExifReader.ExifPropertyTagId.ExifModel).IsLoaded());
			// Fields absent from the image give empty strings rather than failing.
			Assert.Equal("", er.GetShutterAsString());
			Assert.Equal("", er.GetFocalAsString(true));
			Assert.Equal("", er.GetDateAsString());

			// The date of a camera whose clock was never set is shown as it is stored.
			ExifData exifNoDate = Sample();
			exifNoDate.DateOrig = "0000:00:00 00:00:00";
			Assert.True(er.ReadExifFromFile(WriteSample("nodate.jpg", exifNoDate)));
			Assert.Equal("0000:00:00 00:00:00", er.GetDateAsString());
		}

		[Fact]
		public void ShutterStringsReduceTheFraction()
		{
			// 4/1000 becomes 1/250, and 1000/13 = 76.9 is cut down to give "1/76". 3/10 is kept as
			// written. Values of one second or more come out as decimals: 5/5 gives "1.0" and 5/2
			// gives 2.5 in the current culture's format.
			Assert.Equal("1/250", ExifReader.FormatShutterAsString(4, 1000));
			Assert.Equal("3/10", ExifReader.FormatShutterAsString(3, 10));
			Assert.Equal("1/76", ExifReader.FormatShutterAsString(13, 1000));
			Assert.Equal("1.0", ExifReader.FormatShutterAsString(5, 5));
			Assert.Equal((2.5f).ToString(), ExifReader.FormatShutterAsString(5, 2));
		}

		[Fact]
		public void TheCameraTableRescalesFocalLengthsAndIsSavedAndLoaded()
		{
			XMLFocalsDB db = new XMLFocalsDB();
			db.AddItem("Cam One", 5.4f, 35f);
			db.AddItem("", 5f, 30f);	// no name: not added
			Assert.True(db.Save());

			XMLFocalsDB loaded = new XMLFocalsDB();
			Assert.True(loaded.Load());
			// Assert.Single proves that the entry with no name was dropped.
			XMLFocalsDB.XMLItemInfo item = Assert.IsType<XMLFocalsDB.XMLItemInfo>(Assert.Single(loaded.dataItems));
			Assert.Equal("Cam One", item.sCamName);
			Assert.Equal(5.4f, item.focReal, 3);
			Assert.Equal(35f, item.foc35mm, 3);
			// A camera that is not in the table gets back the default passed in, here 10.
			Assert.Equal(10f, loaded.GetCameraFocal("Other", 10f));

			// The reader scales the focal length of that camera by 35/5.4.
			ExifReader er = new ExifReader();
			er.ReadExifFromFile(WriteSample("a.jpg", Sample()));
			// Cam One is in the saved table: 18 × 35 / 5.4 = 116.67, shown as "116.7".
			Assert.Equal((18f * 35f / 5.4f).ToString("0.0"), er.GetFocalAsString(false));

			// A table that cannot be written is reported as not saved.
			string sXml = Path.Combine(TestUtil.BinDir, "Cameras.xml");
			File.Delete(sXml);
			// A folder with the file's name makes the write fail; finally removes it so later
			// tests and Dispose do not meet a folder there.
			Directory.CreateDirectory(sXml);
			try
			{
				Assert.False(db.Save());
			}
			finally
			{
				Directory.Delete(sXml);
			}
		}

		[Fact]
		public void DescriptIonGivesTheCommentOfAFile()
		{
			// Each line is a file name followed by its comment; a name containing a space is
			// quoted.
			File.WriteAllLines(Path.Combine(m_sDir, "descript.ion"), new[] {
				"other.jpg Not this one",
				"\"My Photo.jpg\" Quoted name",
				"IMG_1.JPG Beach at noon" });
			// The name is matched without regard to case: img_1.jpg finds the IMG_1.JPG line.
			Assert.Equal("Beach at noon", CDescriptIon.GetFileDescription(Path.Combine(m_sDir, "img_1.jpg")));
			Assert.Equal("Quoted name", CDescriptIon.GetFileDescription(Path.Combine(m_sDir, "My Photo.jpg")));
			Assert.Equal("", CDescriptIon.GetFileDescription(Path.Combine(m_sDir, "none.jpg")));
			// A folder that does not exist, and so has no descript.ion, gives "".
			Assert.Equal("", CDescriptIon.GetFileDescription(Path.Combine(m_sDir, "empty", "a.jpg")));
		}

		[Fact]
		public void FoldersListIsSavedAndLoaded()
		{
			FoldersList list = new FoldersList();
			// A trailing backslash is stripped when the folder is added, as the loaded value
			// shows.
			list.AddFolder("/photos/2005\\");
			list.AddFolder("/photos/2006");
			list.SaveList();

			FoldersList loaded = new FoldersList();
			loaded.LoadList();
			Assert.Equal(2, loaded.Count);
			Assert.Equal("/photos/2005", loaded[0]);
			Assert.Equal("/photos/2006", loaded[1]);
			// An index past the end gives "" instead of throwing.
			Assert.Equal("", loaded[2]);

			FoldersList drives = new FoldersList();
			drives.LoadDrivesList();
			// The drives list has one entry per logical drive.
			Assert.Equal(Directory.GetLogicalDrives().Length, drives.Count);
		}

		[Fact]
		public void FileSearchGivesPathsThatOpenWithSubfoldersOnlyWhenAsked()
		{
			WriteSample("a.jpg", Sample());
			Directory.CreateDirectory(Path.Combine(m_sDir, "sub"));
			WriteSample(Path.Combine("sub", "b.jpg"), Sample());

			List<string> found = new List<string>();
			FileSearchImpl fs = new FileSearchImpl();
			// The flag is set as a running search would have it; the form test below shows it true
			// while a search is busy.
			fs.m_bProcessing = true;
			fs.m_fProcessFunc = delegate(string f) { found.Add(f); };
			// With false, only the top folder is walked, so only a.jpg is found, not sub/b.jpg.
			fs.processFolderImpl(m_sDir, new[] { "*.jpg" }, false);
			Assert.Single(found);
			using (Image img = Image.FromFile(found[0]))
				Assert.Equal(640, img.Width);

			found.Clear();
			// A trailing backslash on the folder is accepted, and with true the walk also finds
			// sub/b.jpg.
			fs.processFolderImpl(m_sDir + "\\", new[] { "*.jpg" }, true);
			Assert.Equal(2, found.Count);
			Assert.True(new ExifReader().ReadExifFromFile(found[1]));
		}

		// L3
		[Fact]
		public void MessageBoxesShowTheirTextAndGiveTheAnswer()
		{
			using (Form owner = new Form())
			{
				// The message is shown once, with its caption, and answered automatically.
				List<string> shown = TestUtil.AnswerDialogs(() => MsgBox.ShowMessageBox(owner, "Done.", "Info"));
				Assert.Equal(new[] { "Info: Done." }, shown);

				bool bYes = false;
				// Answering "Yes" makes ShowMessageBox return true; "No" below returns false.
				shown = TestUtil.AnswerDialogs(() => bYes = MsgBoxYN.ShowMessageBox(owner, "Delete?", "Confirm"), "Yes");
				Assert.Equal(new[] { "Confirm: Delete?" }, shown);
				Assert.True(bYes);

				TestUtil.AnswerDialogs(() => bYes = MsgBoxYN.ShowMessageBox(owner, "Delete?", "Confirm"), "No");
				Assert.False(bYes);
			}
		}
	}
}
