/*
 * A status bar that docks at the bottom and stretches along its parent. Its typed Items collection
 * sends every operation back to the base bar's item list through the public forwarding methods, so
 * both views share one list. ResizeItems places the visible items end to end and, inside a
 * UIBarContainer, fills the container's length. The parent's SizeChanged event keeps that length
 * matched afterwards.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
  [Serializable, TypeConverter(typeof(UIStatusBarConverter))]
	public class UIStatusBar : UIBarBase
  {
    private System.ComponentModel.Container components;
    private UIStatusBarItemsCollection m_itemsCollection = null;

    public UIStatusBar():base()
    {
      // The Position setter calls ResizeItems while m_itemsCollection is still null.
      Position = UIBarPosition.Bottom;
      m_itemsCollection = new UIStatusBarItemsCollection(this);
      this.Height = 22;
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new UIStatusBarItemsCollection Items
    {
      get
      {
        return m_itemsCollection;
      }
    }

    public int AddItem(UIButtonBase item)
    {
      return base.Items.Add(item);
    }

    public void RemoveAtItem(int index)
    {
      base.Items.RemoveAt(index);
    }

    public int CountItems()
    {
      return base.Items.Count;
    }

    public void ClearItems()
    {
      base.Items.Clear();
    }

    public IEnumerator GetEnumeratorItems()
    {
      return base.Items.GetEnumerator();
    }

    public UIStatusBarItem GetItem(int index)
    {
      return base.Items[index] as UIStatusBarItem;
    }

    override public void ResizeItems()
    {
      // Returns early while the typed collection is not yet created, as when the constructor sets
      // Position.
      if ( m_itemsCollection == null ) return;

      // sz holds the running offset: heights for a vertical bar, widths for a horizontal one.
      // Example: visible items 100 and 60 wide sit at x=0 and x=100.
      Size sz = new Size(0,0);
      UIStatusBarItem item = null;
      for (int i=0; i < Items.Count; i++)
      {
        item = Items[i];
        if ( item.Visible == true )
        {
          item.MeasureItem();

          if ( IsVertical == true )
          {
            item.Location = new Point(0, sz.Height);
            item.Width = Width;
            sz.Height += item.Height;
          }
          else
          {
            item.Location = new Point(sz.Width, 0);
            item.Height = Height;
            sz.Width += item.Width;
          }
        }
      }

      // Only inside a UIBarContainer does the bar take the container's full length; elsewhere its
      // length is left as it is.
      if (Parent != null && Parent.GetType().Equals(typeof(UIBarContainer)) == true)
      {
        if (IsVertical == true)
        {
          Height = Parent.Height;
        }
        else
        {
          Width = Parent.Width;
        }
      }
    }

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

    protected override void OnParentChanged(EventArgs e)
    {
      base.OnParentChanged(e);

      if (Parent != null)
      {
        // Ties the bar's length to later parent resizes, which Parent_SizeChanged handles.
        Parent.SizeChanged += new EventHandler(Parent_SizeChanged);
        if (IsVertical == true)
        {
          Height = Parent.Height;
        }
        else
        {
          Width = Parent.Width;
        }
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      TzUIDrawManager.DrawManager.DrawStatusBar(this, e);

      // Unlike the base bar, draws every item whether it is visible or not.
      for (int i = 0; i < this.Items.Count; i++)
      {
        this.Items[i].Draw(e.Graphics);
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove (e);
      // Resets the cursor after the base handler, which may set SizeAll near the grip edge.
      this.Cursor = Cursors.Default;
    }

		private void InitializeComponent()
		{
			// 
			// UIStatusBar
			// 
			this.Name = "UIStatusBar";
			this.Size = new System.Drawing.Size(688, 24);

		}


    private void Parent_SizeChanged(object sender, EventArgs e)
    {
      // Ignores events from a control that is no longer the parent.
      if (sender.Equals(Parent) == true)
      {
        if (IsVertical == true)
        {
          Height = Parent.Height;
        }
        else
        {
          Width = Parent.Width;
        }
      }
    }
	}
}
