/*
 * Restricts a Windows Forms text box to the characters and values allowed by its InputType. Typed
 * keys are filtered in OnKeyPress, which predicts the resulting text through GetActualText and
 * parses it. Pastes are checked in WndProc. Programmatic assignments go through the Text setter,
 * which drops invalid values without an error. After a valid assignment and on losing focus,
 * UpdateText rewrites the shown text in a canonical form taken from IntValue or DecimalValue. A
 * tooltip shows the current text while the mouse is over a non-password box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using IxtaVik;
using System.Globalization;

namespace PelriDor{
    /// <summary>
    /// This control represents a textbox which locks out input which does not confirm
    /// to the selected input type. Shows a tooltip with the text if the mouse hovers.
    /// </summary>
    public class TzTextBox : System.Windows.Forms.TextBox {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created in InitControl and released in DoneControl; SetTooltip and DelTooltip expect it
        /// to exist.
        /// </summary>
        private ToolTip tooltip;
        private TzInputType inputType = TzInputType.Text;
        private bool allowPaste = true;
        /// <summary>
        /// These pass the character filter in OnKeyPress and skip its parse check, so editing keys
        /// and clipboard shortcuts work in every numeric mode.
        /// </summary>
        private string allowKeys = "\x8\xd\x1b\x18\x3\x16\x1a"; // \x8 =Backspace, \xd =Enter, 1b=Esc, 18=Cancel, 3=Copy
        //1a=Undo, 16=Paste

        private const int WM_PASTE = 0x0302;

        /// <summary>
        /// Initializes a new instance of TzTextBox.
        /// </summary>
        public TzTextBox() {
            InitControl();
        }

        public override string Text {
            get {
                return base.Text;
            }
            set {
                String newText = value;
                // An invalid value is ignored and the old text stays. A valid one is reformatted
                // by UpdateText, which writes base.Text directly so this setter is not entered
                // again.
                if (IsValidateText(newText)) {
                    base.Text = newText;
                    UpdateText();

                    // Leaves the caret at the start with nothing selected.
                    this.Select(0, 0);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IntValue {
            get {
                // Unparsable text, including an empty box, reads as 0.
                int value;
                int.TryParse(Text, out value);
                return value;
            }
            set {
                Text = value.ToString();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal DecimalValue {
            get {
                decimal value;
                decimal.TryParse(Text, out value);
                return value;
            }
            set {
                Text = value.ToString();
            }
        }

        /// <summary>
        /// The input type accepted by the textbox, e.g. Text, Number, Integer, Decimal, Amount, Rate, Percent
        /// </summary>
        [Description("Specifies the set of characters accepted by the InputTextBox."), DefaultValue(TzInputType.Text)]
        public TzInputType InputType {
            get { return inputType; }
            // Puts a value valid for the new type into Text at once: empty for Text and Number,
            // "0" for the numeric types. Rate has no case, so its current text is kept. The
            // assignment is validated against the new type.
            set {
                inputType = value;
                switch (value) {
                    case TzInputType.Text:
                        Text = "";
                        break;
                    case TzInputType.Number:
                        Text = "";
                        break;
                    case TzInputType.Integer:
                        Text = "0";
                        break;
                    case TzInputType.Decimal:
                        Text = "0";
                        break;
                    case TzInputType.Amount:
                        Text = "0";
                        break;
                    case TzInputType.Percent:
                        Text = "0";
                        break;
                }
            }
        }

        [DefaultValue(true)]
        [Description("Determines if the user can paste text into the InputTextBox.")]
        public bool AllowPaste {
            get { return allowPaste; }
            set { allowPaste = value; }
        }

        public bool IsNumberControl {
            get {
                // Rate counts as numeric but Number does not, because Number only filters
                // characters and never parses.
                return ( InputType == TzInputType.Integer
                    || InputType == TzInputType.Decimal
                    || InputType == TzInputType.Amount
                    || InputType == TzInputType.Rate
                    || InputType == TzInputType.Percent);
            }
        }


        /// <summary>
        /// Property which gets a set of characters accepted by a specific InputTextBox based
        /// on the InputType value.
        /// </summary>
        private string AcceptCharacters {
            // allowKeys is included so control keys pass the filter. The decimal separator comes
            // from the current culture, and Percent omits "-" because negative percentages never
            // validate.
            get {
                switch (InputType) {
                    case TzInputType.Number:
                    case TzInputType.Integer:
                        return "0123456789-" + allowKeys;
                    case TzInputType.Decimal:
                    case TzInputType.Amount:
                    case TzInputType.Rate:
                        return "0123456789-" + allowKeys + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    case TzInputType.Percent:
                        return "0123456789" + allowKeys + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    default:
                        return string.Empty;
                }
            }
        }


        /// <summary>
        /// Initializes control's components.
        /// </summary>
        private void InitControl() {
            //This call is required by the Windows Form Designer.
            InitializeComponent();

            tooltip = new ToolTip();
        }

        /// <summary>
        /// Finalize all resources used by controls.
        /// This is called by Control::Dispose()
        /// </summary>
        private void DoneControl() {
            // Called only from Dispose(true); the null check and reset make a repeated call
            // harmless.
            if (tooltip != null) { tooltip.Dispose(); tooltip = null; }
            
            //Clean up any components being used.
            if (components != null) { components.Dispose(); }
        }

        /// <summary>
        /// Selects all the text in the control
        /// </summary>
        public void Focus()
        {
            // These methods hide the base Focus and SelectAll, so only calls made through a
            // TzTextBox reference also select the text.
            base.Focus();
            SelectAll();
        }

        /// <summary>
        /// Selects all the text in the control 
        /// </summary>
        public void SelectAll()
        {
            // The base call is skipped when the whole text is already selected.
            if (this.SelectedText != Text)
            {
                base.SelectAll();
            }
        }
       
        #region IsValidateText
        /// <summary>
        /// Returns the text that would result from typing ch over the current selection: the part
        /// before SelectionStart, the character, then the part after the selection. When a numeric
        /// box is empty or fully selected, a leading "-", "." or "," is padded with zeros so the
        /// partial entry still parses. For example, "-" typed into an empty Integer box yields
        /// "-0", which int.TryParse accepts.
        /// </summary>
        private string GetActualText(char ch)
        {
            int start = this.SelectionStart;
            int len = this.SelectionLength;

            // Number of characters after the selection.
            int end = Text.Length - len - start;
            string oldFilter = ch.ToString();

            if (this.IsNumberControl)
            {
                if (Text.Length == 0 || Text.Length == len)
                {
                    switch(ch) {
                        case '-': oldFilter = "-0"; break;
                        case '.': oldFilter = "0.0"; break;
                        case ',': oldFilter = "0,0"; break;
                    }
                }
            }

            return Text.Substring(0,start) + oldFilter + Text.Substring(start + len,end);

        }

        /// <summary>
        /// Checks that the supplied text is valid for the current InputType.
        /// </summary>
        /// <param name="text">The text to be validated.</param>
        /// <returns>Returns true if the text is valid for the current InputType.</returns>
        public bool IsValidateText(String text) {
                // null is treated as empty, which fails for Integer and the decimal types but
                // passes for Text and Number.
                if (text == null) text = string.Empty;

                bool retValue = true;
                switch (InputType) {
                    case TzInputType.Integer:
                        {
                            int value;
                            retValue = int.TryParse(text, out value);
                            break;
                        }
                    case TzInputType.Decimal:
                    case TzInputType.Amount:
                    case TzInputType.Rate:
                        {
                            decimal value;
                            retValue = decimal.TryParse(text, out value);
                            break;
                        }
                    case TzInputType.Percent:
                        {
                            decimal value;
                            retValue = decimal.TryParse(text, out value);
                            // A failed parse leaves value at 0, so this only catches parsed values
                            // outside 0 to 100.
                            if (value < 0 || value > 100) retValue = false;
                            break;
                        }
                }
                return retValue;
        }
        #endregion
        
        /// <summary>
        /// Rebuilds base.Text from the parsed value, so unparsable numeric text becomes 0. Amount,
        /// Rate and Percent are formatted through TzFormat. Text and Number are left as typed.
        /// </summary>
        private void UpdateText()
        {
            switch (InputType)
            {
                case TzInputType.Integer:
                    base.Text = IntValue.ToString();
                    break;
                case TzInputType.Decimal:
                    base.Text = DecimalValue.ToString();
                    break;
                case TzInputType.Amount:
                    base.Text = IxtaVik.TzFormat.ConvertCurrencyToString(DecimalValue);
                    break;
                case TzInputType.Rate:
                case TzInputType.Percent:
                    base.Text = IxtaVik.TzFormat.ConvertRateToString(DecimalValue);
                    break;

            }

        }

        /// <summary>
        /// Sets a tooltip for the control
        /// </summary>
        /// <param name="text">The text for the tooltip</param>
        public void SetTooltip(string text) {
            tooltip.SetToolTip(this, text);
        }
        /// <summary>
        /// Deletes the tooltip for the control
        /// </summary>
        public void DelTooltip() {
            tooltip.RemoveAll();
        }

        //=================================
        #region Overrides and Events

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }
        
        protected override void OnLostFocus(EventArgs e)
        {
            // Whatever was typed is normalised before the base raises LostFocus.
            UpdateText();
            base.OnLostFocus(e);
        }
        
        protected override void WndProc(ref Message m)
        {
            // Pasting does not pass through OnKeyPress, so WM_PASTE is checked here. Returning
            // before base.WndProc discards the paste.
            if (m.Msg == WM_PASTE)
            {
                if (!AllowPaste) return; // cancel paste
                string clip = Clipboard.GetText();
                // Predicts the text after the clipboard text replaces the current selection.
                string result = Text.Substring(0, SelectionStart) + clip + Text.Substring(SelectionStart + SelectionLength);
                if (!IsValidateText(result)) return;
                // Any text passes IsValidateText for Number, so each pasted character is checked
                // against the accepted set instead.
                if (InputType == TzInputType.Number)
                    foreach (char c in clip)
                        if (AcceptCharacters.IndexOf(c) == -1) return;
            }

            base.WndProc(ref m);
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                // Returning true marks Ctrl+A as handled after the whole text is selected.
                case (Keys.Control | Keys.A):
                    SelectAll();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        protected override void OnKeyPress(KeyPressEventArgs ea)
        {
            // KeyPress subscribers see the character before the filter below decides on it.
            base.OnKeyPress(ea);
            if (this.InputType == TzInputType.Text) return;

            // Characters outside AcceptCharacters are suppressed, though the parse check below
            // still runs for them.
            if (AcceptCharacters.IndexOf(ea.KeyChar) == -1)
            {
                ea.Handled = true;
            }

            // Control keys skip this check. For other keys the predicted text is parsed and the
            // key is suppressed on failure, for example a second "-" in an Integer box. Number has
            // no case here and relies on the filter alone.
            if (allowKeys.IndexOf(ea.KeyChar) == -1)
            {
                int retValue;
                bool retResult;
                decimal retValue2;
                bool retResult2;
                switch (InputType)
                {
                    case TzInputType.Integer:
                        retResult = int.TryParse(GetActualText(ea.KeyChar), out retValue);
                        if (!retResult)
                            ea.Handled = true;
                        break;
                    case TzInputType.Decimal:
                    case TzInputType.Amount:
                    case TzInputType.Rate:
                        retResult2 = decimal.TryParse(GetActualText(ea.KeyChar), out retValue2);
                        if (!retResult2)
                            ea.Handled = true;
                        break;
                    case TzInputType.Percent:
                        decimal retValue3;
                        bool retResult3 = decimal.TryParse(GetActualText(ea.KeyChar), out retValue3);
                        // retValue3 is 0 after a failed parse, so the range test only rejects
                        // parsed values outside 0 to 100.
                        if (retValue3 < 0 || retValue3 > 100) retResult3 = false;
                        if (!retResult3)
                            ea.Handled = true;
                        break;
                }

            }
        }

        protected override void OnEnter(EventArgs e) {
            base.OnEnter(e);
            SelectAll();
        }
        protected override void OnReadOnlyChanged(EventArgs e) {
            base.OnReadOnlyChanged(e);
            // Read-only boxes leave the tab order and rejoin it when they become editable again.
            this.TabStop = !this.ReadOnly;
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            // Password boxes get no tooltip, so the masked text is not shown.
            if (this.PasswordChar == '\0') { SetTooltip(Text); }

        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            if (this.PasswordChar == '\0') { DelTooltip(); }
        }

        #endregion
        //=================================

        /// <summary>
        /// Clean up any resources being used by the control,
        /// and Dispose of all Child Controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // clean up any resources allocated...
            if (disposing) { DoneControl(); }
            // DoneControl runs only when disposing is true, before the base releases the window.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
