/*
 * Models command errors as attributes. TzErrorItemAttribute holds a TzCommandError and looks up
 * its message through TzErrorProvider, while subclasses override the detail text and a name/value
 * list. TzLicenseRestrictionError carries a table and two counts. Its ErrorValues getter flattens
 * them into TzErrorValue pairs and the setter reads the same names back, so assigning a list taken
 * from the getter rebuilds the fields.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace IxtaVik
{
  public class TzErrorValue
  {
    public string ValueName;
    public object Value;

    public TzErrorValue(string valueName, object value)
    {
      ValueName = valueName;
      Value = value;
    }
  }

  public class TzErrorItemAttribute : Attribute
  {
    TzCommandError m_error;
    public TzErrorItemAttribute(TzCommandError error)
    {
      m_error = error;
    }

    public TzCommandError Error
    {
      get { return m_error; }
    }

    public virtual string ErrorString
    {
      get { return TzErrorProvider.ErrorMessage(m_error); }
    }
    public virtual string GroupErrorString
    {
      get { return string.Empty; }
    }

    /// <summary>
    /// The base has no detail values: it returns null and ignores assignments, and subclasses
    /// override both accessors.
    /// </summary>
    public virtual List<TzErrorValue> ErrorValues
    {
      get { return null; }
      set { }
    }

  }

  /// <summary>
  /// Error item for 'global license restriction count check'
  /// </summary>
  public class TzLicenseRestrictionError: TzErrorItemAttribute
  {
    TzTable m_table;
    int m_licenseCount = 0;
    int m_realCount = 0;

    public TzLicenseRestrictionError()
      : base(TzCommandError.LICENSE_GLOBAL_RESTRICTION_COUNT_CHECK)
    {
    }

    public TzTable Table
    {
      get { return m_table; }
      set { m_table = value; }
    }

    public int LicenseCount
    {
      get { return m_licenseCount; }
      set { m_licenseCount = value; }
    }

    public int RealCount
    {
      get { return m_realCount; }
      set { m_realCount = value; }
    }

    public override string ErrorString
    {
      get { return base.ErrorString + ": " + GroupErrorString; }
    }

    public override string GroupErrorString
    {
      get
      {
        // Fills the three placeholders with the table name, the licensed count and the counted
        // value, in that order. The text is used both alone and as the suffix after ": " in
        // ErrorString.
        return TzLocalization.CreateText(510013,
          "Instance: {0} Count in license {1} Count in system {2}", m_table.ToString(), m_licenseCount, m_realCount);
      }
    }

    public override List<TzErrorValue> ErrorValues
    {
      get
      {
        List<TzErrorValue> values = new List<TzErrorValue>();
        values.Add(new TzErrorValue("table", (int)m_table));
        values.Add(new TzErrorValue("licenseCount", m_licenseCount));
        values.Add(new TzErrorValue("realCount", m_realCount));
        return values;
      }
      set
      {
        // Unknown names are skipped and missing names leave their field as it was. Each value must
        // be a boxed int, or a boxed enum with an int underlying type, because unboxing a long or
        // any other type throws InvalidCastException.
        foreach (TzErrorValue val in value)
        {
          switch (val.ValueName)
          {
            case "table":
              m_table = (TzTable)(int)val.Value;
              break;
            case "licenseCount":
              m_licenseCount = (int)val.Value;
              break;
            case "realCount":
              m_realCount = (int)val.Value;
              break;
            default:
              break;
          }
        }
      }
    }
  }







}
