/*
 * Decimal range filter: two right-aligned decimal text boxes hold a lower and an upper bound, and
 * the inherited selection mode decides which box is reported. FirstValue reads the From box and
 * LastValue the To box, each only while the filter is on and the mode uses that side; SingleValue
 * reads the From box in single mode. FilteredChanged and FromToChanged zero whichever box the new
 * state no longer uses, holding locker true while they rewrite the boxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzDecimalFilter : TzFilterControl
    {
        #region Instances

        /// <summary>
        /// de_From holds both the single value and the lower bound; de_To holds only the upper
        /// bound.
        /// </summary>
        private TzTextBox de_To;
        private TzTextBox de_From;

        #endregion

        #region Constructor

        /// <summary>
        /// Both boxes report text edits to the inherited handlers, so typing into either side goes
        /// through the base class's value-change handling.
        /// </summary>
        public TzDecimalFilter()
        {
            // Visualizing Design
            //
            InitializeComponent();

            // SubClassing
            //
            // Validating
            de_From.TextChanged   += new EventHandler(this.control_From_ValueChanged);
            de_To.TextChanged     += new EventHandler(this.control_To_ValueChanged);
        }

        #endregion

        #region Property

        public override object SingleValue
        {
            get
            {
                // Liefert den "Single" Filterwert
                //
                if (IsSingle && this.Filtered)
                {
                    return  this.de_From.DecimalValue;
                }
                else
                {
                    return null;
                }
            }
        }

        public override object FirstValue
        {
            get
            {
                if (Filtered)
                {
                    // Greater reads the From box, as From and FromTo do; in Single, To, Less or
                    // None this returns null.
                    if (this.SelectionMode == TzSelectionMode.From || this.SelectionMode == TzSelectionMode.FromTo || this.SelectionMode == TzSelectionMode.Greater)
                        return this.de_From.DecimalValue;
                }
                return null;
            }
        }

        public override object LastValue
        {
            get
            {
                if (Filtered)
                {
                    // Less reads the To box: mode Less with 5 in the To box and the filter on
                    // yields 5m, while mode From yields null here.
                    if (this.SelectionMode == TzSelectionMode.To || this.SelectionMode == TzSelectionMode.FromTo || this.SelectionMode == TzSelectionMode.Less)
                        return this.de_To.DecimalValue;
                }
                return null;
            }
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Keeps locker true across the base call and the box updates, and clears it at the end.
        /// </summary>
        protected override void FilteredChanged(bool filtered)
        {
            // ComboBox it is done!
            this.locker = true;

            // TextBoxen reagieren lassen
            base.FilteredChanged(filtered);

            // Turning the filter off zeroes both bounds; turning it on with no mode chosen falls
            // back to Single, so the From box becomes the value that is read.
            if (!filtered)
            {
                this.de_From.DecimalValue = 0;
                this.de_To.DecimalValue = 0;
            }
            else
            {
                if (this.SelectionMode == TzSelectionMode.None)
                {
                    this.SelectionMode = TzSelectionMode.Single;
                }
            }

            // done
            this.locker = false;
        }

        /// <summary>
        /// Each mode zeroes the box it doesn't read: Single, From and Greater keep only From; To
        /// and Less keep only To; None clears both; FromTo keeps both.
        /// </summary>
        protected override void FromToChanged(TzSelectionMode selectionMode)
        {
            // ComboBox it is done!
            this.locker = true;

            // Selektionsmuster anpassen
            switch (selectionMode)
            {
                case TzSelectionMode.None : 
                    this.de_From.DecimalValue = 0;
                    this.de_To.DecimalValue = 0;
                    break;
                case TzSelectionMode.Single:
                    this.de_To.DecimalValue = 0;
                    break;
                case TzSelectionMode.From :
                    this.de_To.DecimalValue = 0;
                    break;
                case TzSelectionMode.To :
                    this.de_From.DecimalValue = 0;
                    break;
                case TzSelectionMode.Greater:
                    this.de_To.DecimalValue = 0;
                    break;
                case TzSelectionMode.Less:
                    this.de_From.DecimalValue = 0;
                    break;
                case TzSelectionMode.FromTo :
                    break;
            }

            // done
            this.locker = false;
        }

        /// <summary>
        /// The base call runs first, then the boxes are written. A non-null singleValue wins and
        /// fills only From; otherwise first and last each fill their own box, and a null one leaves
        /// its box untouched. Convert.ToDecimal turns an int 7 into 7m and throws for values it
        /// can't convert. locker is cleared at the end.
        /// </summary>
        public override void SetValues(object singleValue, object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            // Einstellen des Modus und der Werte im Filter Modus
            //
            base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert);

            // Write Control
            if (singleValue != null)
            {
                this.de_From.DecimalValue = Convert.ToDecimal(singleValue);
            }
            else
            {
                if (firstValue != null)
                {
                    this.de_From.DecimalValue = Convert.ToDecimal(firstValue);
                }
                if (lastValue != null)
                {
                    this.de_To.DecimalValue = Convert.ToDecimal(lastValue);
                }
            }

            // done
            this.locker = false;
        }

        #endregion

        #region VS .NET generated code

        /// <summary>
        /// Both boxes take decimal input and paste and start with the text "0,00". Each
        /// SetChildIndex(x, 0) moves x to the front, so the z-order from front to back ends as
        /// de_To, chb_Filtered, de_From, cmb_Selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.de_From = new TzTextBox();
            this.de_To = new TzTextBox();
            this.SuspendLayout();
            // 
            // de_From
            // 
            this.de_From.AllowPaste = true;
            this.de_From.InputType = TzInputType.Decimal;
            this.de_From.Location = new System.Drawing.Point(6, 10);
            this.de_From.Name = "de_From";
            this.de_From.Size = new System.Drawing.Size(134, 20);
            this.de_From.TabIndex = 11;
            this.de_From.Text = "0,00";
            this.de_From.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // de_To
            // 
            this.de_To.AllowPaste = true;
            this.de_To.InputType = TzInputType.Decimal;
            this.de_To.Location = new System.Drawing.Point(158, 10);
            this.de_To.Name = "de_To";
            this.de_To.Size = new System.Drawing.Size(134, 20);
            this.de_To.TabIndex = 12;
            this.de_To.Text = "0,00";
            this.de_To.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // TzDecimalFilter
            // 
            this.Controls.Add(this.de_To);
            this.Controls.Add(this.de_From);
            this.Name = "TzDecimalFilter";
            this.Controls.SetChildIndex(this.cmb_Selection, 0);
            this.Controls.SetChildIndex(this.de_From, 0);
            this.Controls.SetChildIndex(this.chb_Filtered, 0);
            this.Controls.SetChildIndex(this.de_To, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
