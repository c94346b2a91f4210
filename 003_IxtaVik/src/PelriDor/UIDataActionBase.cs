namespace PelriDor
{
	/// <summary>
  ///   Родительский класс для DataActions.
	/// </summary>
  public class UIDataActionBase : UIActionBase
	{
    /// <summary>
    /// Resets only the data caption ID; the caption text is left as is.
    /// </summary>
    override public void Done()
    {
      Parent.DataCaptionID = 0;
      base.Done();
    }
  }
}
