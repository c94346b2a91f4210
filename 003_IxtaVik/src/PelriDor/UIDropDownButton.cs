/*
 * A tool button with a drop-down menu and an optional 10-pixel arrow strip on its right edge that
 * separates opening the menu from clicking the button. With UseCustomButton set, MeasureItem
 * widens the item by 10 pixels and Draw paints the arrow. A mouse press then opens the menu only
 * inside that strip, unless UseSameAction is set. PerformClick drops the click whenever the cursor
 * is over the strip.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	public class UIDropDownButton : UIDropDownButtonBase
	{
		#region Variables
		private Container components;
		private bool m_useSameAction		=	false;
		private bool m_useCustomButton		=	true;
		#endregion

		#region Constructors and Destructors
		public UIDropDownButton(string text) : base(text)
		{
			Text = text;
			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		
		#region Properties
		public bool UseCustomButton
		{
			get
			{
				return m_useCustomButton;
			}
			set
			{
				m_useCustomButton = value;
				DrawItem();
			}
		}

		public bool UseSameAction
		{
			get
			{
				return m_useSameAction;
			}
			set
			{
				m_useSameAction = value;
			}
		}

		/// <summary>
		/// The getter reports Expanded, that is, whether the menu is showing, while the setter
		/// writes the base Pushed flag.
		/// </summary>
		new public bool Pushed
		{
			get
			{
				return base.Expanded;
			}
			set
			{
				base.Pushed = value;
			}
		}
		#endregion

		#region Methods
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public override void OnMouseDown(MouseEventArgs e)
		{
			if(m_useCustomButton)
			{
				// The mouse point is tested against the strip rectangle, which is built in the
				// parent's coordinates.
				if(GetButtonRectangle().Contains(e.X, e.Y) || m_useSameAction)
				{
					base.OnMouseDown (e);
				}
			}
			else
			{
				base.OnMouseDown (e);
			}
			
			// The item is marked pushed and redrawn after every press, even when the menu was not
			// opened.
			Pushed = true;
			DrawItem();
		}
		
		public override void PerformClick(EventArgs e)
		{
			// The cursor position is converted to the parent's client space to match
			// GetButtonRectangle.
			if(GetButtonRectangle().Contains(Parent.PointToClient(Cursor.Position)))
			{
				return;
			}
			
			base.PerformClick (e);
		}

		public override void Draw(Graphics g)
		{
			base.Draw (g);

			if(m_useCustomButton)
			{
				TzUIDrawManager.DrawManager.DrawBarDropDownButton(this, g);
			}
		}

		public override void MeasureItem()
		{
			base.MeasureItem ();
			if(m_useCustomButton)
			{
				// The extra 10 pixels equal the width of the strip returned by GetButtonRectangle.
				Size = new Size(Size.Width + 10, Size.Height);
			}
		}

		public override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
		}
		
		/// <summary>
		/// Built from Location, so it is in the parent's coordinates. For Location (40, 2), Width
		/// 30 and Height 22, it spans X 60 to 69 and Y 2 to 23.
		/// </summary>
		public Rectangle GetButtonRectangle()
		{
			Point p = Location;
			return new Rectangle(p.X + Width - 10 , Location.Y, 10, Height);
		}

		#endregion
	}
}
