/*
 * Date range filter control built on TzFilterControl with two date pickers: the From picker holds
 * the single value or lower bound, the To picker the upper bound. The selection mode decides which
 * picker each value property reads, and when the mode or the filtered flag changes, the unused
 * picker is reset to the current time. These programmatic resets are made between locker = true
 * and locker = false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
    public class TzDateTimeFilter : PelriDor.TzFilterControl
    {
        private TzDateTimePicker dtp_From;
        private TzDateTimePicker dtp_To;

        #region Constructor
        public TzDateTimeFilter()
        {
            InitializeComponent();
            // The current time replaces the fixed designer values before the ValueChanged handlers
            // are attached, so these assignments do not reach them.
            dtp_From.Value = DateTime.Now;
            dtp_To.Value = DateTime.Now;
            dtp_From.ValueChanged += new EventHandler(control_From_ValueChanged);
            dtp_To.ValueChanged += new EventHandler(control_To_ValueChanged);
        }
        #endregion

        #region Properties

        public override object SingleValue
        {
            get
            {
                if (IsSingle && Filtered)
                    return dtp_From.Value;
                return null;
            }
        }

        /// <summary>
        /// From, FromTo and Greater use the lower bound; in Less mode, for example, this returns
        /// null while LastValue returns the To picker's value.
        /// </summary>
        public override object FirstValue
        {
            get
            {
                if (Filtered)
                    return (SelectionMode == TzSelectionMode.From || SelectionMode == TzSelectionMode.FromTo ||
                        SelectionMode == TzSelectionMode.Greater) ? dtp_From.Value : (object)null;
                return null;
            }
        }

        public override object LastValue
        {
            get
            {
                if (Filtered)
                    return (SelectionMode == TzSelectionMode.To || SelectionMode == TzSelectionMode.FromTo ||
                       SelectionMode == TzSelectionMode.Less) ? dtp_To.Value : (object)null;
                return null;
            }
        }

        #endregion Properties

        #region Methods

        protected override void FilteredChanged(bool filtered)
        {
            locker = true;
            base.FilteredChanged(filtered);

            // Turning the filter off resets both pickers; turning it on with no mode chosen
            // switches to FromTo so the filter has a range to apply.
            if (!filtered)
            {
                dtp_From.Value = DateTime.Now;
                dtp_To.Value = DateTime.Now;
            }
            else if (SelectionMode == TzSelectionMode.None)
                SelectionMode = TzSelectionMode.FromTo;
            locker = false;
        }

        protected override void FromToChanged(TzSelectionMode selectionMode)
        {
            locker = true;
            // Resets whichever picker the new mode does not read; FromTo keeps both values.
            switch (selectionMode)
            {
                case TzSelectionMode.None:
                    dtp_From.Value = DateTime.Now;
                    dtp_To.Value = DateTime.Now;
                    break;
                case TzSelectionMode.Single:
                case TzSelectionMode.From:
                case TzSelectionMode.Greater:
                    dtp_To.Value = DateTime.Now;
                    break;
                case TzSelectionMode.To:
                case TzSelectionMode.Less:
                    dtp_From.Value = DateTime.Now;
                    break;
            }
            locker = false;
        }

        public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert);

            // A non-null singleValue wins, and firstValue and lastValue are then ignored; a null
            // bound leaves its picker unchanged.
            if (singleValue != null)
            {
                if (singleValue is DateTime)
                    dtp_From.Value = (DateTime)singleValue;
                else
                    dtp_From.Value = DateTime.Parse(singleValue.ToString());
            }
            else
            {
                if (firstValue != null)
                {
                    if (firstValue is DateTime)
                        dtp_From.Value = (DateTime)firstValue;
                    else
                        dtp_From.Value = DateTime.Parse(firstValue.ToString());
                }
                if (lastValue != null)
                {
                    if (lastValue is DateTime)
                        dtp_To.Value = (DateTime)lastValue;
                    else
                        dtp_To.Value = DateTime.Parse(lastValue.ToString());
                }
            }
            locker = false;
        }

        #endregion Methods

        private void InitializeComponent()
        {
            dtp_From = new PelriDor.TzDateTimePicker();
            this.dtp_To = new PelriDor.TzDateTimePicker();
            this.SuspendLayout();
            // 
            // dtp_From
            // 
            this.dtp_From.Location = new System.Drawing.Point(6, 10);
            this.dtp_From.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtp_From.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtp_From.Name = "dtp_From";
            this.dtp_From.ReadOnly = false;
            this.dtp_From.Size = new System.Drawing.Size(100, 20);
            this.dtp_From.TabIndex = 11;
            this.dtp_From.Value = new System.DateTime(2005, 12, 14, 14, 1, 10, 921);
            // 
            // dtp_To
            // 
            this.dtp_To.Location = new System.Drawing.Point(159, 10);
            this.dtp_To.MaxValue = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
            this.dtp_To.MinValue = new System.DateTime(1753, 1, 1, 0, 0, 0, 0);
            this.dtp_To.Name = "dtp_To";
            this.dtp_To.ReadOnly = false;
            this.dtp_To.Size = new System.Drawing.Size(100, 20);
            this.dtp_To.TabIndex = 12;
            this.dtp_To.Value = new System.DateTime(2005, 12, 14, 14, 1, 10, 921);
            // 
            // TzDateTimeFilter
            // 
            this.Controls.Add(this.dtp_To);
            this.Controls.Add(this.dtp_From);
            this.Name = "TzDateTimeFilter";
            this.Controls.SetChildIndex(this.cmb_Selection, 0);
            this.Controls.SetChildIndex(this.dtp_From, 0);
            this.Controls.SetChildIndex(this.chb_Filtered, 0);
            this.Controls.SetChildIndex(this.dtp_To, 0);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                dtp_From.Dispose();
                dtp_To.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
