using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	public enum UISplitterType
	{
		Vertical,
		Horizontal
	}

	/// <summary>
	/// How far the splitter was dragged, in pixels.
	/// </summary>
	public class UISplitterEventArgs : EventArgs
	{
		public int dx;
		public int dy;

		public UISplitterEventArgs(int dx, int dy)
		{
			this.dx = dx;
			this.dy = dy;
		}
	}

	public delegate void UISplitterEventHandler(object sender, UISplitterEventArgs args);

	/// <summary>
	/// Bar between two panes that the owner places itself. Dragging it raises OnSplit with the
	/// offset when the mouse is released; the owner moves the panes. The splitter's new position
	/// in its parent (Left for a vertical one, Top for a horizontal one) is kept between MinExtra
	/// and MinSize.
	/// </summary>
	public class UISplitter : Control
	{
		private UISplitterType m_type = UISplitterType.Vertical;
		private int m_minExtra;
		private int m_minSize = int.MaxValue;
		private bool m_moving;
		private Point m_startPoint;

		public event UISplitterEventHandler OnSplit;

		public UISplitter(Control owner)
		{
			TabStop = false;
			SplitterType = UISplitterType.Vertical;
		}

		public UISplitterType SplitterType
		{
			get { return m_type; }
			set
			{
				m_type = value;
				Cursor = (m_type == UISplitterType.Vertical) ? Cursors.VSplit : Cursors.HSplit;
			}
		}

		public int MinExtra
		{
			get { return m_minExtra; }
			set { m_minExtra = value; }
		}

		public int MinSize
		{
			get { return m_minSize; }
			set { m_minSize = value; }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
			{
				m_moving = true;
				m_startPoint = e.Location;
				Capture = true;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (!m_moving) return;
			m_moving = false;
			Capture = false;

			// The splitter stays in place while dragged, so the offset is the mouse's move in its
			// client coordinates.
			Point p = e.Location;
			int dx = 0, dy = 0;
			if (m_type == UISplitterType.Vertical)
				dx = Clamp(Left + p.X - m_startPoint.X) - Left;
			else
				dy = Clamp(Top + p.Y - m_startPoint.Y) - Top;

			if ((dx != 0 || dy != 0) && OnSplit != null)
				OnSplit(this, new UISplitterEventArgs(dx, dy));
		}

		private int Clamp(int position)
		{
			if (position > m_minSize) position = m_minSize;
			if (position < m_minExtra) position = m_minExtra;
			return position;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.FillRectangle(UISchema.Current.BackgroundColor.Brush, ClientRectangle);
			base.OnPaint(e);
		}
	}
}
