/*
 * Shows, inside a localized group box, a list of grid columns with the sum of each column over the
 * grid's rows. hash maps each column name to its item's index in the list. AddColumn,
 * RemoveColumn, Delete-key removal and ClearColumns keep the map and the list in step, and ReHash
 * renumbers after removals. Columns can be dropped in from the same grid when Editable is set, and
 * the list color follows the current UI schema. Grid must be set before columns are added or
 * recalculated.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using IxtaVik;

namespace PelriDor
{
    public class TzGridSummaryBox : TzGroupBox
    {
        TzGrid grid;
        ListView listView;
        ColumnHeader columnName;
        ColumnHeader columnTotal;
        bool editable;

        /// <summary>
        /// Column name to index in listView.Items; indices hold only until an item is removed,
        /// which is why removals call ReHash.
        /// </summary>
        Hashtable hash = new Hashtable();

        public TzGridSummaryBox()
        {
            Init();
        }

        public TzGrid Grid
        {
            get { return grid; }
            set { grid = value; }
        }

        public bool Editable
        {
            get { return editable; }
            set { editable = value; }
        }

        public Color ItemColor
        {
            get { return listView.BackColor; }
            set { listView.BackColor = value; }
        }

        public System.Collections.ICollection Columns
        {
            get { return hash.Keys; }
        }

        void Init()
        {
            InitializeComponent();
            TextID = 520038;
            UISchema_SchemaChanged();
            UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
        }

        void Done()
        {
            UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(UISchema_SchemaChanged);
        }

        void UISchema_SchemaChanged()
        {
            BackColor = ItemColor = (Color)UISchema.Current.NavigationPaneItemBackColor;
        }

        /// <summary>
        /// Rebuilds the map from list order after a removal shifts later items down; item names are
        /// the column names set by AddColumn.
        /// </summary>
        void ReHash()
        {
            hash.Clear();

            int i = 0;
            foreach (ListViewItem item in listView.Items)
            {
                hash.Add(item.SubItems[0].Name, i);
                i++;
            }
        }

        public void Recalculate()
        {
            foreach (string key in hash.Keys)
            {
                Recalculate(key);
            }
        }

        public void Recalculate(string name)
        {
            if (hash.ContainsKey(name))
            {
                // calculable turns false at the first null or non-numeric cell, and the total is
                // then shown blank.
                bool calculable = true;
                int index = (int)hash[name];
                ListViewItem item = listView.Items[index];

                decimal total = new decimal();
                bool isCurr = false;
                // Non-integer number columns count as money and are formatted as currency; the
                // type check is exact, so a subclass of TzGridNumberEdit is treated as plain.
                if (grid.Columns[name].EditControl.GetType() == typeof(TzGridNumberEdit) &&
                    ((TzGridNumberEdit)grid.Columns[name].EditControl).InputType != TzInputType.Integer)
                {
                    isCurr = true;
                }

                foreach (TzRow row in grid.Rows)
                {

                    Object objValue = row[name].Value;
                    if (objValue == null)
                    {
                        calculable = false;
                        break;
                    }

                    string value = objValue.ToString();
                    decimal inValue = new decimal(0);
                    if (decimal.TryParse(value, out inValue))//System.Convert.ToInt32 throws an exception i.e. 16+ is not digit
                    {
                        // Cells of 1.5 and 2, for example, sum to 3.5.
                        total += inValue;
                    }
                    else
                    {
                        calculable = false;
                        break;
                    }
                }
                if (!calculable)
                {
                    item.SubItems[1].Text = "";
                    return;
                }

                String TTTotal = String.Empty;
                if (isCurr)
                {
                    TTTotal = TzFormat.ConvertCurrencyToString(total);
                }
                else
                {
                    // Other columns show the total cast to int, which drops the fraction, so 3.5
                    // shows as 3.
                    TTTotal = ((int)total).ToString();
                }
                item.SubItems[1].Text = TTTotal;
            }
        }

        public void AddColumn(string name)
        {
            if (!hash.ContainsKey(name) && grid.Columns.Contains(name))
            {
                // The item starts with total 0 and is recalculated at once; its Name carries the
                // column name for ReHash and removal.
                ListViewItem item = new ListViewItem(new string[] { grid.Columns[name].Caption, "0" });
                item.Name = name;
                listView.Items.Add(item);

                hash.Add(name, listView.Items.IndexOf(item));
                Recalculate(name);
            }
        }

        public void RemoveColumn(string name)
        {
            if (hash.ContainsKey(name))
            {
                int index = (int)hash[name];
                listView.Items.RemoveAt(index);
                hash.Remove(name);

                ReHash();
            }
        }

        public void ClearColumns()
        {
            hash.Clear();
            listView.Items.Clear();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                UISchema_SchemaChanged();
            }
            base.OnVisibleChanged(e);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            int width = listView.Width;
            listView.SuspendLayout();

            // Each column gets 48 percent of the list width, so 312 pixels gives 149 each.
            columnName.Width = width * 48 / 100;
            columnTotal.Width = width * 48 / 100;

            listView.ResumeLayout();
        }

        #region Event handlers

        private void listView_DragDrop(object sender, DragEventArgs e)
        {
            if (!Editable) return;

            if (e.Data.GetDataPresent(typeof(TzFieldInfo)))
            {
                TzFieldInfo columnInfo = e.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo;
                if (columnInfo != null)
                {
                    AddColumn(columnInfo.Name);
                }
            }
        }

        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            if (!Editable) return;

            // Only field infos from this box's own grid are accepted, as a move.
            if (e.Data.GetDataPresent(typeof(TzFieldInfo)) &&
                ((e.Data.GetData(typeof(TzFieldInfo)) as TzFieldInfo).Grid == grid))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void listView_KeyDown(object sender, KeyEventArgs e)
        {
            if (!Editable) return;

            if (e.KeyCode == Keys.Delete)
            {
                RemoveItemClicked(sender, EventArgs.Empty);
            }
        }

        private void RemoveItemClicked(object sender, EventArgs e)
        {
            if (!Editable) return;

            if (listView.SelectedIndices.Count > 0)
            {
                // Each selected item leaves both the list and the map, then indices are rebuilt
                // once.
                foreach (ListViewItem item in listView.SelectedItems)
                {
                    listView.Items.Remove(item);
                    hash.Remove(item.Name);
                }

                ReHash();
            }
        }

        #endregion

        #region Load from VS code


        private void InitializeComponent()
        {
            this.listView = new System.Windows.Forms.ListView();
            this.columnName = new System.Windows.Forms.ColumnHeader();
            this.columnTotal = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnName,
            this.columnTotal});
            this.listView.FullRowSelect = true;
            this.listView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView.Location = new System.Drawing.Point(4, 15);
            this.listView.Margin = new System.Windows.Forms.Padding(0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(312, 95);
            this.listView.TabIndex = 0;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.View = System.Windows.Forms.View.Details;
            this.listView.DragEnter += new System.Windows.Forms.DragEventHandler(this.listView_DragEnter);
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_KeyDown);
            // 
            // columnName
            // 
            this.columnName.Text = "Name";
            this.columnName.Width = 80;
            // 
            // columnTotal
            // 
            this.columnTotal.Text = "Total";
            this.columnTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnTotal.Width = 100;
            // 
            // TzGridSummaryBox
            // 
            this.Controls.Add(this.listView);
            this.Size = new System.Drawing.Size(320, 114);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
