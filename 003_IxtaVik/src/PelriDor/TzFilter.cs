/*
 * A filter cell editor for a grid column that implements IControlsInfo by hosting either a
 * TzTextBox or a TzGridCheckBox, plus a square "..." button on the right that raises SearchClick.
 * The BoolValue setter picks which editor exists, and the Value property moves data in and out of
 * it, accepting strings, bools or TzSearchInfo. Draw paints a read-only checkbox image for bool
 * cell values. TzSearchInfo holds one filter condition (a single value or a min/max range with
 * equality and inversion flags) and formats it as text, resolving date strings through
 * TzGUIDateJokerManager.
 */
using System;
using System.Data;
using System.Text;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Only one editor exists at a time; currentControl points at it, and _edit or _check is null
    /// for the other kind.
    /// </summary>
    public class TzSearchControl : UserControl, IControlsInfo
    {
        public event EventHandler DeletePressed;
        public event EventHandler SearchClick;

        private Brush backBrush = new SolidBrush(Color.White);
        private Brush foreBrush = new SolidBrush(Color.Black);
        private Rectangle rect = Rectangle.Empty;
        private StringFormat strFormat = new StringFormat();
        private TzDropDownButton button;
        /// <summary>
        /// Text captured each time the control becomes visible; Escape in the text box restores it.
        /// </summary>
        private string tempValue = String.Empty;

        private TzTextBox _edit;
        private TzGridCheckBox _check;

        /// <summary>
        /// Set when Value is assigned a bool to the check box; together with checkChanged it
        /// decides whether the check box reports a filter or an empty one.
        /// </summary>
        private bool checkFiltered;
        /// <summary>
        /// Set only by the check box's own ValueChanged, so it marks a change the user made rather
        /// than one made through the Value setter.
        /// </summary>
        private bool checkChanged;

        /// <summary>
        /// An empty condition: all values null, isEqual true, so its ToString is String.Empty.
        /// </summary>
        private TzSearchInfo defaultValue = new TzSearchInfo(null, null, null, false, true, false);

        #region Конструктор / Деструктор

        /// <summary>
        /// The button takes TabIndex 1; BoolValue later gives the editor TabIndex 0, so Tab moves
        /// from editor to button.
        /// </summary>
        public TzSearchControl()
        {
            button = new TzDropDownButton();
            button.Click += new EventHandler(this.button_Click);
            button.TabStop = true;
            button.TabIndex = 1;
            rect.Location = new Point(-1, 1);
            this.Controls.Add(button);
        }

        #endregion

        private bool boolValue;
        private Control currentControl;

        /// <summary>
        /// Setting true swaps the text box for a check box and false does the reverse, unhooking
        /// and disposing the old editor first.
        /// </summary>
        public bool BoolValue
        {
            get { return boolValue; }
            set
            {
                // The first assignment always builds an editor, even for false, because
                // currentControl is still null; later assignments of the same value do nothing.
                if (this.currentControl == null || value != boolValue)
                {
                    this.boolValue = value;

                    if (value && _check == null)
                    {
                        if (_edit != null)
                        {
                            _edit.KeyDown -= new KeyEventHandler(edit_KeyDown);
                            _edit.LostFocus -= new EventHandler(edit_LostFocus);
                            this.Controls.Remove(_edit);
                            _edit.Dispose();
                            _edit = null;
                        }
                        _check = new TzGridCheckBox();
                        _check.ValueChanged += new EventHandler(_check_ValueChanged);
                        _check.Visible = true;
                        currentControl = _check;
                    }
                    else if (!value && _edit == null)
                    {
                        if (_check != null)
                        {
                            _check.ValueChanged -= new EventHandler(_check_ValueChanged);
                            this.Controls.Remove(_check);
                            _check.Dispose();
                            _check = null;
                        }
                        _edit = new TzTextBox();
                        _edit.KeyDown += new KeyEventHandler(edit_KeyDown);
                        _edit.LostFocus += new EventHandler(edit_LostFocus);
                        currentControl = _edit;
                    }
                    // The new editor takes the space left of the button; rect.Size is zero until
                    // the first OnResize, which then resizes currentControl.
                    this.Controls.Add(currentControl);
                    currentControl.Location = new Point(0, 0);
                    currentControl.TabStop = true;
                    currentControl.TabIndex = 0;
                    currentControl.Size = this.rect.Size;
                }
            }
        }

        public bool IsBindingGrid
        {
            get { return false; }
            set { }
        }

        public bool EmulateMouseClick
        {
            get { return false; }
        }

        public TzFilterControl FilterControl
        {
            get { return null; }
        }

        public event EventHandler ValueChanged;

        public bool GenerateValueChangedOnLeaving
        {
            get { return true; }
        }

        /// <summary>
        /// Leaves all ref arguments untouched and returns false for every input.
        /// </summary>
        public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
        {
            return false;
        }

        public object DefaultValue
        {
            get
            { return defaultValue; }
            // Null and objects that are not TzSearchInfo are ignored, so the previous default
            // stays.
            set
            {
                if (value != null)
                {
                    TzSearchInfo info = value as TzSearchInfo;
                    if (info != null)
                        defaultValue = info;
                }
            }
        }

        public bool IsDefaultDrawing
        {
            get { return true; }
        }

        #region Методы / обработка событий

        /// <summary>
        /// The text box yields its Text. The check box yields its bool only once a bool was
        /// assigned or the user toggled it; otherwise String.Empty, which callers can treat as no
        /// filter. With neither editor the result is null.
        /// </summary>
        public object Value
        {
            get
            {
                if (this._edit != null)
                {
                    return this._edit.Text;
                }
                else if (this._check != null)
                {
                    if (checkFiltered || checkChanged)
                        return this._check.Checked;
                    else
                        return String.Empty;
                }
                return null;
            }
            set
            {
                // Both flags are cleared and the check box handler is detached, so only the new
                // value decides what the getter returns.
                checkFiltered = false;
                checkChanged = false;
                if (this._check != null)
                    this._check.ValueChanged -= new EventHandler(_check_ValueChanged);

                // Anything other than string, bool or TzSearchInfo, including null, becomes an
                // empty TzSearchInfo.
                object Value = this.IsCorrectValue(value);

                if (Value != null)
                {
                    if (this._edit != null)
                    {
                        if (Value.GetType() == typeof(TzSearchInfo))
                        {
                            // ToRealString shows date strings as typed instead of resolving them
                            // to dates.
                            this._edit.Text = ((TzSearchInfo)Value).ToRealString();
                        }
                        else
                        {
                            this._edit.Text = Value.ToString();
                        }
                    }
                    else if (this._check != null)
                    {
                        // A string, or a TzSearchInfo whose Value is not a bool, leaves Checked as
                        // it was and checkFiltered false, so the getter then returns String.Empty.
                        if (Value.GetType() == typeof(TzSearchInfo))
                        {
                            object ob = ((TzSearchInfo)Value).Value;
                            if (ob != null && ob.GetType() == typeof(bool))
                            {
                                this._check.Checked = (bool)ob;
                                checkFiltered = true;
                            }
                        }
                        else if (Value.GetType() == typeof(bool))
                        {
                            this._check.Checked = (bool)Value;
                            checkFiltered = true;
                        }
                    }
                    // Raised on every assignment, whether or not the displayed value changed.
                    if (this.ValueChanged != null)
                        this.ValueChanged(this, EventArgs.Empty);

                    this.Invalidate();
                }
                if (this._check != null)
                {
                    // Resubscribed after Checked is set above, so any change event from that
                    // programmatic set does not mark checkChanged.
                    this._check.ValueChanged += new EventHandler(_check_ValueChanged);
                }
            }
        }

        void _check_ValueChanged(object sender, EventArgs e)
        {
            checkChanged = true;
        }

        /// <summary>
        /// Passes TzSearchInfo, string and bool through unchanged; for every other input, null
        /// included, it returns a new empty TzSearchInfo, so it never returns null.
        /// </summary>
        public object IsCorrectValue(object value)
        {
            if (value != null)
            {
                if (value.GetType() == typeof(TzSearchInfo) || value.GetType() == typeof(string))
                {
                    return value;
                }
            }

            if (value != null)
            {
                if (value.GetType() == typeof(bool))
                {
                    return value;
                }
            }
            return new TzSearchInfo(null, null, null, false, true, false);
        }

        /// <summary>
        /// The second test compares references, so it matches the String.Empty instance; any other
        /// value goes through ToString, e.g. true gives "True".
        /// </summary>
        public string TextValue(object value)
        {
            if (value == null || value == (object)String.Empty)
                return String.Empty;

            return value.ToString();
        }

        /// <summary>
        /// Positions a 12×12 box inside rect according to the alignment of the format. For Center
        /// in both directions and a 16×18 rect the offsets are (16-12)/2 = 2 and (18-12)/2-1 = 2.
        /// </summary>
        protected Rectangle BoxRectangle(Rectangle rect)
        {
            StringFormat frm = TzControlPaint.GetStringFormat(ContentAlignment.MiddleCenter);
            int c_X = 0;
            int c_Y = 0;
            switch (frm.Alignment)
            {
                case StringAlignment.Near:
                    c_X = 0;
                    break;
                case StringAlignment.Center:
                    c_X = (rect.Width - 12) / 2;
                    break;
                case StringAlignment.Far:
                    c_X = rect.Width - 12 + 1;
                    break;
            }

            switch (frm.LineAlignment)
            {
                case StringAlignment.Center:
                    c_Y = (rect.Height - 12) / 2 - 1;
                    break;
                case StringAlignment.Near:
                    c_Y = 0;
                    break;
                case StringAlignment.Far:
                    c_Y = rect.Height - 12 - 2;
                    break;
            }

            return new Rectangle(rect.Left + c_X, rect.Top + c_Y, 12, 12);
        }

        /// <summary>
        /// Non-bool values, and null, draw nothing. For a bool it outlines a box with the enabled
        /// or disabled border color, then draws the matching checked or unchecked bitmap from the
        /// assembly resources inside the box.
        /// </summary>
        public void Draw(Graphics g, Rectangle DisplayRectangle,
            object value, Font font, Color foreColor, Color backColor, bool editable)
        {
            if (value != null)
            {
                if (value.GetType() == typeof(bool))
                {
                    bool b = (bool)value;

                    int w = 16;
                    // A 16-pixel-wide strip centred in the cell, inset 1 pixel top and bottom; for
                    // a cell at x 0, width 100, height 20 it is (42, 1, 16, 18).
                    int l = DisplayRectangle.Left + DisplayRectangle.Width / 2 - 8;
                    Rectangle rc = new Rectangle(l, DisplayRectangle.Top + 1, w, DisplayRectangle.Height - 2);
                    Rectangle rb = BoxRectangle(rc);

                    Pen p;
                    if (editable)
                        p = new Pen(TzControlPaint.ButtonBorderColor, 0.0f);
                    else
                        p = new Pen(TzControlPaint.DisabledButtonBorderColor, 0.0f);

                    g.DrawRectangle(p, rb);
                    p.Dispose();

                    // Builds e.g. "IxtaVik.Resources.Graphics.CheckBox - Checked
                    // Normal.bmp"; the name, spaces included, must match the embedded resource
                    // exactly. 0x44 is only the initial capacity.
                    StringBuilder sb = new StringBuilder("IxtaVik.Resources.Graphics.CheckBox - ", 0x44);
                    if (b)
                        sb.Append("Checked ");
                    else
                        sb.Append("Unchecked ");
                    sb.Append("Normal");
                    sb.Append(".bmp");

                    // The stream is looked up in the assembly that defines the runtime type of
                    // this control.
                    System.IO.Stream s = this.GetType().Assembly.GetManifestResourceStream(sb.ToString());
                    Image im = new Bitmap(s);
                    // The image is drawn 1 pixel inside the box so the border drawn above stays
                    // visible.
                    g.DrawImage(im, rb.X + 1, rb.Y + 1, (rb.Width - 1), (rb.Height - 1));
                    im.Dispose();
                }
            }
        }

        public void Filtering(TzGrid grid, TzColumn column)
        {
        }

        public void ImportFromTable(DataTable dt)
        {
        }

        private void edit_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only Escape is handled; it undoes edits made since the control last became visible.
        /// </summary>
        private void edit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                _edit.Text = tempValue;
        }

        #endregion

        #region Событийная обработка

        /// <summary>
        /// Selecting all on show lets typing replace the old text and makes the whole-text Delete
        /// and Backspace case in ProcessCmdKey apply straight away.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (this.Visible && _edit != null)
            {
                this.tempValue = _edit.Text;
                _edit.SelectAll();
            }
            base.OnVisibleChanged(e);
        }

        /// <summary>
        /// Focus on the UserControl is passed to the text box; a check box does not receive it
        /// here.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (_edit != null)
                _edit.Focus();
        }

        /// <summary>
        /// Handles Delete and Backspace itself before the text box sees them and returns true so
        /// they are not processed again.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (this._edit != null && this._edit.Visible)
            {
                // Backspace is handled only when the whole text is selected, which includes an
                // empty box; a partial Backspace falls through to normal processing.
                if (keyData == Keys.Delete || (keyData == Keys.Back && this._edit.SelectedText == this._edit.Text))
                {
                    // With subscribers and the whole text selected, the key clears the filter
                    // through DeletePressed instead of editing; an empty box counts as fully
                    // selected, so Delete there fires the event too.
                    if (this.DeletePressed != null && this._edit.SelectedText == this._edit.Text)
                    {
                        this.DeletePressed(this, EventArgs.Empty);
                        return true;
                    }
                    else
                    {
                        // A forward delete done by hand: a selection is removed, otherwise the
                        // character after the caret. For "abc" with the caret at 1, Delete gives
                        // "ac" with the caret kept at 1.
                        int k = this._edit.SelectionStart;
                        if (this._edit.SelectionLength > 0)
                        {
                            this._edit.Text = this._edit.Text.Remove(k, this._edit.SelectionLength);
                            this._edit.SelectionStart = k;
                        }
                        else if (k < this._edit.Text.Length)
                        {
                            this._edit.Text = this._edit.Text.Remove(k, 1);
                            this._edit.SelectionStart = k;
                        }
                    }

                    return true;
                }
            }

            // For the check box only Delete is intercepted, and only when DeletePressed has
            // subscribers.
            if (this._check != null)
                if (keyData == Keys.Delete && this.DeletePressed != null)
                {
                    this.DeletePressed(this, EventArgs.Empty);
                    return true;
                }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The button becomes a Height-sized square at the right edge and the editor gets the rest.
        /// For 120×20 the button sits at x 100, 20×20, and the editor is 100×19.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            button.Height = Height;
            button.Location = new Point(Width - Height, 0);
            button.Width = Height;
            rect.Width = this.Width - this.Height;
            rect.Height = this.Height - 1;

            if (this.currentControl != null)
            {
                currentControl.Size = new Size(rect.Width, rect.Height);
            }

            base.OnResize(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (button != null)
                    button.Dispose();

                if (_edit != null)
                    _edit.Dispose();

                if (_check != null)
                    _check.Dispose();
                
                if (backBrush != null)
                    backBrush.Dispose();

                if (foreBrush != null)
                    foreBrush.Dispose();

                if (strFormat != null)
                    strFormat.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void button_Click(object sender, EventArgs e)
        {
            if (this.SearchClick != null)
                this.SearchClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// A flat owner-drawn button with a "..." caption; its state (Normal, Hover, Pushed or
        /// Disabled) selects the colour set used in OnPaint.
        /// </summary>
        internal class TzDropDownButton : Control
        {
            #region Delegates and events

            /// <summary>
            /// Hides Control.Click; the outer control subscribes through the TzDropDownButton type,
            /// so it receives this event, raised from OnMouseUp.
            /// </summary>
            public event EventHandler Click;

            #endregion

            enum ButtonState
            {
                Normal,
                Hover,
                Pushed,
                Disabled
            };

            #region Fields

            private Color m_normalBorderLineColor = Color.FromArgb(100, 120, 156);
            private Color m_normalBorderPointColor = Color.FromArgb(230, 238, 252);

            private Color m_normalFillColor = Color.FromArgb(179, 209, 252);

            private Color m_hoverBorderLineColor = Color.FromArgb(156, 178, 229);
            private Color m_hoverBorderPointColor = Color.FromArgb(207, 219, 236);

            private Color m_hoverFillColor = Color.FromArgb(198, 235, 255);

            private Color m_pushedBorderLineColor = Color.FromArgb(185, 203, 243);
            private Color m_pushedBorderPointColor = Color.FromArgb(217, 227, 246);

            private Color m_pushedFillColor = Color.FromArgb(124, 164, 240);

            private Color m_disabledBorderLineColor = Color.FromArgb(232, 232, 223);
            private Color m_disabledBorderPointColor = Color.FromArgb(243, 243, 238);

            private Color m_disabledFillColor = Color.FromArgb(237, 237, 230);
            private Color m_disabledArrowColor = Color.FromArgb(201, 201, 194);

            private Color m_arrowColor = Color.FromArgb(77, 97, 133);

            private bool m_bMouseInside = false;
            private System.ComponentModel.Container components;
            /// <summary>
            /// Starts as Normal, the enum default.
            /// </summary>
            private ButtonState m_buttonState;

            private StringFormat strFormat;

            #endregion

            #region Constructors

            public TzDropDownButton()
            {
                strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                // Turns off the standard click handling so the button does not also raise the base
                // click alongside its own Click.
                SetStyle(ControlStyles.StandardClick, false);
            }

            #endregion

            // Clean up any resources being used.
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }

                base.Dispose(disposing);
            }

            #region Overrides

            protected override void OnResize(EventArgs e)
            {
                base.OnResize(e);
                this.Invalidate();
            }

            //Capture the mouse and change state when mouse is pressed.
            protected override void OnMouseDown(MouseEventArgs e)
            {
                // Capturing the mouse keeps the following MouseUp coming to this button even if
                // the pointer leaves it.
                if (e.Button == MouseButtons.Left && this.m_buttonState != ButtonState.Disabled)
                {
                    Capture = true;
                    m_buttonState = ButtonState.Pushed;
                    Invalidate();
                }
            }

            //Change the captrue and redraw the control when mouse button is up.
            protected override void OnMouseUp(MouseEventArgs e)
            {
                // Click is raised after a captured press is released, whether or not the pointer
                // is still over the button; m_bMouseInside only decides which state to paint next.
                if (Capture == true && m_buttonState != ButtonState.Disabled)
                {
                    Capture = false;

                    m_buttonState = m_bMouseInside ? ButtonState.Hover : ButtonState.Normal;
                    Invalidate();
                    if (Click != null)
                        Click(this, e);
                }
            }

            //change button state to hover state when mouse entered.
            protected override void OnMouseEnter(EventArgs e)
            {
                if (this.m_buttonState != ButtonState.Disabled)
                {
                    m_bMouseInside = true;
                    // While the button is held the Pushed look is kept; otherwise entering shows
                    // Hover.
                    m_buttonState = this.m_buttonState == ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Hover;
                    Invalidate();
                }

                base.OnMouseEnter(e);
            }

            //change button state to normal state when mouse left.
            protected override void OnMouseLeave(EventArgs e)
            {
                if (this.m_buttonState != ButtonState.Disabled)
                {
                    m_bMouseInside = false;
                    m_buttonState = this.m_buttonState == ButtonState.Pushed ? ButtonState.Pushed : ButtonState.Normal;
                    Invalidate();
                }

                base.OnMouseLeave(e);
            }

            protected override void OnEnter(EventArgs e)
            {
                base.OnEnter(e);
            }

            //Paint all part of button, including 
            //  button outer frame
            //  button fill color
            //  ellipsis text
            //  button beauti dot.
            protected override void OnPaint(PaintEventArgs pe)
            {
                // One pixel smaller than the client area, because DrawRectangle outlines width+1
                // by height+1 pixels, so the border stays visible.
                Rectangle rc = new Rectangle(0, 0, ClientSize.Width - 1, ClientSize.Height - 1);
                Graphics g = pe.Graphics;
                switch (m_buttonState)
                {
                    case ButtonState.Hover:
                        DrawButtonFace(g, rc, this.m_hoverFillColor, this.m_hoverBorderLineColor, this.m_hoverBorderPointColor, this.m_arrowColor);
                        break;
                    case ButtonState.Normal:
                        DrawButtonFace(g, rc, this.m_normalFillColor, this.m_normalBorderLineColor, this.m_normalBorderPointColor, this.m_arrowColor);
                        break;
                    case ButtonState.Pushed:
                        DrawButtonFace(g, rc, this.m_pushedFillColor, this.m_pushedBorderLineColor, this.m_pushedBorderPointColor, this.m_arrowColor);
                        break;
                    case ButtonState.Disabled:
                        DrawButtonFace(g, rc, this.m_disabledFillColor, this.m_disabledBorderLineColor, this.m_disabledBorderPointColor, this.m_disabledArrowColor);
                        break;
                }
                base.OnPaint(pe);
            }

            #endregion

            #region Helper Functions

            //draw a button based on some colors
            private void DrawButtonFace(Graphics g, Rectangle rc, Color fillColor, Color borderLineColor, Color borderPointColor, Color arrowColor)
            {
                using (SolidBrush fillBush = new SolidBrush(fillColor))
                {
                    using (SolidBrush arrowBrush = new SolidBrush(arrowColor))
                    {
                        using (Pen drawPenLine = new Pen(borderLineColor))
                        {
                            using (Pen drawPenPoint = new Pen(borderPointColor))
                            {
                                using (Pen arrowPen = new Pen(arrowColor, 2))
                                {
                                    // Fill, then border, then a 1-pixel dot at each corner, then
                                    // "..." centred horizontally across the whole client area with
                                    // the arrow colour.
                                    g.FillRectangle(fillBush, rc);
                                    g.DrawRectangle(drawPenLine, rc);
                                    g.DrawRectangle(drawPenPoint, -1, -1, 1, 1);
                                    g.DrawRectangle(drawPenPoint, 0, rc.Bottom, 1, 1);
                                    g.DrawRectangle(drawPenPoint, rc.Right, 0, 1, 1);
                                    g.DrawRectangle(drawPenPoint, rc.Right, rc.Bottom, 1, 1);
                                    g.DrawString("...", this.Font, arrowBrush, ClientRectangle, strFormat);
                                }
                            }
                        }
                    }
                }
            }
            #endregion
        }

    }

    #region  Работа с типами, связанными с фильтрацией колонок

    /// <summary>
    /// A single filter condition: either Value alone or a MinValue/MaxValue range. The flags mark
    /// an equality test, an inverted test, and that string values are date expressions.
    /// </summary>
    internal class TzSearchInfo
    {
        private bool isDate = false;
        private bool realValue = false;
        private bool m_isInvert = false;
        private object value = null;
        private object minValue = null;
        private object maxValue = null;
        private bool m_isEqual = true;

        public TzSearchInfo(object value, object minValue, object maxValue, bool isDate, bool isEqual, bool isInvert)
        {
            this.isDate = isDate;
            this.value = value;
            this.minValue = minValue;
            this.maxValue = maxValue;
            this.m_isEqual = isEqual;
            this.m_isInvert = isInvert;
        }

        public Object Value
        {
            get { return value; }
        }

        /// <summary>
        /// Sets realValue for the duration of ToString so GetString keeps date strings as typed
        /// instead of resolving them.
        /// </summary>
        public string ToRealString()
        {
            realValue = true;
            string ret = ToString();
            realValue = false;
            return ret;
        }

        /// <summary>
        /// Called only with non-null values. When isDate holds and realValue is off, a string is
        /// resolved through TzGUIDateJokerManager; if that succeeds the DateTime is shown as a
        /// short date in the current culture, otherwise the string is shown as is.
        /// </summary>
        private string GetString(object value)
        {
            if (isDate && (value.GetType() == typeof(string)) && (!realValue))
            {
                DateTime d = DateTime.Now;
                if (TzGUIDateJokerManager.GetDate(value.ToString(), out d))
                    value = d;
            }

            if (value.GetType() == typeof(DateTime))
                return ((DateTime)value).ToShortDateString();

            return value.ToString();
        }

        public Object MinValue
        {
            get { return minValue; }
        }

        public Object MaxValue
        {
            get { return maxValue; }
        }

        public Object IsEqual
        {
            get { return this.m_isEqual; }
        }

        public Object IsInvert
        {
            get { return this.m_isInvert; }
        }

        /// <summary>
        /// Value 7 gives "7", MinValue 5 alone gives " &gt; 5", MaxValue 9 alone gives " &lt; 9",
        /// and both give "5 - 9"; with no values the result is empty and no flag prefixes are
        /// added.
        /// </summary>
        public override string ToString()
        {
            string ret = String.Empty;
            if (value != null)
            {
                ret = GetString(value);
            }
            else if ((minValue != null) && (maxValue == null))
            {
                ret = " > " + GetString(minValue);
            }
            else if ((minValue == null) && (maxValue != null))
            {
                ret = " < " + GetString(maxValue);
            }
            else if ((minValue != null) && (maxValue != null))
            {
                ret = GetString(minValue) + " - " + GetString(maxValue);
            }

            // "=" is added only when at most one bound is set, e.g. MinValue 5 gives "= > 5" while
            // the range 5 to 9 stays "5 - 9".
            if ((this.m_isEqual) && (ret != String.Empty))
                if (minValue == null || maxValue == null)
                    ret = ret.Insert(0, "=");

            // Applied after the "=" step, so an inverted equality for value 7 reads "!=7".
            if ((this.m_isInvert) && (ret != String.Empty))
                ret = ret.Insert(0, "!");

            return ret;
        }

        /// <summary>
        /// Compares Value, MinValue and MaxValue with object ==, which is a reference comparison;
        /// IsEqual, IsInvert and the date flag are not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            TzSearchInfo locObj = obj as TzSearchInfo;

            if (locObj == null)
                return false;

            if ((locObj.Value == Value) && (locObj.MaxValue == MaxValue) && (locObj.MinValue == MinValue))
                return true;

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    #endregion
}
