/*
 * A small message window that shows one caption and one text, centered on screen and
 * semi-transparent. When the user closes it, the window is hidden instead so the same instance can
 * be shown again; application exit and Windows shutdown still close it. Hide is delayed: it
 * records the current ID and hides the window on the one-second timer tick only if ID has not
 * changed. A new message given a new ID in the meantime therefore stays visible.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace IxtaVik
{
    public class TzFormMessage : PelriDor.TzForm
    {
        #region Windows Designer Generated Code
        private global::PelriDor.TzLabel lbl_Text;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzFormMessage));
            this.lbl_Text = new PelriDor.TzLabel();
            this.hideTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lbl_Text
            // 
            this.lbl_Text.AutoEllipsis = true;
            this.lbl_Text.Location = new System.Drawing.Point(12, 9);
            this.lbl_Text.Name = "lbl_Text";
            this.lbl_Text.Size = new System.Drawing.Size(268, 85);
            this.lbl_Text.TabIndex = 0;
            this.lbl_Text.Text = "Wait";
            this.lbl_Text.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbl_Text.TextID = 0;
            this.lbl_Text.TooltipText = "";
            // 
            // hideTimer
            // 
            this.hideTimer.Interval = 1000;
            this.hideTimer.Tick += new System.EventHandler(this.hideTimer_Tick);
            // 
            // TzFormMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 103);
            this.Controls.Add(this.lbl_Text);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TzFormMessage";
            this.Opacity = 0.85;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message";
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Tag for the message currently shown. hideTimer_Tick compares it with hideId to decide
        /// whether a pending hide still applies.
        /// </summary>
        private int id = 0;
        public string Caption { get { return this.Text; } set { this.Text = value; } }
        public string Message { get { return this.lbl_Text.Text; } set { this.lbl_Text.Text = value; } }
        public int ID { get { return id; } set { id = value; } }

        public TzFormMessage()
        {
            InitializeComponent();
            this.IsGenerateCloseEvent = false;
        }
        /// <summary>
        /// Snapshot of id taken when Hide was called.
        /// </summary>
        private int hideId;
        private Timer hideTimer;
        public void Hide()
        {
            // The window is detached from its owner at once; the actual hiding waits for the
            // timer.
            this.Owner = null;

            hideId = id;
            hideTimer.Start();
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // Closing is cancelled and turned into a hide, so the instance stays usable.
            e.Cancel = true;

            base.OnClosing(e);
        }
        /// <summary>
        /// Any Cancel value reaching this method is kept, except for the two system reasons below,
        /// which force the close through.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The application exit and a Windows shutdown are let through.
            if (e.CloseReason == CloseReason.ApplicationExitCall || e.CloseReason == CloseReason.WindowsShutDown)
                e.Cancel = false;
            base.OnFormClosing(e);
            // If the close is still cancelled after the base handlers, the form is hidden instead.
            if (e.Cancel)
                base.Hide();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        private void hideTimer_Tick(object sender, EventArgs e)
        {
            this.hideTimer.Stop();
            // If ID changed after Hide was called, a newer message is showing and this hide is
            // dropped.
            if (this.id == this.hideId)
            {
                base.Hide();
            }
        }
    }

}
