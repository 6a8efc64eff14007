// Stand-in for Framework.Controls.XpProgressBar, a progress bar control that no registry
// serves: it draws Position between PositionMin and PositionMax as a gradient bar with its Text.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Framework.Controls
{
	public enum GradientMode
	{
		Vertical,
		Horizontal
	}

	public class XpProgressBar : Control
	{
		private int m_nPosition = 0;
		private int m_nPositionMin = 0;
		private int m_nPositionMax = 100;

		public Color ColorBackGround = Color.White;
		public Color ColorBarBorder = Color.FromArgb(170, 240, 170);
		public Color ColorBarCenter = Color.FromArgb(10, 150, 10);
		public Color ColorText = Color.Black;
		public GradientMode GradientStyle = GradientMode.Vertical;
		/// <summary>
		/// The bar is drawn in steps of SteepWidth pixels with SteepDistance pixels between them.
		/// </summary>
		public byte SteepDistance = 2;
		public byte SteepWidth = 6;
		/// <summary>
		/// Opacity of the text's shadow, 0 for none.
		/// </summary>
		public byte TextShadowAlpha = 150;

		public XpProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public int Position
		{
			get { return m_nPosition; }
			set
			{
				m_nPosition = Math.Max(m_nPositionMin, Math.Min(m_nPositionMax, value));
				Invalidate();
			}
		}

		public int PositionMin
		{
			get { return m_nPositionMin; }
			set { m_nPositionMin = value; Invalidate(); }
		}

		public int PositionMax
		{
			get { return m_nPositionMax; }
			set { m_nPositionMax = value; Invalidate(); }
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle rc = new Rectangle(0, 0, Width - 1, Height - 1);
			using (Brush brBack = new SolidBrush(ColorBackGround))
				g.FillRectangle(brBack, rc);

			int nRange = m_nPositionMax - m_nPositionMin;
			int nBarWidth = nRange > 0 ? (Width - 2) * (m_nPosition - m_nPositionMin) / nRange : 0;
			if (nBarWidth > 0 && Height > 2)
			{
				Rectangle rcBar = new Rectangle(1, 1, nBarWidth, Height - 2);
				LinearGradientMode mode = GradientStyle == GradientMode.Vertical ?
					LinearGradientMode.Vertical : LinearGradientMode.Horizontal;
				using (LinearGradientBrush br = new LinearGradientBrush(rcBar, ColorBarBorder, ColorBarCenter, mode))
				{
					ColorBlend blend = new ColorBlend();
					blend.Colors = new Color[] { ColorBarBorder, ColorBarCenter, ColorBarBorder };
					blend.Positions = new float[] { 0f, 0.5f, 1f };
					br.InterpolationColors = blend;
					int nStep = SteepWidth + SteepDistance;
					if (SteepWidth == 0 || nStep == 0)
						g.FillRectangle(br, rcBar);
					else
						for (int x = rcBar.Left; x < rcBar.Right; x += nStep)
							g.FillRectangle(br, x, rcBar.Top, Math.Min(SteepWidth, rcBar.Right - x), rcBar.Height);
				}
			}
			g.DrawRectangle(SystemPens.ControlDark, rc);

			if (Text.Length > 0)
			{
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				sf.LineAlignment = StringAlignment.Center;
				if (TextShadowAlpha > 0)
				{
					using (Brush brShadow = new SolidBrush(Color.FromArgb(TextShadowAlpha, Color.White)))
						g.DrawString(Text, Font, brShadow, new RectangleF(1, 1, Width, Height), sf);
				}
				using (Brush brText = new SolidBrush(ColorText))
					g.DrawString(Text, Font, brText, new RectangleF(0, 0, Width, Height), sf);
			}
		}
	}
}
