/*
 * A menu bar button that owns a context menu and opens it on mouse down beside itself, on the side
 * given by the bar position. m_justOpen marks the press that opened the menu, so the matching
 * mouse up does not close it again, while a mouse up on a later press closes it through
 * CascadeClose. The button keeps its highlight while the menu is shown and drops it through
 * base.OnMouseLeave once the menu hides. Its size is the measured text plus 10 pixels.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor 
{
	public class UIMenuButton : UIButtonBase 
	{
		private Container components = null;
		
		private UIContextMenu m_contextMenu;
		private string m_hotKey = string.Empty;
		private bool m_justOpen;

		public UIMenuButton() 
		{
			// The menu name is the button text with its spaces removed plus "ContextMenu", so
			// "Save As" gives "SaveAsContextMenu".
			m_contextMenu = new UIContextMenu(Text.Replace(" ",string.Empty) + "ContextMenu");
			m_contextMenu.VisibleChanged +=new EventHandler(m_contextMenu_VisibleChanged);
			
			InitializeComponent();
		}

		public UIMenuButton(string text) 
		{
			Text = text;
			
			m_contextMenu = new UIContextMenu(Text.Replace(" ",string.Empty) + "ContextMenu");
			m_contextMenu.VisibleChanged +=new EventHandler(m_contextMenu_VisibleChanged);
			
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		// Items
		public UIContextMenuItemsCollection Items
		{
			get {return m_contextMenu.Items;}
		}		

		// IsPopup
		public bool IsPopup
		{
			get {return m_contextMenu.Visible;}
		}

		// HotKey
		public string HotKey
		{
			get {return m_hotKey;}
		}

		public bool JustOpen
		{
			set{m_justOpen = value;}
		}
				
		public override void OnSetText()
		{
			base.OnSetText ();
			// A new text can change the button's size, so the parent bar lays out its items again
			// before this button is redrawn.
			GetHotKey();

			if(Parent != null)
				Parent.ResizeItems();
			DrawItem();
		}

		protected override void Dispose ( bool disposing )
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

		public override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown (e);

			if(m_contextMenu == null)
				return;

			// MainMenu is set again on every press and is null when the parent is not a UIMenuBar.
			m_contextMenu.MainMenu = Parent as UIMenuBar;

			if(!m_contextMenu.Visible)
			{
				m_justOpen = true;

				switch(Position)
				{
					case UIBarPosition.Top:
					{
						m_contextMenu.Show(Parent.PointToScreen(new Point(this.Location.X, Bounds.Bottom)));
						break;
					}

					case UIBarPosition.Bottom:
					{

						// On a bottom bar the menu opens above the button, raised by its own
						// height. Left and right bars open it beside the button the same way.
						m_contextMenu.Show(Parent.PointToScreen(new Point(this.Location.X, Bounds.Top - m_contextMenu.Height)));
						break;
					}

					case UIBarPosition.Left:
					{
						m_contextMenu.Show(Parent.PointToScreen(new Point(Bounds.Right,Bounds.Top)));
						break;
					}

					case UIBarPosition.Right:
					{
						m_contextMenu.Show(Parent.PointToScreen(new Point(Bounds.Left - m_contextMenu.Width, Bounds.Top)));
						break;
					}

					case UIBarPosition.None:
					{
						// With no bar position, the menu flips above the button when its height
						// would pass the primary screen's bottom. Nothing is shown when the button
						// is not on a form.
						Form parentForm = Parent.FindForm();
						Point pt = Parent.PointToScreen(new Point(this.Bounds.X, this.Bounds.Y));
						
						if ( parentForm != null )
							if (pt.Y + m_contextMenu.Height> Screen.PrimaryScreen.Bounds.Bottom) 
							{
								m_contextMenu.Show(Parent.PointToScreen(new Point(this.Location.X, Bounds.Top - m_contextMenu.Height)));
							}
							else
							{
								m_contextMenu.Show(Parent.PointToScreen(new Point(this.Location.X, Bounds.Bottom)));
							}
						
						break;
					}

					default:
					{
						m_contextMenu.Show(Parent.PointToScreen(new Point(this.Location.X, Bounds.Bottom)));
						break;
					}
				}
			}
		}

		// [OnMeasureItem]
		// ...............
		public override void MeasureItem()
		{
			
			Graphics g = Parent.CreateGraphics();
			StringFormat sf = new StringFormat();
			sf.Alignment  = StringAlignment.Center;
			sf.LineAlignment = StringAlignment.Center;
			if(IsVertical)
				sf.FormatFlags = StringFormatFlags.DirectionVertical;
			else 
				sf.FormatFlags = StringFormatFlags.NoWrap;

			// Measure and add a bit to the size, to adjust to buttonimages.
			Size measureSize = (g.MeasureString(this.Text, this.Font, Parent.ItemsRectangle.Width, sf)).ToSize();
			sf.Dispose();
			g.Dispose();
			if(IsVertical)
				measureSize.Height += 10;
			else
				measureSize.Width += 10;

			this.Size = measureSize;
		}

		// [Draw]
		// ......
		public override void Draw(Graphics g)
		{
			base.Draw (g);
			TzUIDrawManager.DrawManager.DrawBarMenuButton(this, g);
		}

		// MouseEvents
		// ...........
		public override void OnMouseLeave ( EventArgs e )
		{
			// Leaving while the menu is open keeps the highlight, which the VisibleChanged handler
			// clears once the menu hides.
			m_justOpen = false;
			if(m_contextMenu.Visible)
				return;
			base.OnMouseLeave (e);		
		}
		
		public override void OnMouseUp ( MouseEventArgs e )
		{
			base.OnMouseUp (e);
			
			// The first mouse up after the opening press only clears the flag. A mouse up on a
			// later press closes the menu and its submenus.
			if(!m_justOpen)
			{
				if(m_contextMenu.Visible)
				{
					m_contextMenu.CascadeClose();
				}
			} 
			else 
			{
				m_justOpen = false;
			}
		}
		

		public void CloseMenu()
		{
			m_contextMenu.Hide();
			m_justOpen		  = false;
			
			// Only the Selected bit is cleared, and the other state flags are kept.
			State = State & ~(DrawItemState.Selected);

			base.OnMouseLeave(EventArgs.Empty);
		}
		
		private void GetHotKey()
		{
			m_hotKey = string.Empty;
			// Only the first '&' splits the text: "Fi&le" gives the hot key "l", and text with no
			// '&' or ending in '&' gives an empty hot key.
			string[] Values = Text.Split("&".ToCharArray(),2);

			if(Values.Length < 2 || Values[1].Length == 0)
				return;
			else
				m_hotKey = Values[1][0].ToString();
		}

		private void m_contextMenu_VisibleChanged(object sender, EventArgs e)
		{
			if(!m_contextMenu.Visible) 
				base.OnMouseLeave(e);
		}
	}
}
