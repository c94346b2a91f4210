/*
 * Marker attributes. TzConfigItemAttribute tags members and TzConfigClassAttribute tags classes,
 * optionally naming a property; the custom subclass differs only in reporting isCustom as true.
 */
using System;
using System.Configuration.Install;
using System.Windows.Forms;

namespace IxtaVik
{
  #region Config

  public class TzConfigItemAttribute : Attribute 
  {
    public TzConfigItemAttribute() { }
  }

  public class TzConfigClassAttribute : Attribute
  {
    /// <summary>
    /// Stays empty when the parameterless constructor is used.
    /// </summary>
    public readonly string NameProperty = string.Empty;
    public TzConfigClassAttribute() { }
    public TzConfigClassAttribute(string nameProperty){ NameProperty = nameProperty; }
    public virtual bool isCustom { get { return false; } }
  }

  public class TzCustomConfigClassAttribute : TzConfigClassAttribute
  {
    public TzCustomConfigClassAttribute() { }
    public TzCustomConfigClassAttribute(string nameProperty) : base(nameProperty) { }
    public override bool isCustom { get { return true; } }
  }

  #endregion

}
