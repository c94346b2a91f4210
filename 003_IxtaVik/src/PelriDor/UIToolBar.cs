using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Docking tool bar; the 10 pixels after its items hold the custom button (chevron).
	/// </summary>
	[TypeConverter(typeof(UIToolBarConverter))]
	public class UIToolBar : UIBarBase
	{
		private bool m_customButtonSelected;

		public UIToolBar()
		{
			this.Name = "ToolBar";
		}

		public UIToolBar(string name, UIBarPosition position)
		{
			this.Name = name;
			this.Position = position;
		}

		/// <summary>
		/// The strip at the end of the bar: the right edge of a horizontal bar, the bottom of a
		/// vertical one.
		/// </summary>
		[Browsable(false)]
		public Rectangle CustomButtonRectangle
		{
			get
			{
				if (IsVertical)
					return new Rectangle(0, Height - 10, Width, 10);
				return new Rectangle(Width - 10, 0, 10, Height);
			}
		}

		[Browsable(false)]
		public bool CustomButtonSelected
		{
			get { return m_customButtonSelected; }
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			TzUIDrawManager.DrawManager.DrawToolBar(this, pe);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SetCustomButtonSelected(CustomButtonRectangle.Contains(e.X, e.Y));
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			SetCustomButtonSelected(false);
		}

		private void SetCustomButtonSelected(bool selected)
		{
			if (m_customButtonSelected == selected) return;
			m_customButtonSelected = selected;
			Invalidate(CustomButtonRectangle);
		}
	}
}
