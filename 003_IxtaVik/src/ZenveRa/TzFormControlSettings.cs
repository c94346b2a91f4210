/*
 * Lets a user reorder, hide and set the tab stop of a parent form's controls through a grid
 * dialog, and stores those choices as a config string. TzControlSettingsComponent keeps a list of
 * TzControlSettingsItem objects, each wrapping one control and its sub-controls. LoadConfig merges
 * saved TzControlSettingsCfgItem values into those items by name, renumbers them, applies them and
 * records them as defaults. ShowForm hands the same item objects to TzFormControlSettings, so grid
 * edits change the live controls at once; when the dialog is disposed, Cancel restores the
 * defaults and any other result makes the edits the new defaults. A flat, tab-ordered control list
 * built from the items drives FindControl's forward and backward navigation, and SaveConfig copies
 * the items back into config entries for serialization.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace ZenveRa
{
    /// <summary>
    /// Helper form for controls visiblity and tab settings.
    /// </summary>
    public class TzFormControlSettings : TzForm
    {

        #region Designer

        private IContainer components;

        #region UI

        TzGrid grid;
        TzButton btn_Up;
        TzButton btn_Down;
        TzButton btn_Save;
        TzButton btn_Cancel;
        TzGridNumberEdit gnum_TabOrder;
        TzGridCheckBox gchb_Visible;
        TzCheckBox chb_Tab;
        Line line1;
        TzGridCheckBox gchb_TabStop;


        #endregion

        #endregion

        /// <summary>
        /// Creates a new instance of TzFormControlSettings
        /// </summary>
        public TzFormControlSettings()
        {

        }


        /// <summary>
        /// Gets or sets if form will use '/' and '*' keys for tabing.
        /// </summary>
        public bool UseTabing
        {
            get { return this.chb_Tab.Checked; }
            set
            {
                // While chb_Tab is disabled the assignment is dropped, so after AllowUseTabing is
                // set to false the box stays unchecked whatever value ShowForm passes here.
                if (this.chb_Tab.Enabled)
                {
                    this.chb_Tab.Checked = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets if form will be able to use '/' and '*' keys for tabing.
        /// </summary>
        public bool AllowUseTabing
        {
            get { return this.chb_Tab.Enabled; }
            set
            {
                this.chb_Tab.Enabled = value;
                // Unchecks the box on every assignment, even when enabling it, so a caller must
                // set UseTabing afterwards, as ShowForm does, or the box starts unchecked.
                this.chb_Tab.Checked = false;
            }
        }

        // UTILS

        /// <summary>
        /// Fills row with item data.
        /// </summary>
        private void FillRow(TzRow row)
        {
            // The row's Tag holds the TzControlSettingsItem shared with the component, set by
            // FillItems or swapped by SwapRows; the cell keys used below must match the column
            // names given in InitForm.
            TzControlSettingsItem item = (TzControlSettingsItem)row.Tag;

            row["tabOrder"].Value = item.tabOrder;
            row["control"].Value = item.text;
            // Mandatory items keep their visible cell read-only, matching ApplyVisible, which
            // ignores them anyway.
            row["visible"].Editable = (item.mandatory == false);
            row["visible"].Value = item.visible;
            row["tabStop"].Value = item.tabStop;
        }

        /// <summary>
        /// Process row up & down
        /// </summary>
        private void UpDown(bool up)
        {
            // Stays None unless a swap happens, so the finally block ends the update without a
            // full redraw when an early return is taken.
            TzGridRedrawObjectType redrawType = TzGridRedrawObjectType.None;
            try
            {
                // BeginUpdate runs before the checks so that every exit, including the early
                // returns, is paired with EndUpdate in the finally block.
                this.grid.BeginUpdate();

                TzRow row = this.grid.SelectedRow;
                TzRow row2 = null;
                if (row == null)
                {
                    return;
                }
                int index = this.grid.Rows.IndexOf(row);
                if (up)
                {
                    // The first row cannot move up and the last row cannot move down; both cases
                    // return without changes.
                    if (index <= 0)
                    {
                        return;
                    }
                    row2 = this.grid.Rows[index - 1];
                }
                else
                {
                    if (index >= this.grid.Rows.Count - 1)
                    {
                        return;
                    }
                    row2 = this.grid.Rows[index + 1];
                }

                // Only the contents of the two rows trade places; the row objects stay where they
                // are in the grid.
                SwapRows(row, row2);

                // Selection follows the moved item to its new row, so repeated presses keep moving
                // the same control.
                this.grid.SelectedRow = row2;
                redrawType = TzGridRedrawObjectType.All;
            }
            finally
            {
                this.grid.EndUpdate(redrawType);
            }
        }

        /// <summary>
        /// Copies items data from one row to another.
        /// </summary>
        private void SwapRows(TzRow copyFrom, TzRow copyTo)
        {
            // Swaps the two items' tab orders and then the rows' tags, so the rows keep showing
            // ascending tab orders while the items trade places. For example, rows holding A
            // (order 2) and B (order 3) end up holding B (order 2) and A (order 3). The items are
            // the component's own objects, so its list sees the new orders at once, but it is only
            // re-sorted later by Sort.
            TzControlSettingsItem item1 = (TzControlSettingsItem)copyFrom.Tag;
            TzControlSettingsItem item2 = (TzControlSettingsItem)copyTo.Tag;

            int tempOrder = item1.tabOrder;
            item1.tabOrder = item2.tabOrder;
            item2.tabOrder = tempOrder;

            copyFrom.Tag = item2;
            copyTo.Tag = item1;

            // Both rows are refilled from their new tags so the cells match the swapped items.
            FillRow(copyFrom);
            FillRow(copyTo);
        }

        /// <summary>
        /// Fills all items in grid.
        /// </summary>
        public void FillItems(List<TzControlSettingsItem> items)
        {
            // Rebuilds the grid from scratch; each row's Tag references the caller's item itself,
            // so edits made in the grid land directly on the items in that list.
            this.grid.BeginUpdate();

            this.grid.Rows.Clear();

            // Rows are collected first and added with a single AddRange call inside the
            // BeginUpdate and EndUpdate pair.
            System.Collections.ArrayList rows = new System.Collections.ArrayList(items.Count);
            foreach (TzControlSettingsItem item in items)
            {
                TzRow row = this.grid.NewRow();
                row.Tag = item;
                FillRow(row);
                rows.Add(row);
            }
            this.grid.Rows.AddRange(rows);

            this.grid.EndUpdate();
        }


        /// <summary>
        /// Initializes objects of form.
        /// </summary>
        protected override void InitForm()
        {
            base.InitForm();

            // Initializes pre designer's items.
            InitializeComponent();

            // Columns are added after InitializeComponent has created the grid; their keys
            // tabOrder, control, visible and tabStop are the ones FillRow and grid_AfterRowEdited
            // read.
            gnum_TabOrder = new TzGridNumberEdit();
            gnum_TabOrder.InputType = TzInputType.Integer;

            TzColumn column = new TzColumn("tabOrder", "Tab Order");
            column.Width = 40;
            // Tab order cannot be typed in; it changes only through the up and down moves in
            // UpDown.
            column.AllowEdit = false;
            column.AllowSort = false;
            column.EditControl = gnum_TabOrder;

            column.CaptionID = 281600;

            this.grid.Columns.Add(column);

            column = new TzColumn("control", "Control");
            column.Width = 140;
            column.AllowEdit = false;
            column.AllowSort = false;

            column.CaptionID = 281601;

            this.grid.Columns.Add(column);

            gchb_Visible = new TzGridCheckBox();
            column = new TzColumn("visible", "Visible");
            column.Width = 50;
            // The visible and tabStop columns are editable; each committed edit is handled in
            // grid_AfterRowEdited.
            column.AllowEdit = true;
            column.AllowSort = false;
            column.EditControl = gchb_Visible;

            column.CaptionID = 281602;

            this.grid.Columns.Add(column);

            gchb_TabStop = new TzGridCheckBox();
            column = new TzColumn("tabStop", "TabStop");
            column.Width = 50;
            column.AllowEdit = true;
            column.AllowSort = false;
            column.EditControl = gchb_TabStop;

            column.CaptionID = 281603;

            this.grid.Columns.Add(column);
        }


        /// <summary>
        /// Form final actions.
        /// </summary>
        protected override void DoneForm()
        {
            base.DoneForm();

            // Disposes the grid and the three grid editors created in InitForm and nulls each
            // field, so a repeated call finds nothing left to release.
            if (this.grid != null)
            {
                this.grid.Dispose();
                this.grid = null;
            }
            if (this.gnum_TabOrder != null)
            {
                this.gnum_TabOrder.Dispose();
                this.gnum_TabOrder = null;
            }
            if (this.gchb_Visible != null)
            {
                this.gchb_Visible.Dispose();
                this.gchb_Visible = null;
            }
            if (this.gchb_TabStop != null)
            {
                this.gchb_TabStop.Dispose();
                this.gchb_TabStop = null;
            }
        }


        // OVERRIDES

        /// <summary>
        /// Processes keys such as 'Esc', 'Enter' and 'Ctrl' with up and down.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Actualy we need only special keys such as this.

            switch (keyData)
            {
                // Ctrl+Up and Ctrl+Down move the selected row; returning true marks the key as
                // handled so it is not processed further.
                case Keys.Control | Keys.Up:
                    UpDown(true);
                    return true;
                case Keys.Control | Keys.Down:
                    UpDown(false);
                    return true;
                case Keys.Return:
                    // Enter and Escape act like the Save and Cancel buttons; focus is moved to the
                    // button first so it leaves the grid before the click handler closes the form.
                    this.btn_Save.Focus();
                    this.btn_Save.PerformClick();
                    return true;
                case Keys.Escape:
                    this.btn_Cancel.Focus();
                    this.btn_Cancel.PerformClick();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }


        /// <summary>
        /// Releases all resources used by this TzFormControlSettings.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when managed resources are being released and the
            // container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets all localized items.
        /// </summary>
        protected override void Localization()
        {
            base.Localization();

            // form caption
            this.TextID = 520045;

            this.btn_Cancel.TextID = 520001;
            this.btn_Save.TextID = 520005;
            this.chb_Tab.TextID = 520051;
        }


        // EVENTS

        /// <summary>
        /// Handles 'up' click.
        /// </summary>
        private void btn_Up_Click(object sender, System.EventArgs e)
        {
            UpDown(true);
        }

        /// <summary>
        /// Handles 'down' click.
        /// </summary>
        private void btn_Down_Click(object sender, System.EventArgs e)
        {
            UpDown(false);
        }


        /// <summary>
        /// Handles 'grid.AfterRowEdited' event.
        /// </summary>
        private void grid_AfterRowEdited(TzRow row, string columnName)
        {
            // The edit is written to the shared item and applied to the real control straight
            // away; a later Cancel undoes it through Reset.
            TzControlSettingsItem item = (TzControlSettingsItem)row.Tag;

            if (columnName == "tabStop")
            {
                item.tabStop = row["tabStop"].BoolValue;
                item.ApplyTabStop();

                // Turning tab stop on also forces the item visible, in the item and in the cell,
                // so the control can be reached; FindControl skips controls that are not visible.
                // Turning tab stop off leaves visibility as it is, and hiding a control leaves its
                // tab stop on.
                if (item.tabStop)
                {
                    item.visible = true;
                    row["visible"].Value = true;
                    // ApplyVisible does nothing for mandatory items, so only the item flag and the
                    // cell change for them.
                    item.ApplyVisible();
                }
            }
            if (columnName == "visible")
            {
                item.visible = row["visible"].BoolValue;
                item.ApplyVisible();
            }
        }

        /// <summary>
        /// Handles 'grid.SelectedIndexChanged' event.
        /// </summary>
        private void grid_SelectedIndexChanged(TzRow row)
        {
            // Enables the arrow buttons from the row's position: -1 disables both, the first row
            // disables Up and the last row disables Down. The index-0 test comes first, so with a
            // single row Down stays enabled and UpDown's own bound check makes the move do
            // nothing.
            int index = this.grid.Rows.IndexOf(row);
            int count = this.grid.Rows.Count;

            if (index == -1)
            {
                this.btn_Up.Enabled = this.btn_Down.Enabled = false;
                return;
            }
            else if (index == 0)
            {
                this.btn_Up.Enabled = false;
                this.btn_Down.Enabled = true;
                return;
            }
            else if (index == count - 1)
            {
                this.btn_Up.Enabled = true;
                this.btn_Down.Enabled = false;
                return;
            }
            this.btn_Up.Enabled = true;
            this.btn_Down.Enabled = true;
        }


        /// <summary>
        /// Handles 'btn_Save' event.
        /// </summary>
        private void btn_Save_Click(object sender, System.EventArgs e)
        {
            // The component's Disposed handler reads DialogResult after Close disposes this
            // modeless form; OK keeps the edits and makes them the new defaults.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Handles 'btn_Cancel' event.
        /// </summary>
        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            // Cancel makes that handler call Reset on every item, undoing the edits already
            // applied to the controls.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzFormControlSettings));
            this.grid = new PelriDor.TzGrid();
            this.btn_Save = new PelriDor.TzButton();
            this.btn_Cancel = new PelriDor.TzButton();
            this.btn_Down = new PelriDor.TzButton();
            this.btn_Up = new PelriDor.TzButton();
            this.chb_Tab = new PelriDor.TzCheckBox();
            this.line1 = new PelriDor.Line();
            this.SuspendLayout();
            this.grid.ActivateFirstCellOnEnter = true;
            this.grid.AllowDelete = false;
            this.grid.AllowDrop = true;
            this.grid.AllowFiltering = false;
            this.grid.AllowMultiSelect = false;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.grid.BackColor = System.Drawing.Color.White;
            this.grid.CanAddNewRow = false;
            this.grid.CanSearch = false;
            this.grid.ColumnBackColor = System.Drawing.Color.LightGray;
            this.grid.ConfigActive = true;
            this.grid.ConfirmDelete = false;
            this.grid.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.grid.FirstVisibleRowNumber = 0;
            this.grid.LineColor = System.Drawing.Color.LightGray;
            this.grid.Location = new System.Drawing.Point(12, 12);
            this.grid.Name = "grid";
            this.grid.ReadOnly = false;
            this.grid.RowsCount = 0;
            this.grid.RowsCountToSendRequest = 5;
            this.grid.Size = new System.Drawing.Size(336, 307);
            this.grid.Sortable = true;
            this.grid.TabIndex = 0;
            this.grid.UnFocusedSelectedColor = System.Drawing.Color.Gray;
            this.grid.VirtualSorting = false;
            this.grid.AfterRowEdited += new PelriDor.RowAfterEditedEventHandler(this.grid_AfterRowEdited);
            this.grid.SelectedIndexChanged += new PelriDor.RowEventHandler(this.grid_SelectedIndexChanged);
            this.btn_Save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btn_Save.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Save.Location = new System.Drawing.Point(59, 374);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(96, 23);
            this.btn_Save.TabIndex = 5;
            this.btn_Save.Text = "Save";
            this.btn_Save.TextID = 0;
            this.btn_Save.TooltipText = "";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            this.btn_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(209, 374);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(96, 23);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            this.btn_Down.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Down.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Down.Enabled = false;
            this.btn_Down.Image = IxtaVik.Properties.Resources.downArrow;
            this.btn_Down.Location = new System.Drawing.Point(356, 237);
            this.btn_Down.Name = "btn_Down";
            this.btn_Down.Size = new System.Drawing.Size(26, 54);
            this.btn_Down.TabIndex = 4;
            this.btn_Down.TextID = 0;
            this.btn_Down.TooltipText = "";
            this.btn_Down.UseVisualStyleBackColor = true;
            this.btn_Down.Click += new System.EventHandler(this.btn_Down_Click);
            this.btn_Up.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Up.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Up.Enabled = false;
            this.btn_Up.Image = IxtaVik.Properties.Resources.upArrow;
            this.btn_Up.Location = new System.Drawing.Point(356, 41);
            this.btn_Up.Name = "btn_Up";
            this.btn_Up.Size = new System.Drawing.Size(26, 54);
            this.btn_Up.TabIndex = 3;
            this.btn_Up.TextID = 0;
            this.btn_Up.TooltipText = "";
            this.btn_Up.UseVisualStyleBackColor = true;
            this.btn_Up.Click += new System.EventHandler(this.btn_Up_Click);
            this.chb_Tab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.chb_Tab.Checked = true;
            this.chb_Tab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chb_Tab.Location = new System.Drawing.Point(12, 325);
            this.chb_Tab.Name = "chb_Tab";
            this.chb_Tab.Size = new System.Drawing.Size(336, 24);
            this.chb_Tab.TabIndex = 7;
            this.chb_Tab.TabStop = false;
            this.chb_Tab.Text = "Use / and * for tabing";
            this.chb_Tab.TextID = 0;
            this.chb_Tab.UseVisualStyleBackColor = true;
            this.line1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.line1.Caption = "";
            this.line1.LineColor = System.Drawing.Color.DarkGray;
            this.line1.LineOrientation = PelriDor.LineOrientation.Gorizontal;
            this.line1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line1.LineWidth = 1;
            this.line1.Location = new System.Drawing.Point(7, 355);
            this.line1.Name = "line1";
            this.line1.Size = new System.Drawing.Size(375, 10);
            this.line1.TabIndex = 8;
            this.line1.TextID = 0;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 413);
            this.Controls.Add(this.line1);
            this.Controls.Add(this.chb_Tab);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Down);
            this.Controls.Add(this.btn_Up);
            this.Controls.Add(this.grid);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "TzFormControlSettings";
            this.NormalLocation = new System.Drawing.Point(15, 15);
            this.NormalSize = new System.Drawing.Size(400, 439);
            this.Text = "Control Settings";
            this.ResumeLayout(false);
        }
        #endregion
    }


    /// <summary>
    /// Use this component when you need to configure control's visiblity and tabing.
    /// </summary>
    [TzCustomConfigClass]
    public class TzControlSettingsComponent : Component
    {

        // FIELDS

        #region Config

        /// <summary>
        /// Gets the config items collection.
        /// </summary>
        [TzConfigItem]
        public List<TzControlSettingsCfgItem> CfgItems
        {
            // Exposes the same list held in cfgItems; LoadConfig and SaveConfig refill that list
            // around their config manager calls.
            get { return this.cfgItems; }
        }

        #endregion

        /// <summary>
        /// Used as the dialog's owner and cleared in Dispose.
        /// </summary>
        TzForm parentForm;
        /// <summary>
        /// The open dialog, or null; the dialog's Disposed handler sets it back to null so the next
        /// ShowForm builds a new one.
        /// </summary>
        TzFormControlSettings form;
        /// <summary>
        /// Kept in tab order whenever Sort runs; the dialog's grid rows reference these same
        /// objects.
        /// </summary>
        List<TzControlSettingsItem> items;
        public List<TzControlSettingsCfgItem> cfgItems;

        // FOCUS FIELDS
        List<Control> controls;
        /// <summary>
        /// The control from the focus list that last raised Enter; FindControl searches relative to
        /// its position.
        /// </summary>
        Control focusedControl;


        string name = "ControlSettingsComponent";
        bool useTabing = true;
        bool allowUseTabing = true;

        // PROPERTIES

        /// <summary>
        /// Gets or sets component name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
            set
            {
                // Null or empty values are ignored, so the previous name is kept.
                if (!string.IsNullOrEmpty(value))
                {
                    this.name = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets if form using '/' and '*' keys for tabing.
        /// </summary>
        [TzConfigItem]
        public bool UseTabing
        {
            // Carries the same config attribute as CfgItems; the dialog's Disposed handler updates
            // it when the user accepts.
            get { return this.useTabing; }
            set
            {
                this.useTabing = value;
            }
        }

        /// <summary>
        /// Gets or sets if form's user will be able to use '/' and '*' keys for tabing.
        /// </summary>
        public bool AllowUseTabing
        {
            // Not marked as a config item; ShowForm passes it to the dialog to enable or disable
            // the tabbing check box.
            get { return this.allowUseTabing; }
            set
            {
                this.allowUseTabing = value;
            }
        }


        /// <summary>
        /// Creates a new instance of TzControlSettingsComponent.
        /// </summary>
        /// <param name="parentForm"></param>
        public TzControlSettingsComponent(TzForm parentForm)
        {
            this.parentForm = parentForm;

            this.controls = new List<Control>();
            this.items = new List<TzControlSettingsItem>();
            this.cfgItems = new List<TzControlSettingsCfgItem>();
        }


        /// <summary>
        /// Clears all existing items from collection
        /// </summary>
        public void ClearItems()
        {
            // Only the item list is emptied; the focus list and the config entries keep their
            // contents until the next LoadConfig or SaveConfig.
            this.items.Clear();
        }

        /// <summary>
        /// Adds items to collection.
        /// </summary>
        public void AddItem(TzControlSettingsItem item)
        {
            // Numbers items in the order they are added, 1 for the first and 2 for the second,
            // replacing any tabOrder the item already had.
            item.tabOrder = this.items.Count + 1;
            this.items.Add(item);
        }

        /// <summary>
        /// Sorts items by tab order.
        /// </summary>
        public void Sort()
        {
            // List.Sort is not stable, so items with equal tabOrder may change their relative
            // order.
            this.items.Sort(new ItemComparer());
        }

        /// <summary>
        /// Loads config items from string.
        /// </summary>
        /// <param name="strValue">Config items as string.</param>
        public void LoadConfig(string strValue)
        {
            // cfgItems is seeded from the current items before the component is handed to the
            // config manager together with the string.
            this.cfgItems.Clear();

            TzControlSettingsCfgItem item;

            foreach (TzControlSettingsItem ctrlItem in this.items)
            {
                item = new TzControlSettingsCfgItem(ctrlItem.name, ctrlItem.tabOrder, ctrlItem.visible, ctrlItem.tabStop);
                this.cfgItems.Add(item);
            }

            // Deserializes config.
            TzConfigManager.Deserialize(this, strValue);


            // Values are copied by name onto the first matching item only; entries with no
            // matching item are ignored, and items with no entry keep their current values.
            foreach (TzControlSettingsCfgItem cfgItem in this.cfgItems)
            {
                foreach (TzControlSettingsItem ctrlItem in this.items)
                {
                    if (ctrlItem.name == cfgItem.Name)
                    {
                        ctrlItem.visible = cfgItem.visible;
                        ctrlItem.tabStop = cfgItem.tabStop;
                        ctrlItem.tabOrder = cfgItem.tabOrder;
                        break;
                    }
                }
            }

            Sort();

            int newTabOrder = 0;
            foreach (TzControlSettingsItem item1 in this.items)
            {
                // Renumbering from 1 closes gaps and breaks ties left by saved orders: saved
                // orders 5, 2 and 9 sort to 2, 5, 9 and become 1, 2, 3.
                item1.tabOrder = ++newTabOrder;

                // Creates defaults.
                item1.SetDefault();
                // SetDefault runs before Apply, so the loaded values become the baseline that a
                // later Cancel returns to; Apply then pushes them to the controls.
                item1.Apply();
            }

            // Rebuilds the focus list in the new tab order and starts tracking Enter events.
            SubscribeFocusEvents();

            // An open dialog is refilled so it shows the loaded values.
            if (this.form != null)
            {
                ShowForm();
            }
        }

        /// <summary>
        /// Saves config items to string.
        /// </summary>
        /// <returns>Config items as string.</returns>
        public string SaveConfig()
        {
            // Focus tracking stops here and is not restarted by this method; focusedControl keeps
            // its last value.
            UnsubscribeFocusEvents();

            // Sorting first makes the entries come out in tab order.
            Sort();

            this.cfgItems.Clear();

            TzControlSettingsCfgItem item;

            foreach (TzControlSettingsItem ctrlItem in this.items)
            {
                item = new TzControlSettingsCfgItem(ctrlItem.name, ctrlItem.tabOrder, ctrlItem.visible, ctrlItem.tabStop);
                this.cfgItems.Add(item);
            }

            return TzConfigManager.Serialize(this);
        }


        /// <summary>
        /// Shows control settings form.
        /// </summary>
        public void ShowForm()
        {
            // With no items, no dialog is shown.
            if (this.items.Count == 0)
            {
                return;
            }

            // The dialog is created once and reused while it stays open; later calls only refresh
            // its check box and rows.
            if (this.form == null)
            {
                this.form = new TzFormControlSettings();

                this.form.Name = "FormControlSettings";
                this.form.Owner = this.parentForm;
                // Must be set before UseTabing below, because this setter unchecks the box and
                // UseTabing is ignored while the box is disabled.
                this.form.AllowUseTabing = this.allowUseTabing;

                this.form.Disposed += delegate(object sender, System.EventArgs args)
                {
                    // Restoring or applying is skipped once the component's Dispose has set
                    // controls to null.
                    if (this.controls != null)
                    {
                        if (this.form.DialogResult == DialogResult.Cancel)
                        {
                            foreach (TzControlSettingsItem item in this.items)
                            {
                                // Reset restores visible, tabStop and tabOrder from the snapshot
                                // and re-applies them to the controls.
                                item.Reset();
                            }
                        }
                        else
                        {
                            this.useTabing = this.form.UseTabing;

                            foreach (TzControlSettingsItem item in this.items)
                            {
                                // SetDefault turns the accepted edits into the baseline for a
                                // future Cancel.
                                item.SetDefault();
                            }

                            // Unsubscribing first keeps each control to one Enter handler;
                            // resubscribing re-sorts the items by their edited tab orders and
                            // rebuilds the focus list.
                            UnsubscribeFocusEvents();
                            SubscribeFocusEvents();
                        }
                    }

                    this.form = null;
                };
            }

            // Refreshed on every call so the check box reflects the component's current value.
            this.form.UseTabing = this.useTabing;

            this.form.FillItems(this.items);

            // The dialog is modeless; Activate brings an already open dialog to the front.
            this.form.Show();
            this.form.Activate();
        }


        /// <summary>
        /// Finds next or previous control.
        /// </summary>
        /// <param name="forward">Forward oder backwatd search</param>
        /// <returns></returns>
        public Control FindControl(bool forward)
        {
            // Returns null when the focus list is empty; otherwise it searches relative to
            // focusedControl, whose index is -1 when nothing has been entered yet or the control
            // is not in the list.
            Control ctrl = null;

            int count = this.controls.Count;

            if (count > 0)
            {
                int index = this.controls.IndexOf(this.focusedControl);

                if (forward)
                {
                    ctrl = FindControl(true, index);
                }
                else
                {
                    ctrl = FindControl(false, index);
                }
            }
            return ctrl;
        }
        /// <summary>
        /// Scans from the neighbour of index toward one end, then wraps to the other end, skipping
        /// up-down controls, check boxes and read-only text boxes and taking the first control that
        /// is visible, enabled, a tab stop and selectable. With 5 controls and index 3, forward
        /// checks 4 and then 0 to 3, while backward checks 2, 1, 0 and then 4, 3, 2. With index -1,
        /// backward skips the first loop and the wrap covers the whole list from the end.
        /// </summary>
        private Control FindControl(bool forward, int index)
        {
            int count = this.controls.Count;
            int step = (forward == true) ? 1 : -1;

            int startIndex = forward == true ? index + 1 : index - 1;

            for (int i = startIndex; (forward == true) ? (i < count) : (i >= 0); i += step)
            {
                Control ctrl = this.controls[i];
                if ((ctrl is TzUpDownControl) || (ctrl is TzCheckBox))
                {
                    continue;
                }
                if ((ctrl is TzTextBox) && (ctrl as TzTextBox).ReadOnly)
                {
                    continue;
                }
                if (ctrl.Visible && ctrl.Enabled && ctrl.TabStop && ctrl.CanSelect)
                {
                    return ctrl;
                }
            }

            // The wrap pass also reaches the current index, so the current control is returned
            // when it is the only one that qualifies.
            int wrapIndex = forward ? 0 : count - 1;

            for (int i = wrapIndex; (forward == true) ? (i < startIndex) : ((i >= startIndex) && (i >= 0)); i += step)
            {
                Control ctrl = this.controls[i];
                if ((ctrl is TzUpDownControl) || (ctrl is TzCheckBox))
                {
                    continue;
                }
                if ((ctrl is TzTextBox) && (ctrl as TzTextBox).ReadOnly)
                {
                    continue;
                }
                if (ctrl.Visible && ctrl.Enabled && ctrl.TabStop && ctrl.CanSelect)
                {
                    return ctrl;
                }
            }
            // When nothing qualifies, the current control is returned even if it fails the checks,
            // or null when there is no current control.
            if ((index >= 0) && (index < count))
            {
                return this.controls[index];
            }
            return null;
        }

        /// <summary>
        /// Gets if specified controls is visible.
        /// </summary>
        public bool IsControlVisible(Control control)
        {
            // Only each item's main control is matched, so a sub-control or an unknown control
            // gives false.
            foreach (TzControlSettingsItem item in this.items)
            {
                if (control == item.control)
                {
                    return item.visible;
                }
            }
            return false;
        }
        /// <summary>
        /// Resets focus. Focus is set to first valid control.
        /// </summary>
        /// <returns></returns>
        public bool ResetFocus()
        {
            // Clearing focusedControl makes FindControl start from index -1, so the forward search
            // begins at the first control in tab order.
            this.focusedControl = null;

            this.focusedControl = FindControl(true);
            if (this.focusedControl != null)
            {
                // While focus events are subscribed, a successful Focus raises Enter and
                // ctrl_Enter records the control again.
                this.focusedControl.Focus();
                return true;
            }
            return false;
        }


        // FOCUS UTILS

        /// <summary>
        /// Subscribes controls to event.
        /// </summary>
        private void SubscribeFocusEvents()
        {
            // Items are sorted first so the flat list follows tab order, each main control
            // followed by its sub-controls: items A (sub-controls a1, a2) and B give A, a1, a2, B.
            Sort();

            this.controls.Clear();

            foreach (TzControlSettingsItem item in this.items)
            {
                this.controls.Add(item.control);

                foreach (Control subCtrl in item.subControls)
                {
                    this.controls.Add(subCtrl);
                }
            }

            foreach (Control tmpCtrl in this.controls)
            {
                // Handlers added here stay until UnsubscribeFocusEvents runs over the same list,
                // so callers unsubscribe before rebuilding it, as the dialog's Disposed handler
                // does.
                tmpCtrl.Enter += new System.EventHandler(ctrl_Enter);
            }
        }

        /// <summary>
        /// Unsubscribes controls from event.
        /// </summary>
        private void UnsubscribeFocusEvents()
        {
            foreach (Control ctrl in this.controls)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in SubscribeFocusEvents; the list itself is kept.
                ctrl.Enter -= new System.EventHandler(ctrl_Enter);
            }
        }

        /// <summary>
        /// Releases all resources used by this TzControlSettingsComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            // Closes any open dialog, then drops every reference; after this the lists are null
            // and the component's other methods cannot be used.
            if (this.form != null)
            {
                this.form.Close();
                this.form = null;
            }

            this.parentForm = null;

            if (this.controls != null)
            {
                this.controls.Clear();
                this.controls = null;
            }
            if (this.items != null)
            {
                this.items.Clear();
                this.items = null;
            }
            if (this.cfgItems != null)
            {
                this.cfgItems.Clear();
                this.cfgItems = null;
            }
        }

        /// <summary>
        /// Handle 'con.Enter' event.
        /// </summary>
        private void ctrl_Enter(object sender, System.EventArgs e)
        {
            // Records the last focused control so the next FindControl call searches from its
            // position.
            this.focusedControl = sender as Control;
        }



        internal class ItemComparer : IComparer<TzControlSettingsItem>
        {
            public int Compare(TzControlSettingsItem x, TzControlSettingsItem y)
            {
                // Orders items by ascending tabOrder; items never numbered keep -1 and sort first.
                return x.tabOrder.CompareTo(y.tabOrder);
            }
        }
    }





    /// <summary>
    /// Represents one configured TzControlSettingsComponent's item.
    /// </summary>
    public class TzControlSettingsItem
    {
        public readonly int textID;
        public readonly string text;
        public readonly string name;

        /// <summary>
        /// A mandatory item cannot be hidden: the grid locks its visible cell and ApplyVisible
        /// skips it, while its tab stop still applies.
        /// </summary>
        public readonly bool mandatory;
        public readonly Control control;
        public readonly List<Control> subControls;

        /// <summary>
        /// Live settings changed by the grid and by LoadConfig; tabOrder stays -1 until AddItem or
        /// LoadConfig numbers the item.
        /// </summary>
        public int tabOrder = -1;
        public bool tabStop = true;
        public bool visible = true;

        /// <summary>
        /// Snapshot taken by SetDefault and restored by Reset.
        /// </summary>
        int defTabOrder = -1;
        bool defTabStop = true;
        bool defVisible = true;


        /// <summary>
        /// Creates a new instance of TzControlSettingsItem.
        /// </summary>
        public TzControlSettingsItem(int textID, string name, Control control, bool visible, bool tabStop, bool mandatory, params Control[] subControls)
        {
            this.textID = textID;
            // Every '&' is removed so WinForms access-key markers do not appear in the grid's
            // control column.
            this.text = TzLocalization.CreateText(textID, name).Replace("&", "");
            this.name = name;
            this.control = control;

            this.visible = visible;
            this.tabStop = tabStop;
            this.mandatory = mandatory;

            // The params array is copied into a new list, which is empty when no sub-controls are
            // passed.
            this.subControls = new List<Control>(subControls);
        }


        /// <summary>
        /// Applys tabs stop setting.
        /// </summary>
        public void ApplyTabStop()
        {
            DoApplyTabStop(this.tabStop);
        }

        /// <summary>
        /// Applys visibility setting.
        /// </summary>
        public void ApplyVisible()
        {
            if (this.mandatory)
            {
                return;
            }
            DoApplyVisible(this.visible);
        }

        /// <summary>
        /// Applys tabs stop and visibility setting.
        /// </summary>
        public void Apply()
        {
            // Visibility is applied before tab stop, and each reaches the main control and every
            // sub-control.
            ApplyVisible();
            ApplyTabStop();
        }


        /// <summary>
        /// Sets default setting. If they are changed, it could be restored to this.
        /// </summary>
        public void SetDefault()
        {
            // Records the current values as the baseline that Reset returns to.
            this.defVisible = this.visible;
            this.defTabStop = this.tabStop;
            this.defTabOrder = this.tabOrder;
        }

        /// <summary>
        /// Resets setting to defauls.
        /// </summary>
        public void Reset()
        {
            this.visible = this.defVisible;
            this.tabStop = this.defTabStop;
            this.tabOrder = this.defTabOrder;

            // Re-applies the restored flags so the controls match them; the restored tabOrder
            // affects navigation only once the items are sorted again.
            Apply();
        }


        // UTILS
        void DoApplyTabStop(bool value)
        {
            // The main control and each sub-control receive the same value, so they are never
            // split.
            this.control.TabStop = value;

            foreach (Control ctrl in this.subControls)
            {
                ctrl.TabStop = value;
            }
        }
        void DoApplyVisible(bool value)
        {
            this.control.Visible = value;

            foreach (Control ctrl in this.subControls)
            {
                ctrl.Visible = value;
            }
        }
    }






    /// <summary>
    /// Config item of config settings component.
    /// </summary>
    [TzConfigClass]
    public class TzControlSettingsCfgItem
    {
        /// <summary>
        /// Name of item.
        /// </summary>
        public string Name;

        /// <summary>
        /// Value 'on' tab order.
        /// </summary>
        public int tabOrder = -1;

        /// <summary>
        /// Value 'on' visibility.
        /// </summary>
        public bool visible = true;

        /// <summary>
        /// Value 'on' tab stop.
        /// </summary>
        public bool tabStop = true;


        /// <summary>
        /// Creates a new instance of TzControlSettingsCfgItem.
        /// </summary>
        public TzControlSettingsCfgItem()
        {
        }

        /// <summary>
        /// Creates a new instance of TzControlSettingsCfgItem.
        /// </summary>
        public TzControlSettingsCfgItem(string Name, int tabOrder, bool visible, bool tabStop)
        {
            // Copies an item's current values; LoadConfig and SaveConfig build one entry per
            // TzControlSettingsItem this way, and LoadConfig matches entries back by Name.
            this.Name = Name;
            this.tabOrder = tabOrder;
            this.visible = visible;
            this.tabStop = tabStop;
        }
    }
}
