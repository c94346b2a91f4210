/*
 * A spin-button control that reports presses through the UpPressed and DownPressed events and
 * changes no value itself, leaving the response to subscribers.
 */
using System;
using System.Windows.Forms;


namespace PelriDor{
    public class TzUpDownControl : UpDownBase {
        public event EventHandler DownPressed;
        public event EventHandler UpPressed;
        
        public TzUpDownControl() {
            this.Width = 18;
        }
        
        protected virtual void OnDownPressed() {
            if (this.DownPressed != null) {
                this.DownPressed(this, EventArgs.Empty);
            }
        }
        
        protected virtual void OnUpPressed() {
            if (this.UpPressed != null) {
                this.UpPressed(this, EventArgs.Empty);
            }
        }

        public override void DownButton() {
            this.OnDownPressed();
        }

        public override void UpButton() {
            this.OnUpPressed();
        }

        /// <summary>
        /// Left empty so the base class never rewrites the edit text after a press.
        /// </summary>
        protected override void UpdateEditText() {
        }
    }
}
