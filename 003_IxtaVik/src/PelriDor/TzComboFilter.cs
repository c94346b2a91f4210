/*
 * A filter panel that offers the same list in two drop-down combos, cmb_From and cmb_To, and
 * reports the chosen filter through SingleValue, FirstValue and LastValue. Built with isEnum true,
 * it reports positions in the list (SelectedIndex) rather than the items, and SetValues accepts
 * integers the same way. The base class's selection mode decides which combo counts: FromToChanged
 * clears the combo a mode doesn't use, and FilteredChanged clears both when filtering is turned
 * off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;

namespace PelriDor
{
    public class TzComboFilter : TzFilterControl
    {
        TzComboBox cmb_To;
        TzComboBox cmb_From;
        /// <summary>
        /// Picks between SelectedIndex and SelectedItem in all three value getters and in
        /// SetValues.
        /// </summary>
        private bool isEnum = false;

        #region public members

        public TzComboFilter(System.Collections.IList list, bool isEnum)
            : base()
        {
            InitializeComponent();

            this.isEnum = isEnum;
            // Both combos get every item in list order, so an index means the same item in either
            // combo.
            foreach (object item in list)
            {
                cmb_From.Items.Add(item);
                cmb_To.Items.Add(item);
            }

            // Hooked only after the items are in place.
            cmb_From.SelectedIndexChanged += new EventHandler(control_From_ValueChanged);
            cmb_To.SelectedIndexChanged += new EventHandler(control_To_ValueChanged);
        }

        /// <summary>
        /// Get value for filter which contains only single-item value (e.g. "equal to 010")
        /// </summary>
        public override object SingleValue
        {
            get
            {
                // With nothing selected, enum mode returns -1 from SelectedIndex, while item mode
                // returns null from SelectedItem.
                if (isEnum)
                {
                    if (IsSingle && Filtered)
                        return cmb_From.SelectedIndex;
                    else
                        return null;
                }
                else
                {
                    if (IsSingle && Filtered)
                        return cmb_From.SelectedItem;
                    else
                        return null;
                }
            }
        }

        /// <summary>
        /// Get first value for filter with diapasone (e.g. "from 010 to 100") or single-item
        /// </summary>
        public override object FirstValue
        {
            get
            {
                if (isEnum)
                {
                    if (Filtered)
                    {
                        // Single isn't among these modes, so in Single mode FirstValue is null and
                        // the value comes only from SingleValue.
                        if ((SelectionMode == TzSelectionMode.From) || (SelectionMode == TzSelectionMode.FromTo) || (SelectionMode == TzSelectionMode.Greater))
                            return cmb_From.SelectedIndex;
                    }
                    return null;
                }
                else
                {
                    if (Filtered)
                    {
                        if ((SelectionMode == TzSelectionMode.From) || (SelectionMode == TzSelectionMode.FromTo) || (SelectionMode == TzSelectionMode.Greater))
                            return cmb_From.SelectedItem;
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Get second value for filter with diapasone (e.g. "from 010 to 100")
        /// </summary>
        public override object LastValue
        {
            get
            {
                if (isEnum)
                {
                    if (Filtered)
                    {
                        // Only To, FromTo and Less read cmb_To; e.g. in Greater mode LastValue is
                        // null and FirstValue carries the bound.
                        if ((SelectionMode == TzSelectionMode.To) || (SelectionMode == TzSelectionMode.FromTo) || (SelectionMode == TzSelectionMode.Less))
                            return cmb_To.SelectedIndex;
                    }
                    return null;
                }
                else
                {
                    if (Filtered)
                    {
                        if ((SelectionMode == TzSelectionMode.To) || (SelectionMode == TzSelectionMode.FromTo) || (SelectionMode == TzSelectionMode.Less))
                            return cmb_To.SelectedItem;
                    }
                    return null;
                }
            }
        }

        #endregion
        #region protected members

        protected override void FilteredChanged(bool filtered)
        {
            // locker stays set through the base call and the selection resets, and is cleared at
            // the end.
            locker = true;

            base.FilteredChanged(filtered);

            if (!filtered)
            {
                cmb_From.SelectedIndex = -1;
                cmb_To.SelectedIndex = -1;
            }
            else if (SelectionMode == TzSelectionMode.None)
            {
                // Turning filtering on with no mode chosen picks Single.
                SelectionMode = TzSelectionMode.Single;
            }

            locker = false;
        }

        protected override void FromToChanged(TzSelectionMode selectionMode)
        {
            locker = true;

            // Each mode clears the combo it doesn't use; FromTo has no case, so both selections
            // stay.
            switch (selectionMode)
            {
                case TzSelectionMode.None:
                    {
                        cmb_From.SelectedIndex = -1;
                        cmb_To.SelectedIndex = -1;
                        break;
                    }
                case TzSelectionMode.Single:
                case TzSelectionMode.From:
                case TzSelectionMode.Greater:
                    {
                        cmb_To.SelectedIndex = -1;
                        break;
                    }
                case TzSelectionMode.To:
                case TzSelectionMode.Less:
                    {
                        cmb_From.SelectedIndex = -1;
                        break;
                    }
            }

            locker = false;
        }

        #endregion
        #region public members

        public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert);

            // The index path needs enum mode and at least one Int32 value; e.g. singleValue 2
            // selects the third entry of cmb_From, and an index outside the list makes the
            // SelectedIndex setter throw.
            if (isEnum && ((singleValue is Int32) || (firstValue is Int32) || (lastValue is Int32)))
            {
                // A non-null single value wins: first and last values are then ignored.
                if (singleValue != null)
                    cmb_From.SelectedIndex = (int)singleValue;
                else
                {
                    if (firstValue != null)
                        cmb_From.SelectedIndex = (int)firstValue;
                    if (lastValue != null)
                        cmb_To.SelectedIndex = (int)lastValue;
                }
            }
            else
            {
                if (singleValue != null)
                    cmb_From.SelectedItem = singleValue;
                else
                {
                    if (firstValue != null)
                        cmb_From.SelectedItem = firstValue;
                    if (lastValue != null)
                        cmb_To.SelectedItem = lastValue;
                }
            }

            // Cleared whatever state base.SetValues left it in.
            locker = false;
        }

        #endregion
        #region private members

        /// <summary>
        /// Each SetChildIndex(..., 0) moves a control to the front, so the final front-to-back
        /// order is cmb_To, chb_Filtered, cmb_From, cmb_Selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmb_From = new TzComboBox();
            this.cmb_To = new TzComboBox();
            this.SuspendLayout();
            //
            // cmb_From
            //
            this.cmb_From.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_From.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmb_From.FormattingEnabled = true;
            this.cmb_From.Location = new System.Drawing.Point(6, 12);
            this.cmb_From.Name = "cmb_From";
            this.cmb_From.Size = new System.Drawing.Size(134, 21);
            this.cmb_From.TabIndex = 11;
            //
            // cmb_To
            //
            this.cmb_To.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_To.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmb_To.FormattingEnabled = true;
            this.cmb_To.Location = new System.Drawing.Point(158, 12);
            this.cmb_To.Name = "cmb_To";
            this.cmb_To.Size = new System.Drawing.Size(134, 21);
            this.cmb_To.TabIndex = 12;
            //
            // TzComboFilter
            //
            this.Controls.Add(this.cmb_To);
            this.Controls.Add(this.cmb_From);
            this.Name = "TzComboFilter";
            this.Controls.SetChildIndex(this.cmb_Selection, 0);
            this.Controls.SetChildIndex(this.cmb_From, 0);
            this.Controls.SetChildIndex(this.chb_Filtered, 0);
            this.Controls.SetChildIndex(this.cmb_To, 0);
            this.ResumeLayout(false);

        }

        #endregion

    }//end public class TzComboFilter : TzFilterControl
}
