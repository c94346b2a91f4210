/*
 * A base filter editor made of a Filtered check box, an Invert check box and a six-entry
 * comparison list, with subclasses adding the value editors. The selected list index is the filter
 * mode. Subclasses wire their editors' change events to control_From_ValueChanged and
 * control_To_ValueChanged, which switch the filter on, adjust the mode and raise ValueChanged.
 * SetValues loads a stored filter with the locker flag set so those handlers stay silent, and
 * SingleValue, FirstValue and LastValue read it back. Check-box and list changes reach subclasses
 * through the FilteredChanged and FromToChanged hooks.
 */
namespace PelriDor
{
    using System;
    using System.Windows.Forms;

    public class TzFilterControl : UserControl
    {
        /// <summary>
        /// While true, the editor change handlers do nothing; SetValues sets it, and the subclasses
        /// shown clear it once their own values are loaded.
        /// </summary>
        protected bool locker;
        protected TzCheckBox chb_Filtered;
        protected TzComboBox cmb_Selection;
        protected TzLabel lbl_Type;
        protected IxtaVik.TzLocalizationString str_equalTo;
        protected IxtaVik.TzLocalizationString str_fromTo;
        protected IxtaVik.TzLocalizationString str_from;
        protected IxtaVik.TzLocalizationString str_to;
        protected IxtaVik.TzLocalizationString str_greaterThan;
        protected IxtaVik.TzLocalizationString str_lessThan;
        protected TzCheckBox chb_Inverted;
        private string columnText = string.Empty;

        public event EventHandler ValueChanged;

        public TzFilterControl()
        {
            this.InitControl();
        }

        protected virtual void FilteredChanged(bool filtered)
        {
            if (!filtered)
            {
                // Unchecking clears the list to index -1; the list handler leaves Filtered alone
                // for -1, so this does not re-check the box.
                this.SelectionMode = TzSelectionMode.None;
            }
        }

        protected virtual void FromToChanged(TzSelectionMode selectionMode)
        {
        }

        /// <summary>
        /// Handler for the first value editor. From None it picks Single, and from To or Less it
        /// widens to FromTo; for example, with "To" chosen, editing the first editor gives From To.
        /// Other modes stay as they are.
        /// </summary>
        protected void control_From_ValueChanged(object sender, EventArgs e)
        {
            if (!this.locker)
            {
                if (!this.Filtered)
                {
                    // Any edit to a value implies filtering by it.
                    this.Filtered = true;
                }
                if (this.SelectionMode == TzSelectionMode.None)
                {
                    this.SelectionMode = TzSelectionMode.Single;
                }
                else if ((this.SelectionMode == TzSelectionMode.To) || (this.SelectionMode == TzSelectionMode.Less))
                {
                    this.SelectionMode = TzSelectionMode.FromTo;
                }
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Handler for the second value editor: None becomes To, and From, Single or Greater become
        /// FromTo, while Less, To and FromTo stay.
        /// </summary>
        protected void control_To_ValueChanged(object sender, EventArgs e)
        {
            if (!this.locker)
            {
                if (!this.Filtered)
                {
                    this.Filtered = true;
                }
                if (this.SelectionMode == TzSelectionMode.None)
                {
                    this.SelectionMode = TzSelectionMode.To;
                }
                else if (((this.SelectionMode == TzSelectionMode.From) || (this.SelectionMode == TzSelectionMode.Single)) || (this.SelectionMode == TzSelectionMode.Greater))
                {
                    this.SelectionMode = TzSelectionMode.FromTo;
                }
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        private void chb_Filtered_CheckedChanged(object sender, EventArgs e)
        {
            this.FilteredChanged(this.chb_Filtered.Checked);
        }

        private void cmb_Selection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a real entry turns filtering on; index -1, set when filtering is turned off,
            // does not.
            if (!this.Filtered && (this.cmb_Selection.SelectedIndex > -1))
            {
                this.Filtered = true;
            }
            this.FromToChanged(this.SelectionMode);
        }

        /// <summary>
        /// Maps the list index to a mode, matching the item order built in InitControl: 0 Equal to
        /// is Single, 1 is Greater, 2 Less, 3 From To, 4 From and 5 To; -1 or any other index is
        /// None. The setter is the inverse, with None clearing the selection, and setting it raises
        /// the list's SelectedIndexChanged handler.
        /// </summary>
        protected virtual TzSelectionMode SelectionMode
        {
            get
            {
                switch (this.cmb_Selection.SelectedIndex)
                {
                    case 0:
                        return TzSelectionMode.Single;

                    case 1:
                        return TzSelectionMode.Greater;

                    case 2:
                        return TzSelectionMode.Less;

                    case 3:
                        return TzSelectionMode.FromTo;

                    case 4:
                        return TzSelectionMode.From;

                    case 5:
                        return TzSelectionMode.To;
                }
                return TzSelectionMode.None;
            }
            set
            {
                switch (value)
                {
                    case TzSelectionMode.Single:
                        this.cmb_Selection.SelectedIndex = 0;
                        return;

                    case TzSelectionMode.Greater:
                        this.cmb_Selection.SelectedIndex = 1;
                        return;

                    case TzSelectionMode.Less:
                        this.cmb_Selection.SelectedIndex = 2;
                        return;

                    case TzSelectionMode.FromTo:
                        this.cmb_Selection.SelectedIndex = 3;
                        return;

                    case TzSelectionMode.From:
                        this.cmb_Selection.SelectedIndex = 4;
                        return;

                    case TzSelectionMode.To:
                        this.cmb_Selection.SelectedIndex = 5;
                        return;
                }
                this.cmb_Selection.SelectedIndex = -1;
            }
        }

        public virtual bool OnlySingle
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        public bool IsSingle
        {
            get
            {
                return (this.SelectionMode == TzSelectionMode.Single);
            }
        }

        public virtual object SingleValue
        {
            get
            {
                return null;
            }
        }

        public virtual object FirstValue
        {
            get
            {
                return null;
            }
        }

        public virtual object LastValue
        {
            get
            {
                return null;
            }
        }

        public string ColumnText
        {
            get
            {
                return this.columnText;
            }
            set
            {
                this.columnText = value;
            }
        }

        public virtual bool Filtered
        {
            get
            {
                return this.chb_Filtered.Checked;
            }
            set
            {
                this.chb_Filtered.Checked = value;
            }
        }

        public virtual bool IsEqual
        {
            get
            {
                // Compares by reference with the stored entries: true for Equal to, From, From To
                // and To, whose bounds are inclusive, and false for Greater than, Less than or no
                // selection.
                return ((((this.cmb_Selection.SelectedItem == this.str_equalTo) || (this.cmb_Selection.SelectedItem == this.str_from)) || (this.cmb_Selection.SelectedItem == this.str_to)) || (this.cmb_Selection.SelectedItem == this.str_fromTo));
            }
        }

        public virtual bool IsInverted
        {
            get
            {
                return this.chb_Inverted.Checked;
            }
        }

        /// <summary>
        /// The shape of the stored values picks the mode. A single value gives Single, and both
        /// bounds give FromTo. One bound with isEqual false gives Greater (first) or Less (last),
        /// and with isEqual true gives From or To. All three null turns filtering off. locker is
        /// left true on every path.
        /// </summary>
        public virtual void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            this.locker = true;
            this.chb_Inverted.Checked = isInvert;
            if (((singleValue == null) && (firstValue == null)) && (lastValue == null))
            {
                // Unchecking raises FilteredChanged, which clears the mode.
                this.Filtered = false;
                return;
            }
            this.Filtered = true;
            if (singleValue != null)
            {
                this.SelectionMode = TzSelectionMode.Single;
            }
            else if ((firstValue != null) && (lastValue != null))
            {
                this.SelectionMode = TzSelectionMode.FromTo;
            }
            else if (((firstValue == null) && (lastValue != null)) && !isEqual)
            {
                this.SelectionMode = TzSelectionMode.Less;
            }
            else if (((firstValue != null) && (lastValue == null)) && !isEqual)
            {
                this.SelectionMode = TzSelectionMode.Greater;
            }
            else if (isEqual && (firstValue == null))
            {
                this.SelectionMode = TzSelectionMode.To;
            }
            else if (isEqual && (lastValue == null))
            {
                this.SelectionMode = TzSelectionMode.From;
            }
        }

        public virtual void InitControl()
        {
            this.InitializeComponent();
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            this.str_from = new IxtaVik.TzLocalizationString(520016, "From");
            this.str_fromTo = new IxtaVik.TzLocalizationString(520017, "From To");
            this.str_to = new IxtaVik.TzLocalizationString(520018, "To");
            this.str_equalTo = new IxtaVik.TzLocalizationString(520057, "Equal to");
            this.str_greaterThan = new IxtaVik.TzLocalizationString(520058, "Greater than");
            this.str_lessThan = new IxtaVik.TzLocalizationString(520059, "Less than");
            // Replaces the placeholder items set in InitializeComponent; the order added here is
            // the order SelectionMode's index mapping relies on.
            this.cmb_Selection.Items.Clear();
            this.cmb_Selection.Items.Add(this.str_equalTo);
            this.cmb_Selection.Items.Add(this.str_greaterThan);
            this.cmb_Selection.Items.Add(this.str_lessThan);
            this.cmb_Selection.Items.Add(this.str_fromTo);
            this.cmb_Selection.Items.Add(this.str_from);
            this.cmb_Selection.Items.Add(this.str_to);
            this.lbl_Type.TextID = 520021;
            this.chb_Filtered.TextID = 520022;
            this.chb_Inverted.TextID = 520056;
        }

        /// <summary>
        /// Disposes the six comparison entries; the null checks make a second call harmless.
        /// </summary>
        public virtual void DoneControl()
        {
            if (this.str_from != null)
            {
                this.str_from.Dispose();
                this.str_from = null;
            }
            if (this.str_fromTo != null)
            {
                this.str_fromTo.Dispose();
                this.str_fromTo = null;
            }
            if (this.str_to != null)
            {
                this.str_to.Dispose();
                this.str_to = null;
            }
            if (this.str_equalTo != null)
            {
                this.str_equalTo.Dispose();
                this.str_equalTo = null;
            }
            if (this.str_lessThan != null)
            {
                this.str_lessThan.Dispose();
                this.str_lessThan = null;
            }
            if (this.str_greaterThan != null)
            {
                this.str_greaterThan.Dispose();
                this.str_greaterThan = null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DoneControl();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chb_Inverted = new TzCheckBox();
            this.lbl_Type = new TzLabel();
            this.cmb_Selection = new TzComboBox();
            this.chb_Filtered = new TzCheckBox();
            base.SuspendLayout();
            this.chb_Inverted.Location = new System.Drawing.Point(0xc9, 0x42);
            this.chb_Inverted.Name = "chb_Inverted";
            this.chb_Inverted.Size = new System.Drawing.Size(0x60, 0x18);
            this.chb_Inverted.TabIndex = 0x3b;
            this.chb_Inverted.TabStop = false;
            this.chb_Inverted.Text = "Invert";
            this.chb_Inverted.TextID = 0;
            this.lbl_Type.AutoEllipsis = true;
            this.lbl_Type.Location = new System.Drawing.Point(3, 40);
            this.lbl_Type.Name = "lbl_Type";
            this.lbl_Type.Size = new System.Drawing.Size(0x2f, 20);
            this.lbl_Type.TabIndex = 0x39;
            this.lbl_Type.Text = "Type";
            this.lbl_Type.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_Type.TextID = 0;
            this.lbl_Type.TooltipText = "";
            this.cmb_Selection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Selection.FormattingEnabled = true;
            this.cmb_Selection.IsLocalizableItems = true;
            this.cmb_Selection.Items.AddRange(new object[] { "Single", "From To", "From", "To" });
            this.cmb_Selection.Location = new System.Drawing.Point(0x38, 0x27);
            this.cmb_Selection.Name = "cmb_Selection";
            this.cmb_Selection.Size = new System.Drawing.Size(0x88, 0x15);
            this.cmb_Selection.TabIndex = 10;
            this.cmb_Selection.SelectedIndexChanged += new System.EventHandler(this.cmb_Selection_SelectedIndexChanged);
            this.chb_Filtered.Checked = true;
            this.chb_Filtered.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_Filtered.Location = new System.Drawing.Point(0xc9, 0x24);
            this.chb_Filtered.Name = "chb_Filtered";
            this.chb_Filtered.Size = new System.Drawing.Size(0x5b, 0x18);
            this.chb_Filtered.TabIndex = 9;
            this.chb_Filtered.TabStop = false;
            this.chb_Filtered.Text = "Filtered";
            this.chb_Filtered.TextID = 0;
            this.chb_Filtered.CheckedChanged += new System.EventHandler(this.chb_Filtered_CheckedChanged);
            base.Controls.Add(this.chb_Inverted);
            base.Controls.Add(this.lbl_Type);
            base.Controls.Add(this.cmb_Selection);
            base.Controls.Add(this.chb_Filtered);
            base.Name = "TzFilterControl";
            base.Size = new System.Drawing.Size(300, 0x60);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The declared order does not match the list indexes; SelectionMode translates between the
        /// two.
        /// </summary>
        protected enum TzSelectionMode
        {
            None,
            Single,
            FromTo,
            From,
            To,
            Greater,
            Less
        }
    }
}
