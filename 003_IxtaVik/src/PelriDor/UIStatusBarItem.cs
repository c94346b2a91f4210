/*
 * A status bar cell, 100 pixels wide by default. Setting its border style, value, splitter or
 * alignment stores the value and redraws the cell, while TzUIDrawManager's DrawStatusBarItem does
 * the painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
	public class UIStatusBarItem : UIButtonBase
	{
		private StringAlignment m_alignment = StringAlignment.Near;
		private UIStatusBarItemBorderStyle m_borderSyle = UIStatusBarItemBorderStyle.Line;
		private string m_value		= string.Empty;
		private string m_stplitter	= " : ";


		public UIStatusBarItem()
		{
			Width = 100;
		}
				
		public UIStatusBarItemBorderStyle BorderStyle
		{
			get { return m_borderSyle;}
			set 
			{ 
				m_borderSyle = value;
				DrawItem();
			}
		}

		public string Value
		{
			get {return m_value;}
			set 
			{
				m_value = value;
				DrawItem();
			}
		}

		public string Splitter
		{
			get {return m_stplitter;}
			set
			{
				m_stplitter = value;
				DrawItem();
			}
		}

		public StringAlignment Alignment
		{
			get {return m_alignment;}
			set 
			{
				m_alignment = value;
				DrawItem();
			}
		}

		public override void OnSetText()
		{
			base.OnSetText ();
			DrawItem();
		}

		/// <summary>
		/// base.Draw is not called here, so the draw manager paints the whole item.
		/// </summary>
		public override  void Draw(Graphics g)
		{
			TzUIDrawManager.DrawManager.DrawStatusBarItem(this, g);
		}
	}
}
