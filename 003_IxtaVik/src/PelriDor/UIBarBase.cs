/*
 * Abstract bar control that holds UIButtonBase items, paints them, sends mouse input to the item
 * under the cursor and lets the user drag the bar inside a UIBarContainer. One current item is
 * tracked: MouseEnter and MouseMove find it by hit-testing visible items, and later down, up, move
 * and click events go to it. A left press on the SizeAll grip with no current item starts a drag;
 * the mouse is captured and the bar moves through its container until mouse up. ResizeItems lines
 * up the visible items, sizes the bar to fit them and asks the container to re-place the bar. Text
 * comes from a TzLocalizationString.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Design;

using IxtaVik;

namespace PelriDor
{
	public abstract class UIBarBase : Control
  {
    /// <summary>
    /// Raised on every click, after the current item's PerformClick. The args carry the current
    /// item, which may be null.
    /// </summary>
    public event UIBarItemClickEventHandler OnItemClick;

    private System.ComponentModel.Container components;
    
    /// <summary>
    /// Created in InitControl with this bar as its owner.
    /// </summary>
    private UIBarBaseItemCollection m_itemCollection = null;
    /// <summary>
    /// The item under the mouse, or null. It is set by hit-testing and cleared when the pointer
    /// leaves the item or the bar.
    /// </summary>
    private UIButtonBase m_currentItem = null;
    /// <summary>
    /// Screen mouse position at the moment a drag started.
    /// </summary>
    private Point m_startPoint = Point.Empty;
    /// <summary>
    /// Screen location of the bar when the drag started. Together with m_startPoint it gives the
    /// new location while the mouse moves.
    /// </summary>
    private Point m_startLocation = Point.Empty;
    /// <summary>
    /// True from a left press on the grip until mouse up or a parent change.
    /// </summary>
    private bool m_bBarMoved = false;
  
    private UIBarPosition m_position = UIBarPosition.Top;
    
    // номер линии, на которой расположились панели
    private int m_dockLine;

    /// <summary>
    /// The last UIBarContainer this bar had as parent. It stays set after the bar is moved to a
    /// parent of another type.
    /// </summary>
    private UIBarContainer m_prevBarContainer;
    
    private ToolTip m_Tooltip;

    private TzLocalizationString m_Text;

    public UIBarBase()
    {
      InitControl();
    }

  	private void InitControl()
  	{
			InitializeComponent();

      // Painting is custom and double-buffered, and the bar repaints on every resize, so OnPaint
      // must draw the whole bar.
      this.SetStyle( ControlStyles.ResizeRedraw, true );
      this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
      this.SetStyle( ControlStyles.DoubleBuffer, true );
      this.SetStyle( ControlStyles.UserPaint, true );

      // Must exist before Height and Width are set below, because a size change raises OnResize,
      // and ResizeItems reads this collection.
      m_itemCollection = new UIBarBaseItemCollection( this );

      Height = 25;
      Width  = 25;

      TabStop = false;

      this.Name = "BarBase";

      m_Tooltip = new ToolTip();
        
      // Starts with the current Text. LocalizeString writes text back into Text, and
      // UpdateBoundsRequired asks for this bar's screen bounds.
      m_Text = new TzLocalizationString( this.Text );
      m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
      m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
  	}

    private void DoneControl()
    {
      if ( m_Tooltip != null )
      {
        m_Tooltip.Dispose();
        m_Tooltip = null;
      }

      if ( m_Text != null )
      {
        m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
        m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
        m_Text.Dispose();
        m_Text = null;
      }
      
      // Removes items from the front one at a time, taking each out of the collection before
      // disposing it, until the collection is empty.
      while(Items.Count > 0)
      {
        UIButtonBase b = Items[0];
        this.Items.RemoveAt(0);
        b.Dispose();
      }

      if( components != null )
      {
        components.Dispose();
        components = null;
      }
		}

    /// <summary>
    /// Sets the position without calling ResizeItems, unlike the Position setter.
    /// </summary>
    public void SetPosWithoutResizoing(UIBarPosition pos)
    {
      m_position = pos;
    }

    public UIButtonBase FindItem(int x, int y)
    {
      UIButtonBase item = null;

      // Returns the first visible item, in collection order, whose bounds contain the point.
      // Returns null if none does.
      for (int i = 0; i < m_itemCollection.Count && item == null; i++)
      {
        if (m_itemCollection[i].Bounds.Contains(x, y) && m_itemCollection[i].Visible == true)
        {
          item = m_itemCollection[i];
        }
      }

      return item;
    }

    public void AddSeparator()
    {
      UIToolSeparator sep = new UIToolSeparator();
      this.Items.Add(sep);
    }

    // ищем элемент при загрузке dll или при MouseEnter
    internal void ChangeCurrentItem(EventArgs e)
    {
      // Takes the current screen mouse position and converts it to client coordinates, since no
      // mouse event coordinates are given.
      Point point = PointToClient(new Point(MousePosition.X, MousePosition.Y));
      m_currentItem = FindItem(point.X, point.Y);

      if (m_currentItem!=null)
      {
        m_currentItem.OnMouseEnter(e);
      }
    }

		public void SetTooltip(string text)
		{
			m_Tooltip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{
			m_Tooltip.RemoveAll();
		}

    protected override void Dispose(bool disposing)
    {
      if (disposing == true)
      {
        DoneControl();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// The shared draw manager paints the bar background first, then each visible item is drawn on
    /// top.
    /// </summary>
    protected override void OnPaint(PaintEventArgs pe)
    {
      TzUIDrawManager.DrawManager.DrawBar(this, pe);

      UIButtonBase item = null;

      for (int i = 0; i < m_itemCollection.Count; i++)
      {
        item = m_itemCollection[i]; 
        if ( item.Visible == true )
        {
          item.Draw(pe.Graphics);
        }
      }
    }

    protected override void OnResize(EventArgs e)
    {
      ResizeItems();

      // A bar inside a UIFloatWindow does not report to its former container. Otherwise the
      // container re-places the bar at its current location after the size change.
      if (FindForm() is UIFloatWindow == false)
      {
        if (this.m_prevBarContainer != null)
        {
          this.m_prevBarContainer.BarChangeLocation(this,this.Location,this.Location);
        }
      }

      base.OnResize (e);
    }

    protected override void OnClick(EventArgs e)
    {
      // The base Click event fires before the item click and before OnItemClick.
      base.OnClick (e);

      if (m_currentItem != null)
      {
        m_currentItem.PerformClick(e);
      }

      if (OnItemClick != null)
      {
        UIBarItemEventsArgs eArgs = new UIBarItemEventsArgs(m_currentItem);
        OnItemClick(this, eArgs);
      }
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      // A drag starts only when no item is under the mouse, OnMouseMove has already set the
      // SizeAll cursor, and the left button is pressed.
      if (this.m_currentItem == null)
      {
        if (this.Cursor == Cursors.SizeAll)
        {
          if ( e.Button == MouseButtons.Left )
          {
            m_bBarMoved = true;

            // Capture keeps move events coming to the bar while the pointer is outside it.
            this.Capture = true;

            m_startPoint = Control.MousePosition;            
            // Stores the start location in screen coordinates, so it can be shifted by the
            // screen-space mouse travel.
            m_startLocation = Parent.PointToScreen(Location);
          }
        }      
      }
      
      if (m_currentItem!=null)
      {
        m_currentItem.OnMouseDown(e);
      }

      base.OnMouseDown (e);
    }

    protected override void OnMouseEnter(EventArgs e)
    {
      ChangeCurrentItem(e);
      base.OnMouseEnter (e);
    }

    protected override void OnMouseHover(EventArgs e)
    {
      base.OnMouseHover (e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      if (m_currentItem != null)
      {
        m_currentItem.OnMouseLeave(e);
      }      

      m_currentItem = null;

      base.OnMouseLeave (e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      if ( m_bBarMoved == true )
      {
        Point delta = m_startLocation;
			
        // The new location is the start location shifted by the mouse travel. Example: start
        // location (100,50), press at (120,60) and mouse now at (150,62) give (130,52).
        delta.Offset(-(m_startPoint.X - Control.MousePosition.X), -(m_startPoint.Y - Control.MousePosition.Y));
        // Converted to the parent's client coordinates before it goes to the container.
        delta = this.Parent.PointToClient(delta);

        // The bar is moved only when its parent's exact type is UIBarContainer. BeginUpdate and
        // EndUpdate bracket the move and the removal of dock lines left empty.
        if (Parent != null && Parent.GetType().Equals(typeof(UIBarContainer)) == true)
        {
          (Parent as UIBarContainer).BeginUpdate();

          (Parent as UIBarContainer).BarChangeLocation(this, m_startLocation, delta);

          if ( Parent.GetType().Equals(typeof(UIBarContainer)) == false ) return;
          if ( IsVertical == true ) 
            (Parent as UIBarContainer).DeleteVoidDockLineVertical();
          else
          (Parent as UIBarContainer).DeleteVoidDockLine();
          (Parent as UIBarContainer).EndUpdate();
        }
      }

      // Drops the current item, with a MouseLeave, once the pointer leaves its bounds.
      if (m_currentItem != null)
      {
        Rectangle r = m_currentItem.Bounds;
        if (!r.Contains(e.X, e.Y))
        {
          m_currentItem.OnMouseLeave(EventArgs.Empty);
          m_currentItem = null;          
        }
      }

      if ( m_currentItem != null )
      {
        Rectangle r = m_currentItem.Bounds;
        if (r.Contains(e.X, e.Y))
        {
          m_currentItem.OnMouseMove(e);
        }        
      }

      // With no current item, hit-tests again. If nothing is found, a 4-pixel grip at the left
      // edge (the top edge for vertical bars) switches the cursor to SizeAll, which OnMouseDown
      // uses to start a drag.
      if (m_currentItem == null)
      {
        if ((m_currentItem = FindItem(e.X, e.Y)) != null)
        {
          m_currentItem.OnMouseEnter(EventArgs.Empty);
          Cursor = Cursors.Default;
        }
        else  if ( IsVertical == false )
        {
          Rectangle r = ClientRectangle;
          if (r.Left+4 >= e.X) Cursor = Cursors.SizeAll;
        }
        else
        {
          if ( ClientRectangle.Top+4 >= e.Y ) Cursor = Cursors.SizeAll;
        }
      }

      

      base.OnMouseMove (e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      // Ends any drag and releases the mouse capture.
      if ( Capture == true || m_bBarMoved == true )
      {
        this.Capture = false;
        m_bBarMoved = false;
      }

      if (m_currentItem!=null)
      {
        m_currentItem.OnMouseUp(e);
      }

      base.OnMouseUp (e);
    }

    protected override void OnLocationChanged(EventArgs e)
    {
      base.OnLocationChanged(e);
      // Forces an immediate repaint after each move.
      Refresh();
    }

    protected override void OnParentChanged(EventArgs e)
    {
      // Reparenting cancels any drag in progress.
      Capture = false;
      m_bBarMoved = false;

      // Remembers a new container parent. A parent of any other type leaves the previous container
      // stored.
      if (Parent != null && Parent.GetType().Equals(typeof(UIBarContainer)) == true)
      {
        m_prevBarContainer = Parent as UIBarContainer;
      }
      
      base.OnParentChanged(e);
    }

     public int TextID
     {
       set
       {
         // Write-only. It just forwards the ID to m_Text.
         m_Text.LocalizationID = value;
       }
     }

    public UIBarContainer PrevBarContainer
    {
      get
      {
        return m_prevBarContainer;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public UIBarPosition Position
    {
      get
      {
        return m_position;
      }
      set
      {
        m_position = value;
        ResizeItems();
      }
    }

    public virtual Rectangle ItemsRectangle
    {
      get
      {
        Rectangle rc = this.ClientRectangle;
        // The border is the client area less one pixel. Items start 8 pixels in from the grip
        // edge. Example: a horizontal bar 100 by 25 gives a 99 by 24 border and an items area of
        // (8,1,89,21).
        Rectangle rcBorder = new Rectangle(rc.X, this.ClientRectangle.Y, this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);

        if ( IsVertical == true )
          return new Rectangle(rcBorder.X + 1,
                               rcBorder.Y + 8,
                               rcBorder.Width - 3,
                               rcBorder.Height - 10);
        else
        return new Rectangle(rcBorder.X + 8, 
                             rcBorder.Y + 1, 
                             rcBorder.Width - 10, 
                             rcBorder.Height - 3);
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    RefreshProperties(RefreshProperties.All),
    Editor(typeof(TracedBarItemsCollectionEditor), typeof(UITypeEditor))]
    public UIBarBaseItemCollection Items
    {
      get
      {
        return m_itemCollection;
      }
    }

    public int DockLine
    {
      get
      {
        return m_dockLine;
      }
      set
      {
        m_dockLine = value;
        // A negative dock line is clamped to 0.
        if ( m_dockLine < 0 ) m_dockLine = 0;
      }
    }

    public bool IsVertical
    {
      get
      {
        if (Position == UIBarPosition.Left || Position == UIBarPosition.Right)
          return true;
        return false;
      }
    }

    virtual public void ResizeItems()
    {
      Rectangle rc = this.ItemsRectangle;
      
      int w = rc.X;
      int h = rc.Y;

      for (int i=0; i < m_itemCollection.Count; i++)
      {
        if ( m_itemCollection[i].Visible == true )
        {
          UIButtonBase item = m_itemCollection[i];
          // Each visible item measures itself first. It is then placed 2 pixels in from the
          // cross-axis edge and stretched to the items area less 2, and the running offset grows
          // by its size.
          item.MeasureItem();

          if ( IsVertical == true )
          {
            item.Location = new Point(rc.X+2, h);
            item.Width = rc.Width -  2;
            h += item.Height;
          }
          else
          {
            item.Location = new Point(w, rc.Y+2);
            item.Height = rc.Height -  2;
            w += item.Width;
          }
        }
      }

      // The bar's length becomes the end of the last item plus 10. Example: items start at 8 with
      // widths 30 and 40, so w is 78 and the width is 88. A UIMenuBar fills a UIBarContainer
      // parent instead; elsewhere a horizontal one fits its items and a vertical one keeps its
      // height.
      if ( IsVertical == true )
      {
        if (this.GetType().Equals(typeof(UIMenuBar)) == false)
        {
          this.Height = h + 10;
        }
        else
        if (this.Parent != null && 
            this.Parent.GetType().Equals( typeof(UIBarContainer)) == true)
          this.Height = this.Parent.Height;
      }
      else
      {
        if (this.GetType().Equals(typeof(UIMenuBar)) == false)
        {
          this.Width = w + 10;
        }
        else
        if (this.Parent != null && 
            this.Parent.GetType().Equals( typeof(UIBarContainer)) == true)
          this.Width = this.Parent.Width;
        else
          this.Width = w + 10;
      }

      // The container re-places the bar at its current location and removes dock lines left empty.
      if (this.Parent != null && this.Parent.GetType().Equals(typeof(UIBarContainer)) == true)
      {
        (this.Parent as UIBarContainer).BeginUpdate();

        (this.Parent as UIBarContainer).BarChangeLocation(this,this.Location,this.Location);

        if ( Parent.GetType().Equals(typeof(UIBarContainer)) == false ) return;
        if ( IsVertical == true ) 
          (this.Parent as UIBarContainer).DeleteVoidDockLineVertical();
        else
        (this.Parent as UIBarContainer).DeleteVoidDockLine();

        (this.Parent as UIBarContainer).EndUpdate();
      }


      // Only an exact UIToolBar gets a region: a rectangle with 4-pixel rounded corners when
      // docked, or the plain client rectangle when Position is None.
      if ( this.GetType().Equals(typeof(UIToolBar)) == true )
      {
        if ( this.Position != UIBarPosition.None )
        {
          GraphicsPath path = new GraphicsPath();

          int x = 0, y =0, w1 = this.Width, h1 = this.Height, radius = 4;

          path.AddLine(x + radius, y, x + w1 - (radius * 2), y);
          path.AddArc(x + w1 - (radius * 2) - 1, y, radius * 2, radius * 2, 270, 90);
          path.AddLine(x + w1, y + radius, x + w1, y + h1 - (radius * 2));
          path.AddArc(x + w1 - (radius * 2) - 1, y + h1 - (radius * 2), radius * 2, radius * 2, 0, 90);
          path.AddLine(x + w1 - (radius * 2), y + h1, x + radius, y + h1);
          path.AddArc(x, y + h1 - (radius * 2), radius * 2, radius * 2, 90, 90);
          path.AddLine(x, y + h1 - (radius * 2), x, y + radius);
          path.AddArc(x, y, radius * 2, radius * 2, 180, 90);
          path.CloseFigure();

          this.Region = new Region(path);

          path.Dispose();
        }
        else
        this.Region = new Region(this.ClientRectangle);
      }

    }

    // получаем строку
    private void Text_LocalizeString(object aSender, TzLocalizeEventArgs aArgs)
    {
      this.Text = aArgs.Text;
    }

    // вычисляем bounds для tooltip'a
    private void Text_UpdateBoundsRequired(object aSender, TzLocalizeEventArgs aArgs)
    {
      // The bounds are the bar's rectangle in screen coordinates.
      aArgs.Bounds = new Rectangle(PointToScreen(Point.Empty), this.Size);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }
  }
}
