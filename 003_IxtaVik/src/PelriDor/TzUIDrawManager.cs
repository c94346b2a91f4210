/*
 * Paints every bar-related visual of this UI library with GDI+: plain and menu bars, bar
 * containers, toolbars and their custom button, status bars and their items, buttons, combo boxes,
 * drop-down and menu buttons, separators, context menus and floating windows. All colours, pens,
 * brushes, fonts and sizes are read from UISchema.Current at call time, and the only state is one
 * shared instance exposed through DrawManager. Each Draw method takes the control or item plus a
 * Graphics (or PaintEventArgs), builds any gradient brush it needs from a pair of schema colours
 * and disposes that brush before returning. Context menu items are sized first by
 * MeasureContextMenuItem, then DrawContextMenuBarItem composes DrawItemText, DrawShortcut,
 * MeasureCheckImageBounds, DrawCheckImageBounds, DrawImage and DrawCheck to paint text, shortcut
 * and the glyph column. DrawStatusBar leaves a clip region on the Graphics that limits later
 * painting in the same paint pass.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Xml.Serialization;

using DiagnosticsTrace = System.Diagnostics.Trace;



namespace PelriDor
{
	/// <summary>
	/// Implements the five drawing interfaces so bars, bar items, menu bars and float windows can
	/// all be painted through one object; since it keeps no per-instance fields, every instance
	/// draws the same way.
	/// </summary>
	public class TzUIDrawManager : ITzUIDrawMenuBarItem, ITzUIDrawBar, ITzUIDrawBarItem, ITZUIDrawMenuBar, ITZUIDrawFloatWindow 
	{
		/// <summary>
		/// Created once when the type initializes; DrawManager hands out this instance, though the
		/// public constructor can still make others that behave identically.
		/// </summary>
		private static TzUIDrawManager m_drawManager = new TzUIDrawManager();

		public static TzUIDrawManager DrawManager
		{
			get { return m_drawManager; }
		}

		public TzUIDrawManager()
		{
		}

		/// <summary>
		/// Has an empty body, so calling it changes nothing; all graphics objects come from
		/// UISchema.Current instead.
		/// </summary>
		public void InitializeGraphicsObjects()
		{
		}

		/// <summary>
		/// Rysuje prosty pasek narzêdziowy.
		/// </summary>
		/// <param name="bar">Pasek.</param>
		/// <param name="pe">Argumenty zdarzenia.</param>
		public void DrawBar(UIBarBase bar, PaintEventArgs pe)
		{
			// The brush factory is swapped by orientation, GetHGBrush for a vertical bar and
			// GetVGBrush for a horizontal one, so the gradient direction follows the bar's layout.
			LinearGradientBrush grBrush;
			if (bar.IsVertical)
				grBrush= UISchema.Current.BarBeginColor.GetHGBrush(UISchema.Current.BarEndColor,bar.ClientRectangle) ;
			else
				grBrush= UISchema.Current.BarBeginColor.GetVGBrush(UISchema.Current.BarEndColor,bar.ClientRectangle) ;
			pe.Graphics.FillRectangle(grBrush,bar.ClientRectangle);

			if (bar.IsVertical)
			{
				// Grip dots are spaced 4 px apart starting at 4 and stop once i + 4 reaches Height
				// - 4; for Height 25 this gives i = 4, 8, 12, 16, so four dots. In this branch i
				// is the x coordinate and y stays at 4.
				for (int i = 4; i + 4 < bar.Height - 4; i += 4)
				{
					// The shadow dot is painted first and the light dot on top of it, so only the
					// one-pixel offset of the shadow stays visible.
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsShadowColor.Brush,new Rectangle(i + 1, 4, 2, 2));
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsColor.Brush,new Rectangle(i, 4, 2, 2));
				}
			}
			else
			{
				// Here i is the y coordinate; the shadow sits at x 4 and one pixel lower, the
				// light dot at x 3, so the shadow shows one pixel right of and below each dot.
				for (int i = 4; i + 4 < bar.Height - 4; i += 4)
				{
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsShadowColor.Brush,new Rectangle(4, i + 1, 2, 2));
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsColor.Brush,new Rectangle(3, i, 2, 2));
				}
			}
			
			// Only the gradient brush created in this call is disposed; the schema's Brush and Pen
			// objects are used as they are and left alone.
			grBrush.Dispose();
		}

		/// <summary>
		/// Rysuje prosty pasek narzêdziowy.
		/// </summary>
		/// <param name="bar">Pasek.</param>
		/// <param name="pe">Argumenty zdarzenia.</param>
		public void DrawMenuBar(UIBarBase bar, PaintEventArgs pe)
		{
			// Unlike DrawBar, this always uses GetHGBrush with the bar manager colours, whatever
			// the orientation.
			LinearGradientBrush grBrush= UISchema.Current.BarManagerBeginColor.GetHGBrush(UISchema.Current.BarManagerEndColor,bar.ClientRectangle);
			pe.Graphics.FillRectangle(grBrush,bar.ClientRectangle);

			if (bar.IsVertical)
			{
			    // The limit here is i + 4 < Height with no extra margin, so a 25 px bar gets dots
			    // at 4, 8, 12, 16 and 20, one more than DrawBar gives for the same height.
			    for (int i = 4; i + 4 < bar.Height; i += 4)
				{
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsShadowColor.Brush,new Rectangle(i + 1, 4, 2, 2));
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsColor.Brush,new Rectangle(i, 4, 2, 2));
				}
			}
			else
			{
				for (int i = 4; i + 4 < bar.Height; i += 4)
				{
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsShadowColor.Brush,new Rectangle(4, i + 1, 2, 2));
					pe.Graphics.FillRectangle(UISchema.Current.BarPointsColor.Brush,new Rectangle(3, i, 2, 2));
				}
			}

			grBrush.Dispose();
		}

		public void DrawToolBar(UIToolBar toolbar, PaintEventArgs pe)
		{
			// CustomButtonRectangle is the area the gradient fills; the arrow glyph below is
			// placed from the toolbar's client corner, not from this rectangle.
			Rectangle r=toolbar.CustomButtonRectangle;
			LinearGradientBrush grBrush;
			Point[] points1,points2,points3, points4;

			// A selected custom button always gets the selection gradient; otherwise a vertical
			// toolbar swaps the begin and end colours of the custom button gradient.
			if (toolbar.CustomButtonSelected)
			    grBrush=UISchema.Current.BarItemBeginSelectColor.GetVGBrush(UISchema.Current.BarItemEndSelectColor,r);
			else
			{
				if(toolbar.IsVertical)
				    grBrush=UISchema.Current.ToolBarCustomButtonEndColor.GetVGBrush(UISchema.Current.ToolBarCustomButtonBeginColor,r);
				else
					grBrush=UISchema.Current.ToolBarCustomButtonBeginColor.GetVGBrush(UISchema.Current.ToolBarCustomButtonEndColor,r);
			}

			if(!toolbar.IsVertical)
			{
				pe.Graphics.FillRectangle(grBrush,r);
				// The horizontal glyph is a short 4 px line over a downward triangle near the
				// bottom-right corner. For a 100 x 25 client area the shadow line runs from
				// (98,15) to (94,15) and the shadow triangle is (99,18), (96,20), (94,18).
				pe.Graphics.DrawLine(UISchema.Current.ToolBarCustomButtonShadowColor.Pen,new Point(toolbar.ClientRectangle.Width - 2,toolbar.ClientRectangle.Height - 10),new Point(toolbar.ClientRectangle.Width - 6,toolbar.ClientRectangle.Height - 10));
				points1 = new Point[]
						{
							new Point(toolbar.ClientRectangle.Width - 1, toolbar.ClientRectangle.Height - 7),
							new Point(toolbar.ClientRectangle.Width - 4, toolbar.ClientRectangle.Height - 5),
							new Point(toolbar.ClientRectangle.Width - 6, toolbar.ClientRectangle.Height - 7)
						} ;
				pe.Graphics.FillPolygon(UISchema.Current.ToolBarCustomButtonShadowColor.Brush,points1);

				// The coloured copy is one pixel left of and above the shadow copy, e.g. line
				// (97,14)-(93,14) and triangle (98,17), (95,20), (93,17) for a 100 x 25 client
				// area.
				pe.Graphics.DrawLine(UISchema.Current.ToolBarCustomButtonColor.Pen,new Point(toolbar.ClientRectangle.Width - 3,toolbar.ClientRectangle.Height - 11),new Point(toolbar.ClientRectangle.Width - 7,toolbar.ClientRectangle.Height - 11));
				points2 = new Point[]
						{
							new Point(toolbar.ClientRectangle.Width - 2, toolbar.ClientRectangle.Height - 8),
							new Point(toolbar.ClientRectangle.Width - 5, toolbar.ClientRectangle.Height - 5),
							new Point(toolbar.ClientRectangle.Width - 7, toolbar.ClientRectangle.Height - 8)
						} ;
				pe.Graphics.FillPolygon(UISchema.Current.ToolBarCustomButtonColor.Brush,points2);
				
			}
			else 
			{
				pe.Graphics.FillRectangle(grBrush,r);

				pe.Graphics.DrawLine(UISchema.Current.ToolBarCustomButtonShadowColor.Pen,new Point(toolbar.ClientRectangle.Width - 10,toolbar.ClientRectangle.Height - 2),new Point(toolbar.ClientRectangle.Width - 10,toolbar.ClientRectangle.Height - 6));
				points3 = new Point[]
						{
							new Point(toolbar.ClientRectangle.Width - 7, toolbar.ClientRectangle.Height - 1),
							new Point(toolbar.ClientRectangle.Width - 5, toolbar.ClientRectangle.Height - 4),
							new Point(toolbar.ClientRectangle.Width - 7, toolbar.ClientRectangle.Height - 6)
						} ;
				pe.Graphics.FillPolygon(UISchema.Current.ToolBarCustomButtonShadowColor.Brush,points3);

				// As in the horizontal case, the coloured copy is drawn one pixel up and left of
				// its shadow so the shadow shows as an edge.
				pe.Graphics.DrawLine(UISchema.Current.ToolBarCustomButtonColor.Pen,new Point(toolbar.ClientRectangle.Width - 11,toolbar.ClientRectangle.Height - 3),new Point(toolbar.ClientRectangle.Width - 11,toolbar.ClientRectangle.Height - 7));
				points4 = new Point[]
						{
							new Point(toolbar.ClientRectangle.Width - 8, toolbar.ClientRectangle.Height - 2),
							new Point(toolbar.ClientRectangle.Width - 5, toolbar.ClientRectangle.Height - 5),
							new Point(toolbar.ClientRectangle.Width - 8, toolbar.ClientRectangle.Height - 7)
						} ;
				pe.Graphics.FillPolygon(UISchema.Current.ToolBarCustomButtonColor.Brush,points4);
			}
			
			grBrush.Dispose();
		}

		public void DrawBarContainer(UIBarContainer bar, PaintEventArgs pe)
		{
			LinearGradientBrush grBrush;
			// When the container sits on a form, the gradient brush is sized to the form's client
			// area instead of the bar, and the bar shows only the part of that gradient that falls
			// in its own client coordinates.
			if (bar.FindForm() != null)
			{
				if (bar.Position == UIBarPosition.Right)
				{
					Rectangle r=bar.FindForm().ClientRectangle;
					// The form rectangle is widened by one pixel on each side, and the 180 degree
					// angle runs the gradient right to left so the begin colour sits at the right
					// edge.
					r.Inflate (1,0);
					grBrush = new LinearGradientBrush(r,
						UISchema.Current.BarManagerBeginColor,
						UISchema.Current.BarManagerEndColor, 180, true); 
				}
				else
				{
					grBrush = new LinearGradientBrush(bar.FindForm().ClientRectangle,UISchema.Current.BarManagerBeginColor,UISchema.Current.BarManagerEndColor, LinearGradientMode.Horizontal); 
				}
			}
			else
				grBrush = UISchema.Current.BarManagerBeginColor.GetHGBrush(UISchema.Current.BarManagerEndColor,bar.ClientRectangle) ;

			pe.Graphics.FillRectangle(grBrush,bar.ClientRectangle);

			grBrush.Dispose();			
		}


		/// <summary>
		/// Rysuje pasek statusu.
		/// </summary>
		/// <param name="bar">Pasek.</param>
		/// <param name="pe">Argumenty zdarzenia.</param>
		public void DrawStatusBar(UIStatusBar bar, PaintEventArgs pe)
		{
			// The top three rows, y = 0, 1 and 2, are single lines in three schema colours; the
			// gradients start below them at y = 3.
			pe.Graphics.DrawLine(UISchema.Current.StatusBarFirstLineColor.Pen,new Point(0,0),new Point(bar.Width,0));
			pe.Graphics.DrawLine(UISchema.Current.StatusBarSecondLineColor.Pen,new Point(0,1),new Point(bar.Width,1));
			pe.Graphics.DrawLine(UISchema.Current.StatusBarThirdColor.Pen,new Point(0,2),new Point(bar.Width,2));
			
			// The body is filled by two gradients meeting at the middle colour. For Height 22 the
			// first covers y 3 to 14 (height 12), the second y 15 to 20 (height 22 - 15 - 1 = 6),
			// and the closing line sits at y 21.
			Rectangle r=new Rectangle(0,3,bar.Width,bar.Height/2+1);
			LinearGradientBrush grBrush=UISchema.Current.StatusBarBeginColor.GetVGBrush(UISchema.Current.StatusBarMiddleColor,r);
			pe.Graphics.FillRectangle(grBrush,r);
			grBrush.Dispose();

			r=new Rectangle(0,r.Bottom,bar.Width,bar.Height-r.Bottom-1);
			grBrush=UISchema.Current.StatusBarMiddleColor.GetVGBrush(UISchema.Current.StatusBarEndColor,r);
			pe.Graphics.FillRectangle(grBrush,r);
			grBrush.Dispose();
			
			pe.Graphics.DrawLine(UISchema.Current.StatusBarEndColor.Pen,new Point(0,bar.Height-1),new Point(bar.Width,bar.Height-1));

			Form form = bar.FindForm();
			// The size grip is painted only when the bar is on a form that is not maximized.
			if (form != null &&
				form.WindowState != FormWindowState.Maximized)
			{
				// Six light 2 x 2 dots form a stepped triangle: three on the bottom row moving
				// left by 4, two on the row 4 px higher, one at the top right, each offset step
				// taken from the previous rectangle.
				r = new Rectangle(bar.Right - 3,bar.Height - 3,2,2);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemLightColor.Brush, r);
				r.Offset(-4,0);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemLightColor.Brush, r);
				r.Offset(-4,0);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemLightColor.Brush, r);
				r.Offset(4,-4);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemLightColor.Brush, r);
				r.Offset(4,0);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemLightColor.Brush, r);
				r.Offset(0,-4);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemLightColor.Brush, r);

				// The same six-dot pattern is repeated one pixel up and left in the dark colour,
				// so each light dot shows as the lower-right edge of a dark one.
				r = new Rectangle(bar.Right - 4,bar.Height - 4,2,2);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemDarkColor.Brush, r);
				r.Offset(-4,0);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemDarkColor.Brush, r);
				r.Offset(-4,0);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemDarkColor.Brush, r);
				r.Offset(4,-4);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemDarkColor.Brush, r);
				r.Offset(4,0);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemDarkColor.Brush, r);
				r.Offset(0,-4);
				pe.Graphics.FillRectangle(UISchema.Current.StatusBarItemDarkColor.Brush, r);

                // The clip keeps everything except the rightmost 16 px, so anything painted later
                // with this Graphics in the same pass cannot cover the grip; the Region keeps its
                // own copy of the shape, which is why the path can be disposed at once.
                GraphicsPath path = new GraphicsPath();
                path.AddRectangle(new Rectangle(0,0,bar.Width - 16,bar.Height));
                pe.Graphics.Clip = new Region(path);
                path.Dispose();
			}
		}

		/// <summary>
		/// Rysuje element paska narzêdziowego.
		/// </summary>
		/// <param name="item">Element paska.</param>
		/// <param name="g">Graphics</param>
		public void DrawBarItemBase(UIButtonBase item, Graphics g)
		{
			// A highlight is drawn only when the item is selected or pushed, and only if it is
			// enabled; a disabled or idle item gets nothing here. Pushed takes precedence over
			// selected for the gradient colours.
			if ((item.State & DrawItemState.Selected) != 0 || item.Pushed)
			{
				if (item.Enabled)
				{
					LinearGradientBrush grBrush;
					if (item.Pushed)
						grBrush = UISchema.Current.BarItemPushedBeginColor.GetVGBrush(UISchema.Current.BarItemPushedEndColor,item.Bounds);
					else
						grBrush = UISchema.Current.BarItemBeginSelectColor.GetVGBrush(UISchema.Current.BarItemEndSelectColor,item.Bounds);
					g.FillRectangle(grBrush,item.Bounds);
					// The border is one pixel narrower than the item so its right edge line stays
					// inside the item's width.
					Size size=new Size(item.Size.Width-1,item.Size.Height);
					g.DrawRectangle(UISchema.Current.BarItemBorderColor.Pen,new Rectangle(item.Location,size));
					grBrush.Dispose();
				}
			}
		}

		public void DrawBarButtonBase(UIToolButton button, Graphics g)
		{
			// A sealed button gets its own gradient and border beneath any text or image drawn
			// next.
			if (button.Sealed)
			{
				LinearGradientBrush grBrush = UISchema.Current.BarButtonSealedBeginColor.GetVGBrush(UISchema.Current.BarButtonSealedEndColor,button.Bounds);
				g.FillRectangle(grBrush,button.Bounds);
				g.DrawRectangle(UISchema.Current.BarItemBorderColor.Pen,button.Bounds);
				grBrush.Dispose();
			}

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;

			// Vertical buttons draw text top-down and anchored to the near edge; horizontal ones
			// keep the text on a single line.
			if (button.IsVertical)
			{
				format.LineAlignment=StringAlignment.Near ;
				format.FormatFlags = StringFormatFlags.DirectionVertical;
			}
			else
			{
				format.FormatFlags = StringFormatFlags.NoWrap;
			}

			// A button with no image but a visible caption is text only, centred in its bounds,
			// and the method ends here; past this return the code reads the image's size, so it
			// relies on Image being set.
			if(button.Image== null && button.ShowCaption == true)
			{
				if(button.Enabled == true)
				{
					g.DrawString(button.Text,button.Font,UISchema.Current.BarButtonNormalTextColor.Brush,button.Bounds,format);
				}
				else
				{
					g.DrawString(button.Text,button.Font,UISchema.Current.BarButtonDisabledTextColor.Brush,button.Bounds,format);
				}
			
				return;
			}


			Rectangle rectImage=new Rectangle(0,0,0,0);
			// With no visible text the image is centred in the button and moved one pixel down;
			// e.g. a 24 x 22 button at (10,0) with a 16 x 16 image gets its image at (14,4). The
			// rectangle's height is the button's, but DrawImageUnscaled uses only its location.
			if (button.Text == string.Empty || !button.ShowCaption)
			{
				rectImage=new Rectangle(new Point(button.Location.X + (button.Width - button.Image.Width)/ 2, 
					button.Location.Y + (button.Height - button.Image.Height)/ 2 + 1), 
					new Size(button.Image.Width, button.Height));
			}
			else
			{
				// With text, the image rectangle starts at the button corner, is shrunk 2 px on
				// every side, then trimmed toward a square; for a horizontal button a 20 x 16
				// image becomes 16 x 12, delta = -4, and Inflate(-2,0) narrows it to 12 x 12.
				rectImage = new Rectangle(button.Location, new Size(button.Image.Width,button.Image.Height));
				rectImage.Inflate (-2,-2);
				int delta ;
				if (button.IsVertical)
					delta = rectImage.Width - rectImage.Height;		
				else
					delta = rectImage.Height - rectImage.Width;		
				if (delta > 0) 
					rectImage.Inflate (0, -delta / 2);
				if (delta < 0) 
				{
					// Inflate narrows from both sides and moves X right, so the original left edge
					// is restored to keep the image against the button's start.
					int left = rectImage.X;
					rectImage.Inflate (delta / 2, 0);
					rectImage.X= left;
				}
			}

			Rectangle rectText =new Rectangle();
			// Vertical buttons place the text below the image area; horizontal ones start the text
			// at the image width minus 5 px from the button's left.
			if (button.IsVertical)
			{
				rectText = new Rectangle(button.Location.X, 
					button.Bounds.Top + rectImage.Height, 
					button.Bounds.Width, button.Bounds.Height - rectImage.Height-5);
			}
			else
			{
				rectText = new Rectangle(button.Location.X + rectImage.Width- 5, button.Bounds.Top, button.Bounds.Width-5, button.Bounds.Height);
			}
					
			if (button.ShowCaption)
			{
				if(button.Enabled==true)
					g.DrawString(button.Text,button.Font,UISchema.Current.BarButtonNormalTextColor.Brush,rectText,format);
				else
					g.DrawString(button.Text,button.Font,UISchema.Current.BarButtonDisabledTextColor.Brush,rectText,format);
			}

			// Only the image's location matters to DrawImageUnscaled; a disabled image is drawn
			// greyed by ControlPaint with the schema background as its background colour.
			if(button.Enabled == true)
				g.DrawImageUnscaled(button.Image, rectImage);
			else
			{
				Color colorTransparent=UISchema.Current.BackgroundColor;
				ControlPaint.DrawImageDisabled(g,button.Image,rectImage.X,rectImage.Y,   colorTransparent);
			}


		}

		public void DrawBarComboBox(UIToolComboBox combobox, Graphics g)
		{
			// GetButtonRectangle is the drop arrow area and GetComboBoxRectangle the whole edit
			// box including that button; the caption is drawn across the full Bounds before
			// either.
			Rectangle rbutton=combobox.GetButtonRectangle();
			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;

			if(combobox.IsVertical == true)
				format.FormatFlags =  StringFormatFlags.DirectionVertical;
			else
				format.FormatFlags =  StringFormatFlags.NoWrap;

			if(combobox.ShowCaption == true)
			{
				if(combobox.Enabled == true)
				{
					g.DrawString(combobox.Text,combobox.Font,UISchema.Current.BarButtonNormalTextColor.Brush,combobox.Bounds,format);
				}
				else
				{
					g.DrawString(combobox.Text,combobox.Font,UISchema.Current.BarButtonDisabledTextColor.Brush,combobox.Bounds,format);
				}
			}

			// The white box, button gradient and hover border are all skipped for a disabled combo
			// box, but the arrow and selected text below are still drawn.
			if(combobox.Enabled == true)
			{
				g.FillRectangle(UISchema.Current.ComboBoxItemNormalBackgroundColor.Brush,combobox.GetComboBoxRectangle());

				LinearGradientBrush grBrush;
				
				// Pushed uses the pushed gradient, an idle box the combo button gradient, and a
				// selected one the selection gradient.
				if (combobox.Pushed)
					grBrush = UISchema.Current.BarItemPushedBeginColor.GetVGBrush(UISchema.Current.BarItemPushedEndColor, rbutton);
				else if ((combobox.State & DrawItemState.Selected) == 0)
    				grBrush = UISchema.Current.ComboBoxButtonBeginColor.GetVGBrush(UISchema.Current.ComboBoxButtonEndColor, rbutton);
				else
					grBrush = UISchema.Current.BarItemBeginSelectColor.GetVGBrush(UISchema.Current.BarItemEndSelectColor, rbutton);

				if ((combobox.State & DrawItemState.Selected) == 0) 
					g.FillRectangle(grBrush, rbutton);

				// When selected or pushed, a border is drawn around the edit box one pixel smaller
				// so its right and bottom lines stay inside, plus a dividing line on the button's
				// top (vertical) or one pixel left of it (horizontal).
				if ((combobox.State & DrawItemState.Selected) != 0 || combobox.Pushed)
				{
					g.FillRectangle(grBrush, rbutton);
					Rectangle r = combobox.GetComboBoxRectangle();
					r = new Rectangle(r.Left, r.Top,r.Width - 1,r.Height - 1);
					g.DrawRectangle(UISchema.Current.BarItemBorderColor.Pen,r);

					if (combobox.IsVertical)
						g.DrawLine(UISchema.Current.BarItemBorderColor.Pen, rbutton.Left - 1, rbutton.Top, rbutton.Right, rbutton.Top);
					else
						g.DrawLine(UISchema.Current.BarItemBorderColor.Pen, rbutton.Left - 1, rbutton.Top, rbutton.Left - 1, rbutton.Top + rbutton.Height);
				}

				grBrush.Dispose();
			}

			Point[] points;
			// A small downward triangle is centred on the button: for a 12 x 18 button at (50,2)
			// the centre is (56,11), giving points (53,11), (59,11) and (56,14).
			points = new Point[]
						{
							new Point(rbutton.Left + rbutton.Width / 2 - 3, rbutton.Top + rbutton.Height / 2),
							new Point(rbutton.Left + rbutton.Width / 2 + 3, rbutton.Top + rbutton.Height / 2),
							new Point(rbutton.Left + rbutton.Width / 2, rbutton.Top + rbutton.Height / 2 + 3)
						} ;
			g.FillPolygon(UISchema.Current.ToolBarCustomButtonColor.Brush,points);

			Rectangle ritem;
			// The selected item text is laid out in the edit box minus the button, shortened in
			// height for a vertical box and in width for a horizontal one.
			if(combobox.IsVertical)
			{
				ritem=new Rectangle(combobox.GetComboBoxRectangle().Location.X ,combobox.GetComboBoxRectangle().Location.Y,combobox.GetComboBoxRectangle().Width,combobox.GetComboBoxRectangle().Height - rbutton.Height);
			}
			else
			{
				ritem=new Rectangle(combobox.GetComboBoxRectangle().Location.X, combobox.GetComboBoxRectangle().Location.Y, combobox.GetComboBoxRectangle().Width - rbutton.Width,combobox.GetComboBoxRectangle().Height);
			}

            // With no selection (SelectedIndex below zero) the text area stays empty.
            if (combobox.SelectedIndex >= 0)
                g.DrawString(combobox.SelectedItem.ToString(), combobox.Font, UISchema.Current.ComboBoxItemNormalTextColor.Brush, ritem, format);
		}

		public void DrawBarComboBoxItem(UIComboBoxItem item, Graphics g)
		{
			// A null item is ignored; otherwise the item's Owner supplies the font, so an item is
			// expected to have an owner.
			if (item == null)
				return;

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Near;
			format.LineAlignment = StringAlignment.Center;
			format.FormatFlags = StringFormatFlags.NoWrap;	

			// Selected items get the selected background and text colours, all others the normal
			// pair; text is kept on one line.
			if ((item.State & DrawItemState.Selected) != 0)
			{
				g.FillRectangle(UISchema.Current.ComboBoxItemSelectedBackgroundColor.Brush, item.Bounds);
				g.DrawString(item.Text, item.Owner.Font, UISchema.Current.ComboBoxItemSelectedTextColor.Brush, item.Bounds, format);
			}
			else
			{
				g.FillRectangle(UISchema.Current.ComboBoxItemNormalBackgroundColor.Brush, item.Bounds);
				g.DrawString(item.Text, item.Owner.Font, UISchema.Current.ComboBoxItemNormalTextColor.Brush, item.Bounds, format);
			}    


		}

		public void DrawBarComboBoxBorder(Form form, Graphics g)        
		{
			// The border follows the bounds of the form's Region; width and height are reduced by
			// one because DrawRectangle covers one pixel past its width and height.
			RectangleF region = form.Region.GetBounds(g);
			Rectangle rectang = new Rectangle((int) region.X, (int) region.Y,(int)region.Width - 1,(int)region.Height - 1);
			g.DrawRectangle(UISchema.Current.ComboBoxShadowBorderColor.Pen,rectang);
			// A second rectangle one pixel inside the shadow line gives a two-line frame: shadow
			// colour outside, border colour inside.
			rectang.Inflate(-1,-1);
			g.DrawRectangle(UISchema.Current.ComboBoxBorderColor.Pen, rectang);
		}

		/// <summary>
		/// Has an empty body, so nothing is painted for this base type here.
		/// </summary>
		public void DrawBarDropDownButtonBase(UIDropDownButtonBase dropbtn, Graphics g)
		{
		}

		public void DrawBarDropDownButton(UIDropDownButton dropbtn, Graphics g)
		{
			Rectangle buttonRect=dropbtn.GetButtonRectangle();

			// A selected but not pushed drop-down button gets only a vertical line at the left of
			// its arrow area; the text and pushed background are drawn only while it is pushed.
			if ((dropbtn.State & DrawItemState.Selected) != 0 && dropbtn.Pushed==false)
			    g.DrawLine(UISchema.Current.BarItemBorderColor.Pen, new Point(buttonRect.Left, buttonRect.Top), new Point(buttonRect.Left, buttonRect.Bottom));
			else if (dropbtn.Pushed)
			{
				LinearGradientBrush grBrush;
				grBrush = UISchema.Current.BarItemPushedBeginColor.GetVGBrush(UISchema.Current.BarItemPushedEndColor,dropbtn.Bounds);
				g.FillRectangle(grBrush, dropbtn.Bounds);
				Size size=new Size(dropbtn.Size.Width-1,dropbtn.Size.Height);
				g.DrawRectangle(UISchema.Current.BarItemBorderColor.Pen,new Rectangle(dropbtn.Location,size));
				grBrush.Dispose();				

				StringFormat format = new StringFormat();
				format.Alignment = StringAlignment.Center;

				if (dropbtn.IsVertical)
					format.LineAlignment=StringAlignment.Near ;
				else
					format.LineAlignment=StringAlignment.Center;

				if (dropbtn.IsVertical)
					format.FormatFlags = StringFormatFlags.DirectionVertical;
				else
					format.FormatFlags = StringFormatFlags.NoWrap;

				// HotkeyPrefix.Show turns an ampersand in the text into an underline under the
				// next character.
				format.HotkeyPrefix=System.Drawing.Text.HotkeyPrefix.Show ;

				if(dropbtn.Enabled == true)
				{
					g.DrawString(dropbtn.Text,dropbtn.Font,UISchema.Current.BarButtonNormalTextColor.Brush,dropbtn.Bounds,format);
				}
				else
				{
					g.DrawString(dropbtn.Text,dropbtn.Font,UISchema.Current.BarButtonDisabledTextColor.Brush,dropbtn.Bounds,format);
				}
			}
			
			Point[] points;
			// The arrow triangle is drawn in every state, 5 px wide starting 2 px into the button
			// area, with its tip 3 px below the vertical centre.
			points = new Point[]
				{
					new Point(buttonRect.Left + 2, buttonRect.Top + buttonRect.Height / 2),
					new Point(buttonRect.Left + 7, buttonRect.Top + buttonRect.Height / 2),
					new Point(buttonRect.Left + 4, buttonRect.Top + buttonRect.Height / 2 + 3)
				} ;
			g.FillPolygon(UISchema.Current.ToolBarCustomButtonColor.Brush,points);
			
		}

		public void DrawBarMenuButton(UIMenuButton button, Graphics g)
		{
			// An open popup is shown with the pushed gradient and a border one pixel narrower than
			// the button; the caption is drawn in every case afterwards.
			if(button.IsPopup)
			{
				LinearGradientBrush grBrush;
				grBrush=UISchema.Current.BarItemPushedBeginColor.GetVGBrush(UISchema.Current.BarItemPushedEndColor,button.Bounds);
				g.FillRectangle(grBrush, button.Bounds);
				Size size=new Size(button.Size.Width-1,button.Size.Height);
				g.DrawRectangle(UISchema.Current.BarItemBorderColor.Pen,new Rectangle(button.Location,size));
				grBrush.Dispose();
			}

			StringFormat format = new StringFormat();
			format.Alignment = StringAlignment.Center;
			format.LineAlignment = StringAlignment.Center;
			if(button.IsVertical==true)
				format.FormatFlags =  StringFormatFlags.DirectionVertical;
			else
				format.FormatFlags =  StringFormatFlags.NoWrap;
			format.HotkeyPrefix=System.Drawing.Text.HotkeyPrefix.Show ;

			if(button.Enabled == true)
			{
				g.DrawString(button.Text,button.Font,UISchema.Current.BarButtonNormalTextColor.Brush,button.Bounds,format);
			}
			else
			{
				g.DrawString(button.Text,button.Font,UISchema.Current.BarButtonDisabledTextColor.Brush,button.Bounds,format);
			}

		}

		public void DrawBarSeparator(UIToolSeparator item, Graphics g)
		{
			if (item.IsVertical)
			{
				g.DrawLine(UISchema.Current.BarPointsColor.Pen, new Point(item.Location.X + 2, item.Location.Y + 4), new Point(item.Location.X + item.Width - 2, item.Location.Y + 4));
				g.DrawLine(UISchema.Current.BarPointsShadowColor.Pen, new Point(item.Location.X + 3, item.Location.Y + 5), new Point(item.Location.X + item.Width - 1, item.Location.Y + 5));
			}
			else
			{
				g.DrawLine(UISchema.Current.BarPointsColor.Pen, new Point(item.Location.X + 4, item.Location.Y + 2), new Point(item.Location.X + 4, item.Location.Y + item.Height - 2));
				g.DrawLine(UISchema.Current.BarPointsShadowColor.Pen, new Point(item.Location.X + 5, item.Location.Y + 3), new Point(item.Location.X + 5, item.Location.Y + item.Height - 1));	
			}
		}


		/// <summary>
		/// Rysuje element paska statusu.
		/// </summary>
		/// <param name="item">Element paska.</param>
		/// <param name="g">Graphics</param>
		public void DrawStatusBarItem(UIStatusBarItem item, Graphics g)
		{
			int spaceWidth = 2;
			// The border box is inset 2 px on the left and 5 px at the top and is 6 px shorter; an
			// 80 x 22 item at (100,0) gives (102,5,78,16), right 180 and bottom 21.
			Rectangle rectangle = new Rectangle(item.Location.X + spaceWidth,item.Location.Y + spaceWidth + 3,item.Bounds.Width - spaceWidth,item.Bounds.Height - spaceWidth - 4);

			switch (item.BorderStyle)
			{
				// Raised draws light top and left edges with dark bottom and right ones; Sunken
				// reverses the colours.
				case UIStatusBarItemBorderStyle.Raised:
					g.DrawLine(UISchema.Current.StatusBarItemLightColor.Pen,new Point(rectangle.Left,rectangle.Top),new Point(rectangle.Left,rectangle.Bottom));
					g.DrawLine(UISchema.Current.StatusBarItemLightColor.Pen,new Point(rectangle.Left,rectangle.Top),new Point(rectangle.Right,rectangle.Top));
					g.DrawLine(UISchema.Current.StatusBarItemDarkColor.Pen,new Point(rectangle.Left,rectangle.Bottom),new Point(rectangle.Right,rectangle.Bottom));
					g.DrawLine(UISchema.Current.StatusBarItemDarkColor.Pen,new Point(rectangle.Right,rectangle.Top),new Point(rectangle.Right,rectangle.Bottom));
					break;
				case UIStatusBarItemBorderStyle.Sunken:
					g.DrawLine(UISchema.Current.StatusBarItemDarkColor.Pen,new Point(rectangle.Left,rectangle.Top),new Point(rectangle.Left,rectangle.Bottom));
					g.DrawLine(UISchema.Current.StatusBarItemDarkColor.Pen,new Point(rectangle.Left,rectangle.Top),new Point(rectangle.Right,rectangle.Top));
					g.DrawLine(UISchema.Current.StatusBarItemLightColor.Pen,new Point(rectangle.Left,rectangle.Bottom),new Point(rectangle.Right,rectangle.Bottom));
					g.DrawLine(UISchema.Current.StatusBarItemLightColor.Pen,new Point(rectangle.Right,rectangle.Top),new Point(rectangle.Right,rectangle.Bottom));
					break;
				// Line draws only a dark and a light vertical pair at the right edge, inset by
				// spaceWidth at top and bottom; any style not matched here draws no border.
				case UIStatusBarItemBorderStyle.Line:
					g.DrawLine(UISchema.Current.StatusBarItemDarkColor.Pen,new Point(rectangle.Right,rectangle.Top + spaceWidth),new Point(rectangle.Right,rectangle.Bottom - spaceWidth));
					g.DrawLine(UISchema.Current.StatusBarItemLightColor.Pen,new Point(rectangle.Right + 1,rectangle.Top + spaceWidth),new Point(rectangle.Right + 1,rectangle.Bottom - spaceWidth));
					break;
				case UIStatusBarItemBorderStyle.Flat:
					g.DrawRectangle(UISchema.Current.StatusBarItemDarkColor.Pen,rectangle);
					break;
			}

			Rectangle rectText=new Rectangle(item.Location.X + spaceWidth + 1,item.Location.Y + spaceWidth + 1,item.Bounds.Width - spaceWidth - 1,item.Bounds.Height - spaceWidth - 1);

			// A leading space pads the text, and the label, splitter and value are joined into one
			// string drawn with the item's own alignment.
			String text=" "+item.Text+item.Splitter+item.Value;
			
			StringFormat format = new StringFormat();
			format.Alignment = item.Alignment;
			format.LineAlignment = StringAlignment.Center;
			if (item.IsVertical)
			{
				format.LineAlignment=StringAlignment.Near ;
				format.FormatFlags = StringFormatFlags.DirectionVertical;
			}
			else
				format.FormatFlags = StringFormatFlags.NoWrap;

			g.DrawString(text,item.Font,UISchema.Current.BarButtonNormalTextColor.Brush,rectText,format);
		}
            


		/// <summary>
		/// Rysuje element menu kontekstowego.
		/// </summary>
		/// <param name="menuItem">Element menu.</param>
		/// <param name="g">Graphics</param>
		public void DrawContextMenuBarItem(UIMenuItem menuItem, Graphics g)
		{


			Rectangle rItem = menuItem.Bounds;
			// The glyph column is a ContextMenuGlyphWidth-wide strip at the item's left edge,
			// holding the gradient plus any image, check or radio mark.
			Rectangle rGlyph = new Rectangle(rItem.Location, new Size(UISchema.Current.ContextMenuGlyphWidth, rItem.Height));

			Brush backgroundBrush = UISchema.Current.ContextMenuBeginGlyphColor.GetHGBrush(UISchema.Current.ContextMenuEndGlyphColor,  rGlyph);
		
			g.FillRectangle(UISchema.Current.BackgroundColor.Brush, menuItem.Bounds);
			g.FillRectangle(backgroundBrush, rGlyph);
			// An item whose trimmed text is "-" or "_" is a separator: one line one pixel below
			// the item top, starting at ContextMenuTextIdent and running the item's width.
			if (menuItem.Text.Trim() == "-" || menuItem.Text.Trim() == "_")
			{
				g.DrawLine(UISchema.Current.ContextMenuSeparatorColor.Pen,
					UISchema.Current.ContextMenuTextIdent,
					rItem.Y + 1,
					UISchema.Current.ContextMenuTextIdent + rItem.Width, rItem.Y + 1);
			}
			else
			{
				Size sizeString = g.MeasureString(menuItem.Text, UISchema.Current.ContextMenuTextFont).ToSize();
				// The text box starts at ContextMenuTextIdent and is centred vertically; an item
				// 22 px high with text 15 px high gets y = Y + (22 - 15 - 1) / 2 = Y + 3.
				Rectangle rTextString = new Rectangle(UISchema.Current.ContextMenuTextIdent, rItem.Y + (rItem.Height - sizeString.Height - 1) / 2, rItem.Width - UISchema.Current.ContextMenuTextIdent, sizeString.Height);

				// A selected disabled item gets only an outline on the plain background, while a
				// selected enabled item also gets the selection fill; both shrink the rectangle by
				// one pixel so the outline stays inside the bounds.
				if ((menuItem.State & DrawItemState.Disabled) != 0)
				{
					if ((menuItem.State & DrawItemState.Selected) != 0)
					{
						rItem = new Rectangle(rItem.Location, new Size(rItem.Width - 1, rItem.Height - 1));
						g.FillRectangle(UISchema.Current.BackgroundColor.Brush, rItem);
						g.DrawRectangle(UISchema.Current.ContextMenuSelectionBorderColor.Pen, rItem);
						DrawItemText(menuItem, g, UISchema.Current.ContextMenuTextFont, UISchema.Current.ContextMenuDisabledTextColor.Brush, rTextString);
					}
					else
					{
						DrawItemText(menuItem, g, UISchema.Current.ContextMenuTextFont, UISchema.Current.ContextMenuDisabledTextColor.Brush, rTextString);
					}
				}
				else
				{
					if ((menuItem.State & DrawItemState.Selected) != 0)
					{
						rItem = new Rectangle(rItem.Location, new Size(rItem.Width - 1, rItem.Height - 1));
						g.FillRectangle(UISchema.Current.ContextMenuSelectionBackgroundColor.Brush, rItem);
						g.DrawRectangle(UISchema.Current.ContextMenuSelectionBorderColor.Pen, rItem);
						DrawItemText(menuItem, g, UISchema.Current.ContextMenuTextFont, UISchema.Current.ContextMenuSelectedTextColor.Brush, rTextString);
					}
					else
					{
						DrawItemText(menuItem, g, UISchema.Current.ContextMenuTextFont, UISchema.Current.ContextMenuNormalTextColor.Brush, rTextString);
					}
				}

				DrawShortcut(menuItem, g, rTextString);

				// An image takes priority in the glyph column, framed when the item is also
				// checked; otherwise a check mark is drawn, otherwise a hollow radio ring if
				// RadioCheck is set.
				if (menuItem.Image != null)
				{
					Rectangle rImage = MeasureCheckImageBounds(menuItem, g);
					if (menuItem.Checked == true)
					{
						DrawCheckImageBounds(menuItem, g, rImage);
					}
					DrawImage(menuItem, g, rImage);
				}
				else if (menuItem.Checked == true)
				{
					Rectangle rCheck = MeasureCheckImageBounds(menuItem, g);
					DrawCheckImageBounds(menuItem, g, rCheck);
					DrawCheck(menuItem, g, rCheck);
				}
				else if (menuItem.RadioCheck == true)
				{
					Rectangle rRadio = this.MeasureCheckImageBounds(menuItem, g);
					
					SolidBrush brush = ((menuItem.State & DrawItemState.Disabled) != 0) ?
						new SolidBrush(UISchema.Current.ContextMenuDisabledTextColor) :
						new SolidBrush(UISchema.Current.ContextMenuNormalTextColor);

					// This hollow radio ring is drawn for RadioCheck items that are not Checked. It uses
					// the same sizing as the dot in DrawCheck.
					Rectangle dotRectangle = Rectangle.Inflate(rRadio, -rRadio.Width / 3,-rRadio.Width / 3);
					// Inflate shrinks by a third of the width on both axes; setting the width to
					// the height makes the box square so the ellipse is a circle anchored at its
					// left edge.
					dotRectangle.Width = dotRectangle.Height;
					using (Pen ringPen = new Pen(brush.Color))
						g.DrawEllipse(ringPen, dotRectangle);
				}

				// Items with children get a right-pointing arrow 5 px wide and 8 px tall whose tip
				// is 6 px from the right edge; rItem was narrowed by one pixel if the item is
				// selected, so the arrow then sits one pixel further left.
				if (menuItem.Items.Count > 0)
				{
					Point[] pointsArrow =new Point[]
											{
												new Point(rItem.Right - 6, rItem.Top + rItem.Height / 2),
												new Point(rItem.Right - 11, rItem.Top + rItem.Height / 2 - 4),
												new Point(rItem.Right - 11, rItem.Top + rItem.Height / 2 + 4)
											};
					if(menuItem.Enabled)
						g.FillPolygon(UISchema.Current.ContextMenuNormalTextColor.Brush, pointsArrow);
					else
						g.FillPolygon(UISchema.Current.ContextMenuDisabledTextColor.Brush, pointsArrow);
				}
			}
			backgroundBrush.Dispose();
		}
            


		public void DrawItemText(UIMenuItem menuItem, Graphics g, Font font, Brush brush, Rectangle rect)
		{
			StringFormat format = new StringFormat();
			// HotkeyPrefix.Show renders "&File" with the F underlined and the ampersand hidden.
			format.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
			g.DrawString(menuItem.Text, font, brush, rect, format );
		}

        /// <summary>
        /// Rysuje t³o menu kontekstowego.
        /// </summary>
        /// <param name="menu">Menu.</param>
        /// <param name="g">Graphics</param>
        public void DrawContextMenuBar(UIContextMenu menu, Graphics g)
        {
            // The frame follows the menu's Region bounds, reduced by one so DrawRectangle stays
            // inside them; two background-coloured rings inside the border give a 2 px inner
            // margin.
            RectangleF rFrame = menu.Region.GetBounds(g);
            Rectangle rect = new Rectangle((int)rFrame.Left,
                (int)rFrame.Top,
                (int)rFrame.Width - 1,
                (int)rFrame.Height - 1);
            g.DrawRectangle(UISchema.Current.BorderColor.Pen, rect);
            g.DrawRectangle(UISchema.Current.BackgroundColor.Pen, Rectangle.Inflate(rect, -1, -1));
            g.DrawRectangle(UISchema.Current.BackgroundColor.Pen, Rectangle.Inflate(rect, -2, -2));
        }

        /// <summary>
        /// Oblicza rozmiar elementu menu kontekstowego.
        /// </summary>
        /// <param name="menuItem">Element menu.</param>
        public void MeasureContextMenuItem(UIMenuItem menuItem)
        {
            Size size = System.Drawing.Size.Empty;

            // Separators get a fixed height of 3 and a width of 20 plus the text indent, matching
            // the line DrawContextMenuBarItem draws from that indent.
            if (menuItem.Text.Trim() == "-" || menuItem.Text.Trim() == "_")
            {
                menuItem.Width = 20 + UISchema.Current.ContextMenuTextIdent;
                menuItem.Height = 3;
                return;
            }

            String text = menuItem.Text;
            // The measured text includes three spaces and the shortcut's enum name, so the label
            // and shortcut are sized together.
            if (menuItem.ShowShortcut == true && menuItem.Shortcut != Shortcut.None)
                text = text + "   " + menuItem.Shortcut.ToString();

            size = UIUtils.TextSize(text, UISchema.Current.ContextMenuTextFont);
            // Width is the text width plus the indents before and after the text; the height comes
            // from the schema's GetContextMenuItemHeight for the measured text height.
            menuItem.Width = size.Width + UISchema.Current.ContextMenuTextIdent + UISchema.Current.ContextMenuTextPostIdent;
            menuItem.Height = UISchema.Current.GetContextMenuItemHeight(size.Height);		

            // The shortcut's own width is added again on top of the combined measurement, which
            // already included it, leaving extra space for the longer "Ctrl+" form DrawShortcut
            // prints.
            if (menuItem.ShowShortcut == true && menuItem.Shortcut != Shortcut.None)
            {
                Rectangle rShortcut = Rectangle.Empty;
                rShortcut.Size = UIUtils.TextSize(menuItem.Shortcut.ToString(), UISchema.Current.ContextMenuTextFont);
                menuItem.Width += rShortcut.Width;
            }
        }

		public Rectangle MeasureCheckImageBounds(UIMenuItem menuItem, Graphics g)
		{

            // The result is the glyph column trimmed toward a square: with glyph width 24 and item
            // height 22, the column is 24 x 21, shrinks to 22 x 19 at (+1,+1), delta = -3, and
            // Inflate(-1,0) with X restored gives 20 x 19.
            Rectangle rItem = menuItem.Bounds;
            Rectangle rItemRemainder = new Rectangle(rItem.Location, new Size(rItem.Width - 1, rItem.Height - 1));
            Rectangle rImageBounds = new Rectangle(rItemRemainder.Location, new Size(UISchema.Current.ContextMenuGlyphWidth, rItemRemainder.Height));

			rImageBounds.Inflate (-1, -1);
			int delta = rImageBounds.Height - rImageBounds.Width;		
			if (delta > 0) 
				rImageBounds.Inflate (0, -delta / 2);
			// Integer division truncates toward zero, so an odd delta leaves the box one pixel off
			// square, as in the 20 x 19 case.
			if (delta < 0) 
			{
				int left = rImageBounds.X;
				rImageBounds.Inflate (delta / 2, 0);
				rImageBounds.X = left;
			}
			return rImageBounds;
		}

		public void DrawCheckImageBounds(UIMenuItem menuItem, Graphics g, Rectangle measureRect)
		{
			// A disabled item gets only an outline in the disabled text colour; an enabled one
			// gets a filled box whose colour depends on selection, then an outline in the
			// selection border colour.
			if ((menuItem.State & DrawItemState.Disabled) != 0)
			{
				g.DrawRectangle(UISchema.Current.ContextMenuDisabledTextColor.Pen, measureRect);
			}
			else
			{
				if ((menuItem.State & DrawItemState.Selected) != 0)
				{
					g.FillRectangle(new SolidBrush(Color.FromArgb(254,128,62)), measureRect);
				}
				else
				{
					g.FillRectangle(new SolidBrush(Color.FromArgb(255,192,111)), measureRect);
				}
				g.DrawRectangle(UISchema.Current.ContextMenuSelectionBorderColor.Pen, measureRect);
			}			
		}

		public void DrawImage(UIMenuItem menuItem, Graphics g, Rectangle measureRect)
		{			
			// The image is centred in the glyph box after a further one-pixel inset; in a 20 x 19
			// box at (1,1) the inset box is (2,2,18,17) and a 16 x 16 image lands at (3,2).
			Rectangle imageRect=new Rectangle(0,0,menuItem.Image.Width, menuItem.Image.Height);
			measureRect.Inflate(-1,-1);
			imageRect.X=measureRect.X+(measureRect.Width-imageRect.Width )/2;
			imageRect.Y=measureRect.Y+(measureRect.Height-imageRect.Height )/2;

			if (menuItem.Enabled)
				g.DrawImageUnscaled(menuItem.Image, imageRect);
			else
			{
				Color colorTransparent=UISchema.Current.BackgroundColor;
				ControlPaint.DrawImageDisabled(g,menuItem.Image,imageRect.X,imageRect.Y, colorTransparent);
			}			
		}

		private void DrawShortcut(UIMenuItem menuItem, Graphics g, Rectangle measureRect)
		{
			// Nothing is drawn unless ShowShortcut is set and a shortcut exists.
			if (menuItem.ShowShortcut == true && menuItem.Shortcut != Shortcut.None)
			{
				String keystr = menuItem.Shortcut.ToString();
                
                keystr = menuItem.Shortcut.ToString();
                // The enum name joins key parts without separators, so "CtrlS" becomes "Ctrl+S"
                // and "CtrlShiftA" becomes "Ctrl+Shift+A"; names without these parts, such as
                // "F1", pass through unchanged.
                keystr = keystr.Replace("Ctrl", "Ctrl+");
                keystr = keystr.Replace("Shift", "Shift+");
                keystr = keystr.Replace("Alt", "Alt+");


				Rectangle rShortcut = Rectangle.Empty;
				rShortcut.Size = g.MeasureString(keystr, UISchema.Current.ContextMenuTextFont).ToSize();
			    // The measured width gains 5 px and the box is right-aligned 5 px from the item's
			    // right edge; a 150 px item at X 0 with 40 px text gives a 45 px box at x 100,
			    // sharing the item text's top.
			    rShortcut.Size = new Size(rShortcut.Size.Width + 5, rShortcut.Height);
				rShortcut.Location = new Point(menuItem.Bounds.X + menuItem.Bounds.Width - rShortcut.Width- 5, measureRect.Y);

				if ((menuItem.State & DrawItemState.Disabled) != 0)
				{
					g.DrawString(keystr, UISchema.Current.ContextMenuTextFont, UISchema.Current.ContextMenuDisabledTextColor.Brush, rShortcut);
				}
				else
				{ 
					g.DrawString(keystr, UISchema.Current.ContextMenuTextFont, (menuItem.State & DrawItemState.Selected) != 0 ? UISchema.Current.ContextMenuSelectedTextColor.Brush : UISchema.Current.ContextMenuNormalTextColor.Brush, rShortcut);
				}
			}
		}

		public void DrawCheck(UIMenuItem menuItem, Graphics g, Rectangle measureRect)
		{ 
			// A plain check is two 2 px strokes at 45 degrees: in a (1,1,20,19) box the first runs
			// from (7,10) down to (10,13), then starts one pixel lower at (10,14) and rises to
			// (17,7).
			if (menuItem.RadioCheck == false)
			{
				Pen pen = ((menuItem.State & DrawItemState.Disabled) != 0) ?
					new Pen(UISchema.Current.ContextMenuDisabledTextColor, 2) : 
					new Pen(UISchema.Current.ContextMenuNormalTextColor, 2);
				
				Point ptStart = new Point(measureRect.X + measureRect.Width / 3,measureRect.Y + measureRect.Height / 2);
				Point ptMiddle = new Point(0, measureRect.Y + measureRect.Height * 2 / 3);
					ptMiddle.X = ptStart.X + ptMiddle.Y - ptStart.Y;
				g.DrawLine(pen,ptStart,ptMiddle);
					ptMiddle.Y += 1;

				Point ptEnd = new Point(0,measureRect.Y + measureRect.Height / 3);
					ptEnd.X = ptMiddle.X + ptMiddle.Y - ptEnd.Y;
				g.DrawLine(pen,ptMiddle,ptEnd);
				pen.Dispose();
			}
			else
			{
				// A radio check is a filled circle; a 20 px wide box shrinks by 6 on each side and
				// is squared to its height, so (1,1,20,19) yields a 7 x 7 dot at (7,7).
				SolidBrush brush = ((menuItem.State & DrawItemState.Disabled) != 0) ?
					new SolidBrush(UISchema.Current.ContextMenuDisabledTextColor) : 
					new SolidBrush(UISchema.Current.ContextMenuNormalTextColor);

				Rectangle dotRectangle = Rectangle.Inflate(measureRect, -measureRect.Width / 3 ,-measureRect.Width / 3);
				dotRectangle.Width = dotRectangle.Height;
				g.FillEllipse(brush, dotRectangle);
			}
		}

		public void DrawTopPanel(string text, Panel panel,Graphics g)
		{
			// The caption uses a fixed bold Arial 10 font made per call, drawn at the panel's
			// top-left corner in the light float window colour over a dark fill.
			Font font = new Font("Arial",10,FontStyle.Bold);
			g.FillRectangle(UISchema.Current.FloatWindowDarkColor.Brush, panel.ClientRectangle);
			g.DrawString(text,font,UISchema.Current.FLoatWindowLightColor.Brush, new Point(0,0));   
		}

		public void DrawFloatWindowBorder(UIFloatWindow form,Graphics g)
		{
			// Three nested one-pixel rings follow the window's Region bounds: two dark outer rings
			// and a light inner one, each one pixel inside the previous.
			RectangleF region = form.Region.GetBounds(g);
			Rectangle rectang = new Rectangle((int) region.X, (int) region.Y,(int)region.Width - 1,(int)region.Height - 1);
			g.DrawRectangle(UISchema.Current.FloatWindowDarkColor.Pen,rectang);
			rectang.Inflate(-1,-1);
			g.DrawRectangle(UISchema.Current.FloatWindowDarkColor.Pen, rectang);
			rectang.Inflate(-1,-1);
			g.DrawRectangle(UISchema.Current.FLoatWindowLightColor.Pen, rectang);	
		}
	}
}
