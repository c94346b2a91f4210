/*
 * Collections and design-time support for two container controls. TzPanelItems keeps a typed list
 * of TzPanelItem and moves its TzPanelContainer's ItemIndex as items are inserted or removed.
 * TzPanelContainerDesigner accepts only TzPanelItem children and offers Add Page, Back and Next
 * verbs that call into the container. TzNavigationPaneItems mirrors each insert, removal and clear
 * into its TzNavigationPane, stores each item's position in Index and forwards every item's Resize
 * as one ItemResize event.
 */
namespace PelriDor
{
  using System;
  using System.Windows.Forms;
  using System.Collections;
  using System.Drawing.Design;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms.Design;
  using System.ComponentModel.Design;
  using IxtaVik;

  #region TzPanelItems

  /// <summary>
  /// Typed wrapper over CollectionBase. Inserts and removals run through the hooks below, which
  /// keep the parent container's ItemIndex pointing at a valid item.
  /// </summary>
  public class TzPanelItems : CollectionBase
  {
    private TzPanelContainer parentContainer;

    public TzPanelItems(TzPanelContainer parent)
    {
      this.parentContainer = parent;
    }

    public TzPanelContainer Parent
    {
      get
      {
        return this.parentContainer;
      }
    }

    public TzPanelItem this[int index]
    {
      get
      {
        return (TzPanelItem)List[index];
      }
      set
      {
        List[index] = value;
      }
    }

    public int Add(TzPanelItem value)
    {
      int i = List.Add(value);
      return (i);
    }

    public void AddRange(TzPanelItem[] pages)
    {
      foreach (TzPanelItem page in pages)
        this.Add(page);
    }

    public int IndexOf(TzPanelItem value)
    {
      return (List.IndexOf(value));
    }

    public void Insert(int index, TzPanelItem value)
    {
      List.Insert(index, value);
    }

    public void Remove(TzPanelItem value)
    {
      List.Remove(value);
    }

    public bool Contains(TzPanelItem value)
    {
      return (List.Contains(value));
    }

    protected override void OnInsertComplete(int index, object value)
    {
      base.OnInsertComplete(index, value);
      // Every insert selects the new position, so after AddRange the last page added is the one
      // assigned.
      this.parentContainer.ItemIndex = index;
    }

    protected override void OnRemoveComplete(int index, object value)
    {
      base.OnRemoveComplete(index, value);
      // Acts only when the container reports -1 after a removal. It then selects the item that
      // moved into the removed slot, or the new last item when the last one was removed. For
      // example, removing index 2 of three items leaves Count 2 and selects index 1, and removing
      // the only item sets -1.
      if (parentContainer.ItemIndex == -1)
      {
        if (index < this.InnerList.Count)
        {
          parentContainer.ItemIndex = index;
        }
        else
        {
          parentContainer.ItemIndex = this.InnerList.Count - 1;
        }
      }

    }
  }

  #endregion

  public class TzPanelContainerDesigner : System.Windows.Forms.Design.ParentControlDesigner
  {
    private bool _allowGrid = true;

    #region ItemList

    protected override bool DrawGrid
    {
      get
      {
        return base.DrawGrid && _allowGrid;
      }
    }

    #region OnPaintAdornments

    /// <summary>
    /// DrawGrid is false only while the base paints adornments, so the designer grid is left out of
    /// that pass and returns afterwards.
    /// </summary>
    protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
    {
      _allowGrid = false;
      base.OnPaintAdornments(pe);
      _allowGrid = true;
    }

    #endregion

    #region CanParent

    /// <summary>
    /// Only TzPanelItem controls, and only designers of type TzPanelItemDesigner, may be dropped
    /// into the container.
    /// </summary>
    public override bool CanParent(System.Windows.Forms.Control control)
    {
      if (control is TzPanelItem)
        return true;
      else
        return false;
    }

    public override bool CanParent(System.Windows.Forms.Design.ControlDesigner controlDesigner)
    {
      if (controlDesigner is TzPanelItemDesigner)
        return true;
      else
        return false;
    }

    #endregion

    #region DesignerVerb

    /// <summary>
    /// A new verb collection is built on every access.
    /// </summary>
    public override DesignerVerbCollection Verbs
    {
      get
      {
        DesignerVerbCollection verbs = new DesignerVerbCollection();
        verbs.Add(new DesignerVerb("Add Page", new System.EventHandler(this.handleAddPage)));
        verbs.Add(new DesignerVerb("Back", new System.EventHandler(this.handleBack)));
        verbs.Add(new DesignerVerb("Next", new System.EventHandler(this.handleNext)));
        return verbs;
      }
    }

    #region handle

    /// <summary>
    /// Creates the page through the designer host so it is sited and serialized.
    /// OnComponentChanging and OnComponentChanged bracket the change so undo and code generation
    /// see it, and one committed transaction makes the whole step a single undo unit. The page goes
    /// into Items for the container's own list and into Controls for display, and is then
    /// activated.
    /// </summary>
    private void handleAddPage(object sender, System.EventArgs e)
    {
      TzPanelContainer crpTabControl = this.Control as TzPanelContainer;
      IDesignerHost designerHost = (IDesignerHost)this.GetService(typeof(IDesignerHost));
      IComponentChangeService changeSrv = (IComponentChangeService)GetService(typeof(IComponentChangeService));
      DesignerTransaction designerTransaction = designerHost.CreateTransaction("Add Page");
      TzPanelItem crpTabPage = (TzPanelItem)designerHost.CreateComponent(typeof(TzPanelItem));
      changeSrv.OnComponentChanging(crpTabControl, null);
      crpTabControl.Items.Add(crpTabPage);
      crpTabControl.Controls.Add(crpTabPage);
      crpTabControl.ActivateItem(crpTabPage);
      changeSrv.OnComponentChanged(crpTabControl, null, null, null);
      designerTransaction.Commit();
    }

    /// <summary>
    /// Back and Next do nothing when the designed control is not a TzPanelContainer.
    /// </summary>
    private void handleBack(object sender, System.EventArgs e)
    {
      TzPanelContainer myComponent = this.Control as TzPanelContainer;

      if (myComponent != null)
      {
        myComponent.Back();
      }
    }

    private void handleNext(object sender, System.EventArgs e)
    {
      TzPanelContainer myComponent = this.Control as TzPanelContainer;

      if (myComponent != null)
      {
        myComponent.Next();
      }
    }

    #endregion

    #endregion

    #endregion
  }

  public class TzNavigationPaneItems : CollectionBase
  {
    /// <summary>
    /// Backing delegate for ItemResize; item_Resize raises it for any item's Resize.
    /// </summary>
    private System.EventHandler ItemResizeHandler;
    public event System.EventHandler ItemResize
    {
      add
      {
        ItemResizeHandler += value;
      }
      remove
      {
        ItemResizeHandler -= value;
      }
    }

    #region Member

    private TzNavigationPane m_TzNavigationPane;

    #endregion

    #region Property

    public TzNavigationPane TzNavigationPane
    {
      get
      {
        return this.m_TzNavigationPane;
      }
      set
      {
        this.m_TzNavigationPane = value;
      }
    }

    public TzNavigationPaneItem this[int index]
    {
      get
      {
        return List[index] as TzNavigationPaneItem;
      }
      set
      {
        List[index] = value;
      }
    }

    #endregion

    #region public Sub

    public TzNavigationPaneItems()
    {
    }

    /// <summary>
    /// Index is set from the position List.Add returns and is reset to -1 by Remove. No code here
    /// renumbers the remaining items.
    /// </summary>
    public void Add(TzNavigationPaneItem item)
    {
      item.Index = List.Add(item);
    }

    /// <summary>
    /// An item that is not in the list gives IndexOf -1, and RemoveAt then throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public void Remove(TzNavigationPaneItem item)
    {
      int index = List.IndexOf(item);
      List.RemoveAt(index);
      item.Index = -1;
    }

    public int IndexOf(TzNavigationPaneItem item)
    {
      if (!List.Contains(item))
      {
        return -1;
      }
      else
      {
        return List.IndexOf(item);
      }
    }

    #endregion

    #region protected Sub

    /// <summary>
    /// Clear fires this hook instead of OnRemoveComplete for each item, so the pane is emptied
    /// through one ClearItems call.
    /// </summary>
    protected override void OnClearComplete()
    {
      this.TzNavigationPane.ClearItems();

      base.OnClearComplete();
    }

    /// <summary>
    /// TzNavigationPane must be set before any insert, because it is handed to the item and its
    /// AddItem is called. The item's Resize is also hooked so that ItemResize reports it.
    /// </summary>
    protected override void OnInsertComplete(int index, object value)
    {
      TzNavigationPaneItem item = value as TzNavigationPaneItem;

      item.TzNavigationPane = this.TzNavigationPane;
      item.Resize += item_Resize;

      this.TzNavigationPane.AddItem(item);

      base.OnInsertComplete(index, value);
    }

    /// <summary>
    /// Undoes the insert steps: unhooks Resize, drops the item's pane reference and removes the
    /// item from the pane.
    /// </summary>
    protected override void OnRemoveComplete(int index, object value)
    {

      TzNavigationPaneItem item = value as TzNavigationPaneItem;
      item.Resize -= item_Resize;
      item.TzNavigationPane = null;
      this.TzNavigationPane.RemoveItem(item);

      base.OnRemoveComplete(index, value);
    }

    #endregion

    void item_Resize(object sender, EventArgs e)
    {
        if (ItemResizeHandler != null)
        {
            ItemResizeHandler(sender, e);
        }
    }

  }

}
