/*
 * A fixed-size dialog that hosts one TzFilterControl for a column, preloads it with the column's
 * current filter, and on OK or Clear applies the result to the grid through Filter or
 * FilterDisable. Cancel has no handler and closes without touching the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace PelriDor
{
    /// <summary>
    /// Summary description for TzFormFilter.
    /// </summary>
    public class TzFormFilter : TzForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private TzButton btn_Disable;
        private TzButton btn_OK;
        private TzButton btn_Cancel;
        private Panel pbl_Bottom;

        private TzGrid grid;
        private TzColumn column;
        private TzFilterControl control;

        #region public members

        public TzFormFilter(TzGrid grid, TzColumn column, TzFilterControl control)
            : base()
        {
            InitializeComponent();

            this.grid = grid;
            this.column = column;
            this.control = control;

            // Loads the column's stored value, range and flags, so the dialog opens showing the
            // active filter.
            control.SetValues(column.Filter, column.MinValue, column.MaxValue, column.IsEqual, column.IsInvert);
            control.Dock = DockStyle.Fill;
            control.ColumnText = column.Caption;
            this.Controls.Add(control);
            // Brought to the front so that, docked Fill, it takes the space left above the
            // bottom-docked button panel.
            control.BringToFront();
        }

        #endregion
        #region Dispose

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

        #endregion
        #region protected members

        protected override void Localization()
        {
            base.Localization();

            // Runs after base.Localization, so these IDs replace the designer texts.
            this.TextID = 520025;
            btn_Cancel.TextID = 520001;
            btn_OK.TextID = 520000;
            btn_Disable.TextID = 520024;
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzFormFilter));
            this.btn_Disable = new TzButton();
            this.btn_OK = new TzButton();
            this.btn_Cancel = new TzButton();
            this.pbl_Bottom = new System.Windows.Forms.Panel();
            this.pbl_Bottom.SuspendLayout();
            this.SuspendLayout();
            //
            // btn_Disable
            //
            this.btn_Disable.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.btn_Disable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.btn_Disable.Location = new System.Drawing.Point(8, 8);
            this.btn_Disable.Name = "btn_Disable";
            this.btn_Disable.Size = new System.Drawing.Size(72, 23);
            this.btn_Disable.TabIndex = 2;
            this.btn_Disable.Text = "Clear";
            this.btn_Disable.TextID = 0;
            this.btn_Disable.TooltipText = "";
            this.btn_Disable.UseVisualStyleBackColor = false;
            this.btn_Disable.Click += new System.EventHandler(this.btn_Disable_Click);
            //
            // btn_OK
            //
            this.btn_OK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btn_OK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.btn_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_OK.Location = new System.Drawing.Point(145, 8);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(72, 23);
            this.btn_OK.TabIndex = 1;
            this.btn_OK.Text = "OK";
            this.btn_OK.TextID = 0;
            this.btn_OK.TooltipText = "";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            //
            // btn_Cancel
            //
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btn_Cancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(245)))), ((int)(((byte)(244)))));
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(225, 8);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(72, 23);
            this.btn_Cancel.TabIndex = 0;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            //
            // pbl_Bottom
            //
            this.pbl_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this.pbl_Bottom.Controls.Add(this.btn_Disable);
            this.pbl_Bottom.Controls.Add(this.btn_OK);
            this.pbl_Bottom.Controls.Add(this.btn_Cancel);
            this.pbl_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pbl_Bottom.Location = new System.Drawing.Point(0, 88);
            this.pbl_Bottom.Name = "pbl_Bottom";
            this.pbl_Bottom.Size = new System.Drawing.Size(307, 48);
            this.pbl_Bottom.TabIndex = 4;
            //
            // TzFormFilter
            //
            this.AcceptButton = this.btn_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(307, 136);
            this.Controls.Add(this.pbl_Bottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(313, 168);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(313, 168);
            this.Name = "TzFormFilter";
            this.NormalLocation = new System.Drawing.Point(15, 15);
            this.NormalSize = new System.Drawing.Size(313, 168);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Set View Filter";
            this.pbl_Bottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region event handlers

        private void btn_Disable_Click(object sender, EventArgs e)
        {
            grid.FilterDisable(column);
            // This button has no DialogResult of its own, so it is set here to close the dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // If the control reports no filter, OK removes the column's filter instead of setting
            // one.
            if (control.Filtered)
            {
                // A single value goes to the Filter overload taking one value, a range to the one
                // taking first and last values.
                if (control.IsSingle)
                {
                    grid.Filter(column, control.SingleValue, control.IsEqual, control.IsInverted);
                }
                else
                {
                    grid.Filter(column, control.FirstValue, control.LastValue, control.IsEqual, control.IsInverted);
                }

                this.DialogResult = DialogResult.OK;
            }
            else
            {
                grid.FilterDisable(column);
            }
        }
        #endregion

    }//end public class TzFormFilter : TzForm
}
