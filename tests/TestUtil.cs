using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The forms share one UI thread's state under Mono, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// The EXIF values of a test image; a null or zero value is left out of the file.
	/// </summary>
	public class ExifData
	{
		public string Model;
		public int Iso;
		public int ExposureNum, ExposureDen;
		public int FNumberNum, FNumberDen;
		public int FocalNum, FocalDen;
		public int Flash = -1;
		public int Metering = -1;
		public string DateOrig;
		public string Comment;
	}

	public static class TestUtil
	{
		/// <summary>
		/// The folder of the parts' assemblies, where they keep their files.
		/// </summary>
		public static string BinDir
		{
			get { return Path.GetDirectoryName(typeof(Misc.Utils).Assembly.Location); }
		}

		public static string NewTempDir()
		{
			string sDir = Path.Combine(Path.GetTempPath(), "pt-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sDir);
			return sDir;
		}

		/// <summary>
		/// Writes a JPEG of the given size, filled with a colour, with an APP1 EXIF segment of
		/// the given values.
		/// </summary>
		public static void WriteJpeg(string sPath, int nWidth, int nHeight, ExifData exif, Action<Graphics> fPaint = null)
		{
			byte[] jpeg;
			using (Bitmap bmp = new Bitmap(nWidth, nHeight))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.SteelBlue);
					if (fPaint != null)
						fPaint(g);
				}
				using (MemoryStream ms = new MemoryStream())
				{
					bmp.Save(ms, ImageFormat.Jpeg);
					jpeg = ms.ToArray();
				}
			}
			using (FileStream fs = File.Create(sPath))
			{
				fs.Write(jpeg, 0, 2);
				if (exif != null)
				{
					byte[] tiff = BuildTiff(exif);
					int nLen = tiff.Length + 8;
					fs.Write(new byte[] { 0xFF, 0xE1, (byte)(nLen >> 8), (byte)nLen }, 0, 4);
					fs.Write(Encoding.ASCII.GetBytes("Exif\0\0"), 0, 6);
					fs.Write(tiff, 0, tiff.Length);
				}
				fs.Write(jpeg, 2, jpeg.Length - 2);
			}
		}

		private class Entry
		{
			public ushort Tag, Type;
			public int Count;
			public byte[] Data;
		}

		/// <summary>
		/// Writes a black 8-bit grey TIFF of the given size whose own IFDs hold the EXIF values.
		/// </summary>
		public static void WriteTiff(string sPath, int nWidth, int nHeight, ExifData exif)
		{
			File.WriteAllBytes(sPath, BuildTiff(exif, nWidth, nHeight));
		}

		private static byte[] BuildTiff(ExifData e, int nWidth = 0, int nHeight = 0)
		{
			List<Entry> ifd0 = new List<Entry>();
			List<Entry> sub = new List<Entry>();
			if (e.Model != null) ifd0.Add(Ascii(0x0110, e.Model));
			// An image has its tags in IFD0, in order, and one strip of pixels after the IFDs.
			Entry strip = Long(0x0111, 0);
			if (nWidth > 0)
			{
				ifd0.InsertRange(0, new[] { Long(0x0100, nWidth), Long(0x0101, nHeight), Short(0x0102, 8), Short(0x0103, 1), Short(0x0106, 1) });
				ifd0.AddRange(new[] { strip, Short(0x0115, 1), Long(0x0116, nHeight), Long(0x0117, nWidth * nHeight) });
			}
			if (e.ExposureDen != 0) sub.Add(Rational(0x829A, e.ExposureNum, e.ExposureDen));
			if (e.FNumberDen != 0) sub.Add(Rational(0x829D, e.FNumberNum, e.FNumberDen));
			if (e.Iso != 0) sub.Add(Short(0x8827, e.Iso));
			if (e.DateOrig != null) sub.Add(Ascii(0x9003, e.DateOrig));
			if (e.Metering >= 0) sub.Add(Short(0x9207, e.Metering));
			if (e.Flash >= 0) sub.Add(Short(0x9209, e.Flash));
			if (e.FocalDen != 0) sub.Add(Rational(0x920A, e.FocalNum, e.FocalDen));
			if (e.Comment != null)
			{
				byte[] text = Encoding.ASCII.GetBytes(e.Comment);
				byte[] data = new byte[8 + text.Length];
				Encoding.ASCII.GetBytes("ASCII").CopyTo(data, 0);
				text.CopyTo(data, 8);
				sub.Add(new Entry { Tag = 0x9286, Type = 7, Count = data.Length, Data = data });
			}
			// IFD0 points at the EXIF sub-IFD, which follows it.
			Entry ptr = new Entry { Tag = 0x8769, Type = 4, Count = 1, Data = new byte[4] };
			ifd0.Add(ptr);

			int nIfd0Size = 2 + 12 * ifd0.Count + 4 + DataSize(ifd0);
			BitConverter.GetBytes(8 + nIfd0Size).CopyTo(ptr.Data, 0);
			BitConverter.GetBytes(8 + nIfd0Size + 2 + 12 * sub.Count + 4 + DataSize(sub)).CopyTo(strip.Data, 0);

			MemoryStream ms = new MemoryStream();
			ms.Write(new byte[] { (byte)'I', (byte)'I', 42, 0, 8, 0, 0, 0 }, 0, 8);
			WriteIfd(ms, ifd0);
			WriteIfd(ms, sub);
			ms.Write(new byte[nWidth * nHeight], 0, nWidth * nHeight);
			return ms.ToArray();
		}

		private static int DataSize(List<Entry> entries)
		{
			int n = 0;
			foreach (Entry en in entries)
				if (en.Data.Length > 4)
					n += (en.Data.Length + 1) & ~1;
			return n;
		}

		private static void WriteIfd(MemoryStream ms, List<Entry> entries)
		{
			int nStart = (int)ms.Length;
			int nData = nStart + 2 + 12 * entries.Count + 4;
			BinaryWriter w = new BinaryWriter(ms);
			w.Write((ushort)entries.Count);
			List<byte[]> extra = new List<byte[]>();
			foreach (Entry en in entries)
			{
				w.Write(en.Tag);
				w.Write(en.Type);
				w.Write(en.Count);
				if (en.Data.Length <= 4)
				{
					byte[] v = new byte[4];
					en.Data.CopyTo(v, 0);
					w.Write(v);
				}
				else
				{
					w.Write(nData);
					nData += (en.Data.Length + 1) & ~1;
					extra.Add(en.Data);
				}
			}
			w.Write(0);
			foreach (byte[] d in extra)
			{
				w.Write(d);
				if ((d.Length & 1) != 0)
					w.Write((byte)0);
			}
			w.Flush();
		}

		private static Entry Ascii(ushort tag, string s)
		{
			byte[] d = Encoding.ASCII.GetBytes(s + "\0");
			return new Entry { Tag = tag, Type = 2, Count = d.Length, Data = d };
		}

		private static Entry Short(ushort tag, int v)
		{
			return new Entry { Tag = tag, Type = 3, Count = 1, Data = BitConverter.GetBytes((ushort)v) };
		}

		private static Entry Long(ushort tag, int v)
		{
			return new Entry { Tag = tag, Type = 4, Count = 1, Data = BitConverter.GetBytes(v) };
		}

		private static Entry Rational(ushort tag, int num, int den)
		{
			byte[] d = new byte[8];
			BitConverter.GetBytes(num).CopyTo(d, 0);
			BitConverter.GetBytes(den).CopyTo(d, 4);
			return new Entry { Tag = tag, Type = 5, Count = 1, Data = d };
		}

		/// <summary>
		/// Runs the action and answers each modal window that it opens. Each time a window comes
		/// on top, fAnswer is asked first; when it gives false, the button with the text sButton
		/// is clicked, or the window is closed when it has none. The titles and label texts of
		/// the windows are given back, each window once.
		/// </summary>
		public static List<string> AnswerDialogs(Action action, string sButton = "OK", Func<Form, bool> fAnswer = null)
		{
			List<string> shown = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			Form lastTop = null;
			Exception failure = null;
			DateTime since = DateTime.Now;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 50;
			timer.Tick += delegate
			{
				Form top = null;
				foreach (Form f in Application.OpenForms.Cast())
					if (f.Modal && f.Visible)
						top = f;
				if (top == null || top == lastTop)
				{
					// A window that stays on top for long is closed, so a test can't hang.
					if (top != null && (DateTime.Now - since).TotalSeconds > 10)
						top.Close();
					return;
				}
				lastTop = top;
				since = DateTime.Now;
				if (seen.Add(top))
					shown.Add(top.Text + ": " + LabelText(top));
				top.BeginInvoke((MethodInvoker)delegate
				{
					try
					{
						if (fAnswer != null && fAnswer(top))
							return;
					}
					catch (Exception e)
					{
						if (failure == null)
							failure = e;
					}
					Button b = FindButton(top, sButton);
					if (b != null)
						b.PerformClick();
					else
						top.Close();
				});
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			// A failed check in fAnswer fails the test.
			if (failure != null)
				throw new Exception("Answering a dialog failed", failure);
			return shown;
		}

		private static IEnumerable<Form> Cast(this FormCollection forms)
		{
			foreach (Form f in forms)
				yield return f;
		}

		private static string LabelText(Control c)
		{
			string s = "";
			foreach (Control child in c.Controls)
			{
				if (child is Label)
					s += child.Text;
				s += LabelText(child);
			}
			return s;
		}

		public static Button FindButton(Control c, string sText)
		{
			foreach (Control child in c.Controls)
			{
				if (child is Button && child.Text == sText)
					return (Button)child;
				Button b = FindButton(child, sText);
				if (b != null)
					return b;
			}
			return null;
		}

		/// <summary>
		/// Selects a folder in the tree of the open folder dialog, as a user clicks it: the nodes
		/// on its path are opened from "My Computer" down.
		/// </summary>
		public static void SelectFolder(Form dlg, string sFolder)
		{
			foreach (Control c in dlg.Controls)
			{
				TreeView tree = c as TreeView;
				if (tree != null)
					tree.SelectedNode = FindNode(tree.Nodes, sFolder);
			}
		}

		private static TreeNode FindNode(TreeNodeCollection nodes, string sFolder)
		{
			foreach (TreeNode node in nodes)
			{
				string sPath = (string)node.GetType().GetField("realPath", System.Reflection.BindingFlags.Instance
					| System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(node);
				if (sPath == sFolder)
					return node;
				if (node.Text == "Desktop" || node.Text == "My Computer" || (sPath != null && sFolder.StartsWith(sPath.TrimEnd('/') + "/")))
				{
					node.Expand();
					TreeNode found = FindNode(node.Nodes, sFolder);
					if (found != null)
						return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Types the path into the open file dialog's name box and clicks Open.
		/// </summary>
		public static void ChooseFile(Form dlg, string sPath)
		{
			foreach (Control c in dlg.Controls)
			{
				ComboBox box = c as ComboBox;
				if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown && box.GetType() == typeof(ComboBox))
					box.Text = sPath;
			}
			FindButton(dlg, "Open").PerformClick();
		}

		/// <summary>
		/// A private field of a form, as its designer named it.
		/// </summary>
		public static T Field<T>(object o, string sName)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField(sName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (fi != null)
					return (T)fi.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, sName);
		}

		/// <summary>
		/// Calls a private method of a form, such as a designer-wired handler.
		/// </summary>
		public static object Call(object o, string sName, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (mi.Name == sName && mi.GetParameters().Length == args.Length)
						return mi.Invoke(o, args);
			}
			throw new MissingMethodException(o.GetType().Name, sName);
		}

		/// <summary>
		/// Makes the handles of all the controls of a form that is not shown, so that its
		/// lists and worker calls behave as on the screen.
		/// </summary>
		public static void CreateHandles(Control c)
		{
			foreach (Control child in c.Controls)
			{
				Assert.NotEqual(IntPtr.Zero, child.Handle);
				CreateHandles(child);
			}
		}

		/// <summary>
		/// Waits, handling the UI thread's work, until the folder search of a window
		/// (m_fSearch) has ended and its status label says "Ready".
		/// </summary>
		public static void WaitReady(Form f, int nSeconds)
		{
			Misc.FileSearchImpl fs = Field<Misc.FileSearchImpl>(f, "m_fSearch");
			Label status = Field<Label>(f, "labelStatus");
			DateTime end = DateTime.Now.AddSeconds(nSeconds);
			do
				Pump(50);
			while ((fs.m_bProcessing || status.Text != "Ready") && DateTime.Now < end);
			Assert.Equal("Ready", status.Text);
		}

		/// <summary>
		/// Lets the UI thread handle what is waiting, such as Invoke calls from a worker.
		/// </summary>
		public static void Pump(int nMs = 0)
		{
			DateTime end = DateTime.Now.AddMilliseconds(nMs);
			do
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			} while (DateTime.Now < end);
		}
	}
}
