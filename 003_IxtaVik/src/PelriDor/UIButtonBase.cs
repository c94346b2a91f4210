using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Base of the items a UIBarBase lays out and draws (tool, menu and status bar buttons,
	/// separators). An item is no control: its parent bar forwards the mouse to it and it paints
	/// into the bar's Graphics at Bounds.
	/// </summary>
	public abstract class UIButtonBase : Component
	{
		private UIBarBase m_parent;
		private string m_text = string.Empty;
		private Font m_font;
		private Point m_location = Point.Empty;
		private Size m_size = new Size(25, 22);
		private bool m_visible = true;
		private bool m_enabled = true;
		private bool m_pushed;
		private DrawItemState m_state = DrawItemState.None;

		public event EventHandler Click;

		[Browsable(false)]
		public UIBarBase Parent
		{
			get { return m_parent; }
			set { m_parent = value; }
		}

		public string Text
		{
			get { return m_text; }
			set
			{
				m_text = value == null ? string.Empty : value;
				OnSetText();
			}
		}

		public Font Font
		{
			// Without a font of its own the item takes its bar's font.
			get
			{
				if (m_font != null) return m_font;
				return m_parent != null ? m_parent.Font : Control.DefaultFont;
			}
			set
			{
				m_font = value;
				if (m_parent != null)
					m_parent.ResizeItems();
			}
		}

		[Browsable(false)]
		public Rectangle Bounds
		{
			get { return new Rectangle(m_location, m_size); }
		}

		[Browsable(false)]
		public Point Location
		{
			get { return m_location; }
			set { m_location = value; }
		}

		public Size Size
		{
			get { return m_size; }
			set { m_size = value; }
		}

		public int Width
		{
			get { return m_size.Width; }
			set { m_size.Width = value; }
		}

		public int Height
		{
			get { return m_size.Height; }
			set { m_size.Height = value; }
		}

		public bool Visible
		{
			get { return m_visible; }
			set
			{
				m_visible = value;
				if (m_parent != null)
				{
					m_parent.ResizeItems();
					m_parent.Invalidate();
				}
			}
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				m_enabled = value;
				DrawItem();
			}
		}

		[Browsable(false)]
		public DrawItemState State
		{
			get { return m_state; }
			set
			{
				if (m_state == value) return;
				m_state = value;
				DrawItem();
			}
		}

		[Browsable(false)]
		public bool Pushed
		{
			get { return m_pushed; }
			set { m_pushed = value; }
		}

		[Browsable(false)]
		public bool IsVertical
		{
			get { return m_parent != null && m_parent.IsVertical; }
		}

		[Browsable(false)]
		public UIBarPosition Position
		{
			get { return m_parent != null ? m_parent.Position : UIBarPosition.None; }
		}

		/// <summary>
		/// Repaints the item's area of the parent bar.
		/// </summary>
		public void DrawItem()
		{
			if (m_parent != null)
				m_parent.Invalidate(Bounds);
		}

		public virtual void Draw(Graphics g)
		{
			TzUIDrawManager.DrawManager.DrawBarItemBase(this, g);
		}

		/// <summary>
		/// Sets Size for the parent's layout; the base keeps the size it has.
		/// </summary>
		public virtual void MeasureItem()
		{
		}

		public virtual void OnSetText()
		{
		}

		public virtual void PerformClick(EventArgs e)
		{
			if (m_enabled && Click != null)
				Click(this, e);
		}

		public virtual void OnMouseDown(MouseEventArgs e)
		{
			if (m_enabled && e.Button == MouseButtons.Left)
			{
				m_pushed = true;
				DrawItem();
			}
		}

		public virtual void OnMouseUp(MouseEventArgs e)
		{
			m_pushed = false;
			DrawItem();
		}

		public virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		public virtual void OnMouseEnter(EventArgs e)
		{
			State = m_state | DrawItemState.Selected;
		}

		public virtual void OnMouseLeave(EventArgs e)
		{
			m_pushed = false;
			State = m_state & ~DrawItemState.Selected;
			DrawItem();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_font != null)
			{
				m_font.Dispose();
				m_font = null;
			}
			base.Dispose(disposing);
		}
	}
}
