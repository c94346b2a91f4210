using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Thin divider between bar items; it takes no clicks and no highlight.
	/// </summary>
	public class UIToolSeparator : UIButtonBase
	{
		public override void Draw(Graphics g)
		{
			TzUIDrawManager.DrawManager.DrawBarSeparator(this, g);
		}

		public override void MeasureItem()
		{
			if (IsVertical)
				Height = 8;
			else
				Width = 8;
		}

		public override void PerformClick(EventArgs e)
		{
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
		}

		public override void OnMouseEnter(EventArgs e)
		{
		}
	}
}
