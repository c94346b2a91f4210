using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// A separator line across the middle of the control, with an optional localized caption at
	/// its start.
	/// </summary>
	public class Line : Control
	{
		private Color m_LineColor = SystemColors.ControlDark;
		private LineOrientation m_LineOrientation = LineOrientation.Gorizontal;
		private DashStyle m_LineStyle = DashStyle.Solid;
		private int m_LineWidth = 1;
		private TzLocalizationString m_Caption;

		public Line()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
			TabStop = false;
			m_Caption = new TzLocalizationString(String.Empty);
			m_Caption.LocalizeString += new TzLocalizeStringEventHandler(Caption_LocalizeString);
		}

		public string Caption
		{
			get { return m_Caption.Text; }
			set { m_Caption.Text = value; Invalidate(); }
		}

		public int TextID
		{
			get { return m_Caption.LocalizationID; }
			set { m_Caption.LocalizationID = value; }
		}

		public Color LineColor
		{
			get { return m_LineColor; }
			set { m_LineColor = value; Invalidate(); }
		}

		public LineOrientation LineOrientation
		{
			get { return m_LineOrientation; }
			set { m_LineOrientation = value; Invalidate(); }
		}

		public DashStyle LineStyle
		{
			get { return m_LineStyle; }
			set { m_LineStyle = value; Invalidate(); }
		}

		public int LineWidth
		{
			get { return m_LineWidth; }
			set { m_LineWidth = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			using (Pen pen = new Pen(m_LineColor, m_LineWidth))
			{
				pen.DashStyle = m_LineStyle;
				if (m_LineOrientation == LineOrientation.Vertical)
				{
					e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
					return;
				}
				int start = 0;
				if (!String.IsNullOrEmpty(Caption))
				{
					Size size = TextRenderer.MeasureText(Caption, Font);
					TextRenderer.DrawText(e.Graphics, Caption, Font, new Point(0, (Height - size.Height) / 2), ForeColor);
					start = size.Width + 2;
				}
				e.Graphics.DrawLine(pen, start, Height / 2, Width, Height / 2);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Caption != null)
			{
				m_Caption.LocalizeString -= new TzLocalizeStringEventHandler(Caption_LocalizeString);
				m_Caption.Dispose();
				m_Caption = null;
			}
			base.Dispose(disposing);
		}

		private void Caption_LocalizeString(object sender, TzLocalizeEventArgs args)
		{
			Invalidate();
		}
	}
}
