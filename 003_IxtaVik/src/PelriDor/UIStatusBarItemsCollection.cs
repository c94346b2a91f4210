/*
 * A typed view of status items. Its indexer, Add, RemoveAt, Count, Clear and enumeration all
 * forward to the owning UIStatusBar's base item list, not to this CollectionBase's own storage.
 */
using System;
using System.Collections;

namespace PelriDor
{
	[Serializable]
	public class UIStatusBarItemsCollection : CollectionBase
	{
    private UIStatusBar m_parent = null;

	  public UIStatusBarItemsCollection(UIStatusBar parent):base()
	  {
	    m_parent = parent;
	  }

    public UIStatusBarItem this[int index]
    {
      get
      {
        return m_parent.GetItem(index) ;
      }
    }

    /// <summary>
    /// Adds the item to the bar, sets the item's Parent, then lays out and repaints the bar.
    /// Returns the base list's index.
    /// </summary>
    public int Add(UIStatusBarItem item)
    {
      int index = -1;
      index = m_parent.AddItem(item);

      item.Parent = m_parent;

      m_parent.ResizeItems();
      m_parent.Invalidate();

      return index;
    }

    public new void RemoveAt(int index)
    {
      m_parent.RemoveAtItem(index);      
    }

    public new int Count
    {
      get
      {
        return m_parent.CountItems();
      }
    }

    public new void Clear()
    {
      m_parent.ClearItems();
    }

    public new IEnumerator GetEnumerator()
    {
      return m_parent.GetEnumeratorItems();
    }

    protected override void OnInsertComplete(int index, Object value)
    {
      Add(value as UIStatusBarItem);
      base.OnInsertComplete (index, value);
    }
	}
}
