/*
 * Base class for actions tied to a UI instance through SetParent. Init, Done, Load and SetupFocus
 * are empty hooks that subclasses override.
 */
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
  ///   Базовый класс для действия UI.
	/// </summary>
  public abstract class UIActionBase
	{
    protected UI  Parent;

    public void SetParent(UI parent)
    {
      this.Parent = parent;
    }

    virtual public void Init()
    {
    }

    virtual public void Done()
    {
    }

    virtual public void Load()
    {
    }

    virtual public void SetupFocus()
    {
    }
  }
}
