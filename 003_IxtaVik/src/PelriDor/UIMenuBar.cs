using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// The bar manager's one menu bar: holds UIMenuButtons and takes the full length of its
	/// container (UIBarBase.ResizeItems).
	/// </summary>
	[TypeConverter(typeof(UIMenuBarConverter))]
	public class UIMenuBar : UIBarBase
	{
		public UIMenuBar()
		{
			this.Name = "MenuBar";
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			TzUIDrawManager.DrawManager.DrawMenuBar(this, pe);

			for (int i = 0; i < Items.Count; i++)
			{
				if (Items[i].Visible)
					Items[i].Draw(pe.Graphics);
			}
		}
	}
}
