/*
 * An action that adds nothing to UIActionBase; its constructor only calls the base.
 */
namespace PelriDor
{
	public class UIManagerActionBase : UIActionBase
	{
		public UIManagerActionBase() : base()
		{

		}
	}
}
