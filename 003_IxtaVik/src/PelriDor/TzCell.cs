using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
  /// <summary>
  /// A table cell.
  /// </summary>
  public class TzCell
  {
    #region members

    /// <summary>
    /// Set by the owning row. Null means value changes are not reported.
    /// </summary>
    internal TzRow m_ownerRow = null;
    private object m_Value = null;
    private bool visible = true;
    private bool editable = true;
    private bool readOnly = false;
    private Color foreColor = Color.Empty;
    private Color backColor = Color.Empty;
    private bool hasBorder = false;

    #endregion
    #region constructors

    /// <summary>
    /// Cells are created only inside this assembly, which also sets the owner row.
    /// </summary>
    internal TzCell()
    {
    }

    #endregion
    #region public members

    /// <summary>
    /// Parent row of the cell
    /// </summary>
    public TzRow ParentRow
    {
      get
      {
        return m_ownerRow;
      }
    }

    /// <summary>
    /// Value of the cell
    /// </summary>
    public object Value
    {
      get
      {
        return m_Value;
      }
      set
      {
        // Reference comparison. Assigning an equal boxed value, e.g. 5 again, is still treated as
        // a change and notifies the row.
        if (value != m_Value)
        {
          m_Value = value;
          if (m_ownerRow != null)
            m_ownerRow.CellValueChanged(this);
        }
      }
    }

    /// <summary>
    /// Value of cell as Boolean
    /// </summary>
    public bool BoolValue
    {
      get
      {
        // Parses the trimmed text, so " True " gives true. Anything unparsable gives false.
        bool result = false;
        bool.TryParse(StringTrimValue, out result);
        return result;
      }
    }

    /// <summary>
    /// Value of cell as Integer
    /// </summary>
    public int IntValue
    {
      get
      {
        // TryParse writes 0 on failure, so "abc" yields 0, while " 12 " yields 12.
        int result = -1;
        Int32.TryParse(StringTrimValue, out result);
        return result;
      }
    }

    /// <summary>
    /// Get Date from cell value
    /// </summary>
    public DateTime DateValue
    {
      get
      {
        // Value must hold a DateTime. Null or another type throws on the cast.
        return ((DateTime)Value).Date;
      }
    }

    /// <summary>
    /// Get DateTime from cell value
    /// </summary>
    public DateTime DateTimeValue
    {
      get
      {
        return (DateTime)Value;
      }
    }

    /// <summary>
    /// Value of cell as Decimal
    /// </summary>
    public decimal DecimalValue
    {
      get
      {
        decimal result = -1m;
        decimal.TryParse(StringTrimValue, out result);
        return result;
      }
    }

    /// <summary>
    /// String Value of cell
    /// </summary>
    public string StringValue
    {
      get
      {
        // Value must be non-null. Every text-based getter above depends on this.
        return m_Value.ToString();
      }
    }

    /// <summary>
    /// Trimmmed string value of cell
    /// </summary>
    public string StringTrimValue
    {
      get
      {
        return StringValue.Trim();
      }
    }
    /// <summary>
    /// Cell visibility
    /// </summary>
    public bool Visible
    {
      get
      {
        return visible;
      }
      set
      {
        if (value != visible)
        {
          visible = value;
        }
      }
    }

    /// <summary>
    /// Set or get cell Enable property
    /// </summary>
    public bool Editable
    {
      get
      {
        return editable;
      }
      set
      {
        if (value != editable)
        {
          editable = value;
        }
      }
    }

    /// <summary>
    /// Set or get cell ReadOnly property
    /// </summary>
    public bool ReadOnly
    {
        get
        {
            return readOnly;
        }
        set
        {
            if (value != readOnly)
            {
                readOnly = value;
            }
        }
    }

    /// <summary>
    /// Set or get cell foreColor property
    /// </summary>
    public Color ForeColor
    {
      get
      {
        return foreColor;
      }
      set
      {
        if (value != foreColor)
        {
          foreColor = value;
        }
      }
    }

    /// <summary>
    /// Set or get cell backColor property
    /// </summary>
    public Color BackColor
    {
      get
      {
        return backColor;
      }
      set
      {
        if (value != backColor)
        {
          backColor = value;
        }
      }
    }

    public bool HasBorder
    {
      get
      {
        return hasBorder;
      }
      set
      {
        if (value != hasBorder)
        {
          hasBorder = value;
        }
      }
    }

    #endregion

  }
}
