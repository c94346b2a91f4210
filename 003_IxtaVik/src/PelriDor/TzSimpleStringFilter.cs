/*
 * A string filter control built on TzFilterControl, with a From text box and a To text box. In
 * single mode only From is shown, and SingleValue returns its text. In range mode both boxes are
 * shown, the selection combo is enabled, and FirstValue and LastValue return whichever box texts
 * fit the chosen SelectionMode. The base class drives the rest through FilteredChanged,
 * FromToChanged and SetValues, and locker is raised around text changes made from code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelriDor
{
    public class TzSimpleStringFilter : TzFilterControl
    {
        private bool single = true;
        private TzTextBox tb_To;
        private TzTextBox tb_From;
        private bool assigned = false;
        

        public override bool OnlySingle
        {
            get
            {
                return single;
            }
            set
            {
                single = value;
                tb_To.Visible = !single;
                cmb_Selection.Enabled = !single;
                if (!single)
                {
                    // assigned guards the To handler, so repeated settings subscribe it at most
                    // once and unsubscribe only what was added. Removing with a new delegate works
                    // because delegates for the same method and target compare equal.
                    if (!assigned)
                    {
                        tb_To.TextChanged += new EventHandler(control_To_ValueChanged);
                        assigned = true;
                    }
                    str_equalTo.Text = "Equal to";
                    str_equalTo.LocalizationID = 520057;
                }
                else
                {
                    if (assigned)
                    {
                        tb_To.TextChanged -= new EventHandler(control_To_ValueChanged);
                        assigned = false;
                    }
                    str_equalTo.Text = "Like";
                    str_equalTo.LocalizationID = 520020;                    
                }
            }
        }
        
        public TzSimpleStringFilter():
            base()
        {
            InitializeComponent();
            // Hooked after InitializeComponent, which creates tb_From; the To box is hooked only
            // when range mode is switched on.
            tb_From.TextChanged += new EventHandler(control_From_ValueChanged);
        }

        
        public override void InitControl()
        {
            base.InitControl();
        }
        

       
        public override object SingleValue
        {
            // Empty text still counts as a value while filtered; null means the filter is off or
            // not single.
            get { return IsSingle && Filtered ? tb_From.Text : (object)null; }
        }

        public override object FirstValue { 
            get 
            {
                // The From box feeds the From, FromTo and Greater modes, and in any other mode
                // this returns null.
                if (!single && Filtered)
                    if (SelectionMode == TzSelectionMode.From ||
                        SelectionMode == TzSelectionMode.FromTo ||
                        SelectionMode == TzSelectionMode.Greater)
                        return tb_From.Text;

                return (object)null;
            } 
        }

        public override object LastValue { 
            get {
                if (!single && Filtered)
                    if (SelectionMode == TzSelectionMode.To ||
                        SelectionMode == TzSelectionMode.FromTo ||
                        SelectionMode == TzSelectionMode.Less)
                        return tb_To.Text;                

                return (object)null;
            } 
        }


        protected override void FilteredChanged(bool filtered)
        {
            // In single mode the filtered state alone decides the mode: Single when filtered, None
            // otherwise. In range mode, turning the filter off empties both boxes and leaves the
            // mode as it is.
            if (single)
            {
                if (filtered)
                    SelectionMode = TzSelectionMode.Single;
                else SelectionMode = TzSelectionMode.None;
            }
            else
            {
                locker = true;
                if (!filtered)
                {                    
                    tb_From.Text = string.Empty;
                    tb_To.Text = string.Empty;
                }
                locker = false;
            }
        }

        protected override void FromToChanged(TzSelectionMode selectionMode)
        {
            locker = true;
            // Empties the box the new mode does not use: FromTo keeps both, and None empties only
            // From.
            switch (selectionMode)
            {
                case TzSelectionMode.None:
                    tb_From.Text = string.Empty;
                    break;
                case TzSelectionMode.Single:
                case TzSelectionMode.From:
                case TzSelectionMode.Greater:
                    tb_To.Text = string.Empty;
                    break;
                case TzSelectionMode.To:
                case TzSelectionMode.Less:
                    tb_From.Text = string.Empty;
                    break;
            }
            
            locker = false;
        }

        public override void SetValues(object singleValue,
            object firstValue, object lastValue, bool isEqual, bool isInvert)
        {
            //nastaveni selectionmodu a filtered atd(z ancestora)
            base.SetValues(singleValue, firstValue, lastValue, isEqual, isInvert);
            

                // A non-null single value wins. Otherwise the first and last values fill their
                // boxes, and a null leaves that box's current text in place.
                if(singleValue != null)
                {
                    tb_From.Text = Convert.ToString(singleValue);
                }
                else
                {
                    if(firstValue != null)
                    {
                        tb_From.Text = Convert.ToString(firstValue);
                    }
                    if(lastValue != null)
                    {
                        tb_To.Text = Convert.ToString(lastValue);
                    }
                }
            
            // locker is cleared here although this method never sets it, so it ends false after
            // any call.
            locker = false;
        }

        private void InitializeComponent()
        {
            this.tb_From = new PelriDor.TzTextBox();            
            this.tb_To = new PelriDor.TzTextBox();            
            this.SuspendLayout();
            // 
            // tb_From
            // 
            this.tb_From.Location = new System.Drawing.Point(6, 10);
            this.tb_From.Name = "tb_From";
            this.tb_From.Size = new System.Drawing.Size(134, 20);
            this.tb_From.TabIndex = 11;            
            // 
            // tb_To
            // 
            this.tb_To.Location = new System.Drawing.Point(158, 10);
            this.tb_To.Name = "tb_To";
            this.tb_To.Size = new System.Drawing.Size(134, 20);
            this.tb_To.TabIndex = 58;            
            // 
            // TzSimpleStringFilter
            // 
            this.Controls.Add(this.tb_To);
            this.Controls.Add(this.tb_From);                       
            this.Name = "TzSimpleStringFilter";
            this.Controls.SetChildIndex(this.lbl_Type, 0);
            this.Controls.SetChildIndex(this.cmb_Selection, 0);
            this.Controls.SetChildIndex(this.tb_From, 0);
            this.Controls.SetChildIndex(this.chb_Filtered, 0);
            this.Controls.SetChildIndex(this.tb_To, 0);            
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
