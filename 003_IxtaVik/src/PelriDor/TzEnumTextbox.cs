/*
 * Enum-bound Windows Forms controls. The radio button and check box just carry an Enum value
 * beside their auto-sized text. The group box hosts one TzFilterControl, sizes itself around it
 * and re-raises that control's ValueChanged as its own, with itself as sender. The re-raise is
 * wired in OnControlAdded and removed in OnControlRemoved, so it follows the child collection
 * rather than the FilterControl property.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using IxtaVik;


namespace PelriDor
{
  public class TzEnumRadioButton : TzRadioButton
  {
    private Enum m_itemEnum;

    public TzEnumRadioButton(string text, Enum itemEnum)
    {
      this.Text = text;
      m_itemEnum = itemEnum;
      this.TextAlign = ContentAlignment.MiddleLeft;
      this.AutoEllipsis = true;
      this.AutoSize = true;
    }

    public Enum Enum
    {
        get { return m_itemEnum; }
    }
  }

  public class TzEnumCheckBox : TzCheckBox
  {
    private Enum m_itemEnum;

    public TzEnumCheckBox(string text, Enum itemEnum)
    {
      this.Text = text;
      m_itemEnum = itemEnum;
      this.TextAlign = ContentAlignment.MiddleLeft;
      this.AutoEllipsis = true;
      this.AutoSize = true;
    }

    public Enum Enum
    {
      get { return m_itemEnum; }
    }
  }

  public class TzEnumGroupBox : TzGroupBox
  {
      private Enum m_itemEnum;
      private TzFilterControl m_filterControl;

      public TzEnumGroupBox()
      {

      }

      public TzEnumGroupBox(string text, Enum itemEnum, TzFilterControl filterControl)
    {
        FilterControl = filterControl;
        this.Text = text;        
      	m_itemEnum = itemEnum;
    }

    /// <summary>
    /// Hidden keeps the designer from writing the enum value into generated code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Enum Enum
    {
        get { return m_itemEnum; }
        set { m_itemEnum = value; }
    }

      public event EventHandler ValueChanged;

  
	public TzFilterControl FilterControl
      {
          get { return m_filterControl; }
          // Assigning the control already held does nothing. A different one replaces it, and its
          // removal from Controls unhooks ValueChanged. The box takes the child's size plus 15 by
          // 20, so a 200x100 filter gives 215x120, and the child sits at (10,15) anchored on all
          // sides so it grows with the box. Assigning null removes the current child and stops
          // there.
          set
          {
              if (m_filterControl != null && !m_filterControl.Equals(value))
              {
                  Controls.Remove(m_filterControl);
              }
              else if (m_filterControl != null)
              {
                  return;
              }
              m_filterControl = value;
              if (m_filterControl == null) return;

                  SuspendLayout();
                  Size = new Size(value.Size.Width + 15, value.Size.Height + 20);
                  Controls.Add(value);
                  m_filterControl.Location = new Point(10,15);
                  m_filterControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                  FlatStyle = FlatStyle.System;
              
              ResumeLayout(false);
          }
      }

      /// <summary>
      /// Clears the reference even if the control was already removed elsewhere, so the next
      /// FilterControl assignment starts from empty.
      /// </summary>
      public void DoneFiler()
      {
          if (m_filterControl != null && Controls.Contains(m_filterControl))
          {
              Controls.Remove(m_filterControl);
          }
          m_filterControl = null;
      }

      protected override void OnControlAdded(ControlEventArgs e)
      {
          base.OnControlAdded(e);
          if (e.Control is TzFilterControl)
          {
              (e.Control as TzFilterControl).ValueChanged += new EventHandler(TzEnumGroupBox_ValueChanged);
          }
      }

      /// <summary>
      /// A fresh delegate unsubscribes correctly because delegate equality compares target and
      /// method.
      /// </summary>
      protected override void OnControlRemoved(ControlEventArgs e)
      {
          base.OnControlRemoved(e);
          if (e.Control is TzFilterControl)
          {
              (e.Control as TzFilterControl).ValueChanged -= new EventHandler(TzEnumGroupBox_ValueChanged);
          }
      }

      private void TzEnumGroupBox_ValueChanged(object sender, EventArgs e)
      {
          if (ValueChanged != null)
          {
              ValueChanged(this, EventArgs.Empty);
          }
      }
  }
}
