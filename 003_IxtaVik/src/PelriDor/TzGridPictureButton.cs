using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;

namespace PelriDor
{
  /// <summary>
  /// Picture cell for the grid. Of the IControlsInfo members only IsCorrectValue and Draw do any
  /// work; the rest return fixed values or nothing.
  /// </summary>
  public class TzGridPictureButton : System.Windows.Forms.PictureBox, IControlsInfo
  {
    #region public members

    public TzGridPictureButton()
      : base()
    {
      InitializeComponent();
    }

    private void InitializeComponent()
    {
    }

    //is not in use
    public bool IsBindingGrid
    {
        get
        {
            return false;
        }
        set
        {
        }
    }

    //is not in use
    public bool EmulateMouseClick
    {
      get
      {
        return false;
      }
    }

    //is not in use
    public TzFilterControl FilterControl
    {
      get
      {
        return null;
      }
    }

    //is not in use
    public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
    {
      return false;
    }

    private EventHandler valueChanged;

    public event EventHandler ValueChanged
    {
      add
      {
        valueChanged += value;
      }
      remove
      {
        valueChanged -= value;
      }
    }

    //is not in use
    public bool GenerateValueChangedOnLeaving
    {
        get
        {
            return false;
        }
    }

    //is not in use
    public object DefaultValue
    {
        get
        {
            return null;
        }
        set
        {
        }
    }

    //is not in use
    public bool IsDefaultDrawing
    {
        get
        {
            return false;
        }
    }

    //is not in use
    public object Value
    {
      get
      {
        return null;
      }
      set
      {
      }
    }

    public object IsCorrectValue(object value)
    {
        // Only Image values pass, and anything else, including null, gives null.
        if (value != null && value as Image != null)
            return value;
        return null;
    }

    /// <summary>
    /// Text Value
    /// </summary>
    public string TextValue(object value)
    {
      return string.Empty;
    }

    /// <summary>
    /// Draws control
    /// </summary>
    public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable)
    {
      // The control takes the cell's size and background before drawing. The image is drawn one
      // pixel left of the cell's X.
      this.Size = DisplayRectangle.Size;
      this.BackColor = backColor;
      DisplayRectangle.X -= 1;

      // A null value falls back to the control's own Image. With neither, nothing is drawn.
      if ((value == null) && (this.Image != null))
      {
        g.DrawImageUnscaled(this.Image, DisplayRectangle);
        return;
      }

      if (value != null)
      {
        // A non-null value must be a Bitmap, or the cast throws. It is drawn at its own size, not
        // fitted to the cell.
        Bitmap item = (Bitmap)value;
        g.DrawImageUnscaled(item, DisplayRectangle);
      }
    }

    /// <summary>
    /// Method generates filter control to allow operations filtering records on basis field values.
    /// </summary>
    public void Filtering(TzGrid grid, TzColumn column)
    {
    }

    /// <summary>
    /// Method imports data from database into control
    /// </summary>
    public void ImportFromTable(DataTable dt)
    {
    }

    #endregion
    #region private

    private void Done()
    {
      //notify listener about value change
      if (valueChanged != null)
        valueChanged(this, EventArgs.Empty);
    }

    #endregion

  }
}
