// Stand-in for Stimulsoft.Controls, a commercial WinForms control set that no registry serves.
// Each control sits on the nearest WinForms control and offers only the members that the
// project's forms call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Controls
{
	/// <summary>
	/// A button that draws its face without its caption and then the caption, centred on the
	/// whole face: Mono draws none in a button lower than about 22 px.
	/// </summary>
	public class StiButton : Button
	{
		private bool m_bPaintingFace;

		public override string Text
		{
			get { return m_bPaintingFace ? "" : base.Text; }
			set { base.Text = value; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			m_bPaintingFace = true;
			base.OnPaint(e);
			m_bPaintingFace = false;
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
				TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
		}
	}

	public class StiTextBox : TextBox
	{
	}

	public class StiRichTextBox : RichTextBox
	{
	}

	public class StiCheckBox : CheckBox
	{
	}

	public class StiRadioButton : RadioButton
	{
		public bool Flat
		{
			get { return FlatStyle == FlatStyle.Flat; }
			set { FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }
		}
	}

	/// <summary>
	/// A flat button of a tool bar; with Style Separator it is drawn as a vertical line and takes
	/// no clicks.
	/// </summary>
	public class StiToolButton : StiButton
	{
		private ToolBarButtonStyle m_nStyle = ToolBarButtonStyle.PushButton;
		private bool m_bDraw3D = true;

		public StiToolButton()
		{
			FlatStyle = FlatStyle.Flat;
			FlatAppearance.BorderSize = 0;
		}

		public ToolBarButtonStyle Style
		{
			get { return m_nStyle; }
			set { m_nStyle = value; Enabled = value != ToolBarButtonStyle.Separator; Invalidate(); }
		}

		public bool Draw3DButton
		{
			get { return m_bDraw3D; }
			set { m_bDraw3D = value; FlatAppearance.BorderSize = value ? 1 : 0; }
		}

		/// <summary>
		/// Shown below the button when it is clicked.
		/// </summary>
		public ContextMenu DropDownMenu;

		public bool HotDragDrop;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			if (DropDownMenu != null)
				DropDownMenu.Show(this, new Point(0, Height));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			if (m_nStyle != ToolBarButtonStyle.Separator)
			{
				base.OnPaint(e);
				return;
			}
			e.Graphics.Clear(Parent != null ? Parent.BackColor : BackColor);
			int x = Width / 2;
			e.Graphics.DrawLine(SystemPens.ControlDark, x, 2, x, Height - 3);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 2, x + 1, Height - 3);
		}
	}

	/// <summary>
	/// A tool bar: a panel whose buttons, docked to its left, line up in a row.
	/// </summary>
	public class StiToolBar : Panel
	{
	}

	/// <summary>
	/// A panel that draws a group frame with its caption.
	/// </summary>
	public class StiGroupBox : Panel
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			int nTextH = Font.Height;
			Size szText = TextRenderer.MeasureText(Text, Font);
			Rectangle rc = new Rectangle(0, nTextH / 2, Width - 1, Height - nTextH / 2 - 1);
			e.Graphics.DrawRectangle(SystemPens.ControlDark, rc);
			if (Text.Length > 0)
			{
				Rectangle rcText = new Rectangle(6, 0, szText.Width, nTextH);
				using (Brush br = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(br, rcText);
				TextRenderer.DrawText(e.Graphics, Text, Font, rcText, ForeColor);
			}
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}

	/// <summary>
	/// A caption followed by a horizontal line.
	/// </summary>
	public class StiGroupLine : Panel
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size szText = TextRenderer.MeasureText(Text, Font);
			TextRenderer.DrawText(e.Graphics, Text, Font, new Point(0, 0), ForeColor);
			int y = szText.Height / 2;
			int x = Text.Length > 0 ? szText.Width + 2 : 0;
			e.Graphics.DrawLine(SystemPens.ControlDark, x, y, Width, y);
			e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, Width, y + 1);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}
	}

	/// <summary>
	/// A scrolling panel of controls.
	/// </summary>
	public class StiOutlookBar : Panel
	{
	}

	public class StiTabPage : TabPage
	{
		/// <summary>
		/// Shown when the page's tab is clicked with the right mouse button.
		/// </summary>
		public ContextMenu TitleContextMenu;
	}

	/// <summary>
	/// A tab control; PositionAtBottom puts the tabs below the pages.
	/// </summary>
	public class StiTabControl : TabControl
	{
		public bool PositionAtBottom
		{
			get { return Alignment == TabAlignment.Bottom; }
			set { Alignment = value ? TabAlignment.Bottom : TabAlignment.Top; }
		}

		/// <summary>
		/// Handed on to each page, which scrolls its own controls.
		/// </summary>
		public bool AutoScroll
		{
			get { return m_bAutoScroll; }
			set
			{
				m_bAutoScroll = value;
				foreach (TabPage page in TabPages)
					page.AutoScroll = value;
			}
		}
		private bool m_bAutoScroll;

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is TabPage)
				((TabPage)e.Control).AutoScroll = m_bAutoScroll;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Right)
				return;
			for (int i = 0; i < TabCount; i++)
			{
				StiTabPage page = TabPages[i] as StiTabPage;
				if (page != null && page.TitleContextMenu != null && GetTabRect(i).Contains(e.Location))
					page.TitleContextMenu.Show(this, e.Location);
			}
		}
	}

	/// <summary>
	/// A drop-down list of colours, each drawn with its swatch; a colour that is set and not in
	/// the list is added to it.
	/// </summary>
	public class StiColorBox : ComboBox
	{
		public StiColorBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			foreach (KnownColor kc in Enum.GetValues(typeof(KnownColor)))
			{
				Color c = Color.FromKnownColor(kc);
				if (!c.IsSystemColor && c.A == 255)
					Items.Add(c);
			}
		}

		public Color SelectedColor
		{
			get { return SelectedItem is Color ? (Color)SelectedItem : Color.Empty; }
			set
			{
				for (int i = 0; i < Items.Count; i++)
				{
					if (((Color)Items[i]).ToArgb() == value.ToArgb())
					{
						SelectedIndex = i;
						return;
					}
				}
				SelectedIndex = Items.Add(value);
			}
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				Color c = (Color)Items[e.Index];
				Rectangle rcSwatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
				using (Brush br = new SolidBrush(c))
					e.Graphics.FillRectangle(br, rcSwatch);
				e.Graphics.DrawRectangle(Pens.Black, rcSwatch);
				string sName = c.IsNamedColor ? c.Name : string.Format("#{0:X6}", c.ToArgb() & 0xFFFFFF);
				TextRenderer.DrawText(e.Graphics, sName, Font, new Point(rcSwatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
			}
			e.DrawFocusRectangle();
		}
	}

	/// <summary>
	/// A drop-down list of the installed font families; SelectedFont is a regular font of the
	/// chosen family at the box's font size.
	/// </summary>
	public class StiFontBox : ComboBox
	{
		public StiFontBox()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			foreach (FontFamily ff in FontFamily.Families)
				Items.Add(ff.Name);
		}

		public Font SelectedFont
		{
			get
			{
				if (SelectedItem == null)
					return null;
				return new Font((string)SelectedItem, Font.Size);
			}
			set
			{
				if (value == null)
					return;
				int nIndex = FindStringExact(value.FontFamily.Name);
				if (nIndex == -1)
					nIndex = Items.Add(value.FontFamily.Name);
				SelectedIndex = nIndex;
			}
		}
	}

	/// <summary>
	/// A text box with a button at its right edge that raises ButtonClick.
	/// </summary>
	public class StiButtonEdit : TextBox
	{
		private Button m_cButton = new StiButton();

		public event EventHandler ButtonClick;

		public StiButtonEdit()
		{
			m_cButton.Dock = DockStyle.Right;
			m_cButton.Width = 20;
			m_cButton.Text = "...";
			m_cButton.Cursor = Cursors.Default;
			m_cButton.Click += delegate(object sender, EventArgs e)
			{
				if (ButtonClick != null)
					ButtonClick(this, e);
			};
			Controls.Add(m_cButton);
		}

		public Image ButtonIcon
		{
			get { return m_cButton.Image; }
			set { m_cButton.Image = value; m_cButton.Text = value == null ? "..." : ""; }
		}

		public int ButtonWidth
		{
			get { return m_cButton.Width; }
			set { m_cButton.Width = value; }
		}

		public bool Flat
		{
			get { return m_cButton.FlatStyle == FlatStyle.Flat; }
			set { m_cButton.FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }
		}
	}
}
