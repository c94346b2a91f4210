/*
 * A date-range filter built on the base filter control with two TzDateTimeJoker editors: the first
 * serves Single, From, Greater and From To, and the second serves To, Less and From To. Editor
 * changes flow into the base handlers. The value properties return an editor's Joker only when
 * filtering is on and the current mode uses that editor.
 */
namespace PelriDor
{
    using System;
    using System.Windows.Forms;

    public class TzFilterControlDateTimeTemplate : TzFilterControl
    {
        private TzDateTimeJoker dtp_To;
        private TzDateTimeJoker dtp_From;

        public void SetFYDates(DateTime fyBegin, DateTime fyEnd)
        {
            // Both editors get the same pair, then From takes the first date and To the second;
            // these Value assignments raise the editors' change handlers unless locker is set.
            this.dtp_From.SetFYDates(fyBegin, fyEnd);
            this.dtp_To.SetFYDates(fyBegin, fyEnd);
            this.dtp_From.Value = fyBegin;
            this.dtp_To.Value = fyEnd;
        }

        public TzFilterControlDateTimeTemplate()
        {
            this.InitializeComponent();
            // Set before the handlers are attached, so these assignments neither switch filtering
            // on nor raise ValueChanged.
            this.dtp_From.Value = DateTime.Now;
            this.dtp_To.Value = DateTime.Now;
            this.dtp_From.ValueChanged += new EventHandler(this.control_From_ValueChanged);
            this.dtp_To.ValueChanged += new EventHandler(this.control_To_ValueChanged);
        }

        protected override void FilteredChanged(bool filtered)
        {
            base.FilteredChanged(filtered);
            // Re-checking with no mode chosen defaults to From To.
            if (filtered && (base.SelectionMode == TzFilterControl.TzSelectionMode.None))
            {
                base.SelectionMode = TzFilterControl.TzSelectionMode.FromTo;
            }
        }

        private void InitializeComponent()
        {
            this.dtp_From = new TzDateTimeJoker();
            this.dtp_To = new TzDateTimeJoker();
            base.SuspendLayout();
            this.dtp_From.Value = new DateTime(0x7d6, 3, 0x18, 0x10, 0x25, 7, 0xab);
            this.dtp_From.Location = new System.Drawing.Point(6, 8);
            this.dtp_From.MaxValue = new DateTime(0x270f, 12, 0x1f, 0x17, 0x3b, 0x3b, 0x3e7);
            this.dtp_From.MinValue = new DateTime(0x6d9, 1, 1, 0, 0, 0, 0);
            this.dtp_From.Name = "dtp_From";
            this.dtp_From.Size = new System.Drawing.Size(0x76, 20);
            this.dtp_From.TabIndex = 0x3a;
            this.dtp_To.Value = new DateTime(0x7d6, 3, 0x18, 0x10, 0x25, 30, 0x1b5);
            this.dtp_To.Location = new System.Drawing.Point(0x92, 8);
            this.dtp_To.MaxValue = new DateTime(0x270f, 12, 0x1f, 0x17, 0x3b, 0x3b, 0x3e7);
            this.dtp_To.MinValue = new DateTime(0x6d9, 1, 1, 0, 0, 0, 0);
            this.dtp_To.Name = "dtp_To";
            this.dtp_To.Size = new System.Drawing.Size(0x76, 20);
            this.dtp_To.TabIndex = 0x3b;
            base.Controls.Add(this.dtp_To);
            base.Controls.Add(this.dtp_From);
            base.Name = "TzFilterControlDateTimeTemplate";
            base.Controls.SetChildIndex(this.dtp_From, 0);
            base.Controls.SetChildIndex(this.dtp_To, 0);
            base.Controls.SetChildIndex(this.chb_Filtered, 0);
            base.Controls.SetChildIndex(this.cmb_Selection, 0);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Stored values arrive as strings for SetJoker, and any other type fails the cast. A
        /// single value goes into the From editor. locker is cleared only after the editors are
        /// loaded, so their change events cannot alter the mode SetValues chose.
        /// </summary>
        public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert);
            if (singleValue != null)
            {
                this.dtp_From.SetJoker((string) singleValue);
            }
            else
            {
                if (firstValue != null)
                {
                    this.dtp_From.SetJoker((string) firstValue);
                }
                if (lastValue != null)
                {
                    this.dtp_To.SetJoker((string) lastValue);
                }
            }
            this.locker = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.dtp_From.Dispose();
                this.dtp_To.Dispose();
                this.dtp_To = null;
                this.dtp_From = null;
            }
            base.Dispose(disposing);
        }

        public override object FirstValue
        {
            get
            {
                if (base.Filtered && (((base.SelectionMode == TzFilterControl.TzSelectionMode.From) || (base.SelectionMode == TzFilterControl.TzSelectionMode.FromTo)) || (base.SelectionMode == TzFilterControl.TzSelectionMode.Greater)))
                {
                    return this.dtp_From.Joker;
                }
                return null;
            }
        }

        public override object LastValue
        {
            get
            {
                if (base.Filtered && (((base.SelectionMode == TzFilterControl.TzSelectionMode.To) || (base.SelectionMode == TzFilterControl.TzSelectionMode.FromTo)) || (base.SelectionMode == TzFilterControl.TzSelectionMode.Less)))
                {
                    return this.dtp_To.Joker;
                }
                return null;
            }
        }

        public override object SingleValue
        {
            get
            {
                if (base.IsSingle && base.Filtered)
                {
                    return this.dtp_From.Joker;
                }
                return null;
            }
        }
    }
}
