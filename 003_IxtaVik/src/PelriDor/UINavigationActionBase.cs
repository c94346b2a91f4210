/*
 * On Init, clears the parent's items and both captions, then copies the selected navigation
 * button's pane items into the parent. Done clears the items and captions again before calling the
 * base hook.
 */
namespace PelriDor
{
	/// <summary>
  ///   Родительский класс для NavigationActions.
	/// </summary>
  public class UINavigationActionBase : UIActionBase
	{
    override public void Init()
    {
      base.Init();

      Parent.Items.Clear();
      Parent.NavigationCaptionID = 0;
      Parent.NavigationCaption   = "";
      Parent.DataCaptionID = 0;
      Parent.DataCaption   = "";

      UINavigationBarButton sel_but = Parent.SelectedButton;

      // With no selected button, the parent stays empty after Init.
      if (sel_but != null)
      {
        foreach (UIPaneItem item in sel_but.Items)
          Parent.Items.Add(item);
      }
    }

    override public void Done()
    {
      Parent.Items.Clear();
      Parent.NavigationCaptionID = 0;
      Parent.NavigationCaption   = "";
      Parent.DataCaptionID = 0;
      Parent.DataCaption   = "";

      base.Done();
    }
  }
}
