/*
 * A tool button that owns a context menu and toggles it on each mouse press, placing it next to
 * the button according to the bar position. Items and Expanded both read through to that menu. The
 * menu's VisibleChanged event redraws the button so its look follows the menu's open state, and
 * Dispose unhooks that handler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	public abstract class UIDropDownButtonBase : UIToolButton
	{
		#region Variables
		private UIContextMenu m_contextMenu = null;
		private Container components;
		#endregion

		#region Propertyes
		public UIDropDownButtonBase(string name)
		{
			Text							=	name;

			// The menu is created here and not replaced anywhere in this class, so Items and
			// Expanded read it without a null check.
			m_contextMenu					=	new UIContextMenu(Text + "ContextMenu");
			m_contextMenu.VisibleChanged	+=	new EventHandler(m_contextMenu_VisibleChanged);
		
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

		public UIContextMenuItemsCollection Items
		{
			get
			{
				return m_contextMenu.Items;
			}
		}

		public bool Expanded
		{
			get
			{
				return m_contextMenu.Visible;
			}
		}

		#region Methods
		
		protected override void Dispose( bool disposing )
		{
			if(m_contextMenu != null)
			{
				m_contextMenu.VisibleChanged	-=	new EventHandler(m_contextMenu_VisibleChanged);
			}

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
			// With no menu items, a press does nothing, not even a repaint.
			if(Items.Count == 0)
			{
				return;
			}
			
			if(m_contextMenu != null)
			{
				// The menu is renamed from the parent's name plus this item's index in the parent.
				// For example, parent "bar1" at index 2 gives "bar12DropMenu".
				m_contextMenu.Name					=	Parent.Name + Parent.Items.IndexOf(this).ToString() + "DropMenu";
			}

			// A press on an open menu closes it along with any submenus, so repeated presses
			// alternate between open and closed.
			if(m_contextMenu.Visible)
			{
				m_contextMenu.CascadeClose();
			}
			else
			{
				// Top opens the menu below the button and Bottom above it, shifted up by the menu
				// height. Left opens it to the button's right and Right to its left, shifted by
				// the menu width.
				switch(Position)
				{
					case UIBarPosition.Top:
						m_contextMenu.Show(Parent.PointToScreen( new Point(Location.X, Bounds.Bottom) ));
						break;
					case UIBarPosition.Bottom:
						m_contextMenu.Show(Parent.PointToScreen( new Point(Location.X, Bounds.Top - m_contextMenu.Height) ));
						break;
					case UIBarPosition.Left:
						m_contextMenu.Show(Parent.PointToScreen( new Point(Bounds.Right, Bounds.Top) ));
						break;
					case UIBarPosition.Right:
						m_contextMenu.Show(Parent.PointToScreen( new Point(Bounds.Left - m_contextMenu.Width, Bounds.Top) ));
						break;
					case UIBarPosition.None:
						Form form = Parent.FindForm();
						Point parentPoint = Parent.PointToScreen(new Point(Bounds.X,Bounds.Y));
						// A free-standing bar opens the menu downward unless the button's top plus
						// the menu height passes the primary screen's bottom. With the top at 900,
						// a 200-pixel menu and the screen bottom at 1080, 1100 exceeds 1080, so
						// the menu opens above. Without a form, nothing is shown.
						if(form != null)
						{		
							if(parentPoint.Y+m_contextMenu.Height > Screen.PrimaryScreen.Bounds.Bottom)
							{
								m_contextMenu.Show(Parent.PointToScreen( new Point(Location.X, Bounds.Top - m_contextMenu.Height) ));
								break;
							}
					
							m_contextMenu.Show(Parent.PointToScreen( new Point(Location.X, Bounds.Bottom) ));
						}
						break;
					default:
						m_contextMenu.Show(Parent.PointToScreen( new Point(Location.X, Bounds.Bottom) ));
						break;
				}
			}

			// Repaints the button's area on the parent after opening or closing.
			Parent.Invalidate( Bounds );
		}

		public override void Draw(Graphics g)
		{
			base.Draw (g);
		}

		#endregion

		#region Events
		private void m_contextMenu_VisibleChanged(object sender, EventArgs e)
		{
			DrawItem();
		}
		#endregion
	}
}
