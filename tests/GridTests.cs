/*
 * Tests drive a TzGrid hosted in a shown Form through its public members and, via
 * EditorTests.Raise, its protected handlers, checking selection, sorting, filtering, editing,
 * config persistence, painting and Excel export. Each test builds a fresh grid with MakeGrid, so
 * the three seeded rows (beta 20, alpha 30, gamma 10) and their order are known. Names reads the
 * row collection in order, while Shown walks only the rows the grid shows by stepping SelectRow,
 * so sort order and filtering can be checked apart. Key feeds a key straight to ProcessKeys and
 * returns whether the grid handled it. The "WinForms" collection makes xUnit run these tests one
 * at a time.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelriDor;
using TzTableDescriptor;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Suite.Tests
{
    /// <summary>
    /// The grid (TzGrid with its columns, rows and editors) in a form shown non-modally under
    /// Xvfb, driven through the members its host forms call.
    /// </summary>
    [Collection("WinForms")]
    public class GridTests
    {
        /// <summary>
        /// Builds the two-column grid every test starts from. The GUID name keeps each grid
        /// distinct; the config test copies one grid's name onto a second grid before LoadConfig.
        /// </summary>
        private static TzGrid MakeGrid(Form form)
        {
            TzGrid grid = new TzGrid();
            grid.Name = "grid" + Guid.NewGuid().ToString("N");
            grid.Size = new Size(300, 200);
            grid.Columns.Add(new TzColumn("name", "Name"));
            grid.Columns.Add(new TzColumn("amount", "Amount"));
            form.Controls.Add(grid);
            form.Show();
            // The name order (alpha, beta, gamma) differs from the amount order (gamma 10, beta
            // 20, alpha 30), so each sort gives its own result.
            foreach (object[] values in new[] { new object[] { "beta", 20 }, new object[] { "alpha", 30 }, new object[] { "gamma", 10 } })
            {
                // NewRow gives a row with cells for the grid's columns, addressed here by column
                // name; Rows.Add appends it, so row 0 is beta.
                TzRow row = grid.NewRow();
                row["name"].Value = values[0];
                row["amount"].Value = values[1];
                grid.Rows.Add(row);
            }
            return grid;
        }

        /// <summary>
        /// Reads Rows in collection order and ignores filters, so it shows the effect of Sort and
        /// of row removals.
        /// </summary>
        private static string[] Names(TzGrid grid)
        {
            return Enumerable.Range(0, grid.Rows.Count).Select(i => (string)grid.Rows[i]["name"].Value).ToArray();
        }

        /// <summary>
        /// The rows the grid shows, walked through SelectRow.
        /// </summary>
        private static string[] Shown(TzGrid grid)
        {
            List<string> names = new List<string>();
            // Clearing the selection makes the next SelectRow(true) start from the first shown
            // row.
            grid.SelectedRow = null;
            grid.SelectRow(true);
            // The walk stops when there is no selection or a name comes round again, whether
            // SelectRow wraps or stays on the last row. This relies on the names being unique.
            // Example: with only gamma shown, the first step selects gamma and the next step
            // yields gamma again, so the result is { "gamma" }.
            while (grid.SelectedRow != null && !names.Contains((string)grid.SelectedRow["name"].Value))
            {
                names.Add((string)grid.SelectedRow["name"].Value);
                grid.SelectRow(true);
            }
            return names.ToArray();
        }

        private static bool Key(TzGrid grid, Keys keys)
        {
            // An empty Message is enough because the key itself is passed to ProcessKeys; the
            // return value tells whether the grid handled the key.
            Message msg = new Message();
            return grid.ProcessKeys(ref msg, keys);
        }

        /// <summary>
        /// From no selection, two SelectRow(true) calls select row 0 and then row 1, raising
        /// SelectedIndexChanged once for each with the new row.
        /// </summary>
        [Fact]
        public void SelectingRowsRaisesSelectedIndexChanged()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                List<TzRow> raised = new List<TzRow>();
                grid.SelectedIndexChanged += row => raised.Add(row);

                grid.SelectRow(true);
                grid.SelectRow(true);

                Assert.Equal(new[] { grid.Rows[0], grid.Rows[1] }, raised);
                Assert.Same(grid.Rows[1], grid.SelectedRow);
            }
        }

        /// <summary>
        /// Ascending by amount gives 10, 20, 30, which is gamma, beta, alpha. Sorting by name
        /// afterwards resets the amount column's SortType to None, so only one column holds a sort.
        /// </summary>
        [Fact]
        public void SortingByAColumnOrdersTheRows()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                grid.Sort("amount", SortOrder.Ascending);
                Assert.Equal(new[] { "gamma", "beta", "alpha" }, Names(grid));

                grid.Sort("name", SortOrder.Ascending);
                Assert.Equal(new[] { "alpha", "beta", "gamma" }, Names(grid));
                Assert.Equal(SortOrder.None, grid.Columns["amount"].SortType);
            }
        }

        /// <summary>
        /// "A" matches all three lowercase names, and "MM" matches only gamma, so the text filter
        /// matches substrings without regard to case. Shown rows keep collection order, and
        /// FilterDisable brings back every row.
        /// </summary>
        [Fact]
        public void ColumnFilterKeepsMatchingRows()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                grid.Filter(grid.Columns["name"], "A", true, false);
                Assert.Equal(new[] { "beta", "alpha", "gamma" }, Shown(grid));

                grid.Filter(grid.Columns["name"], "MM", true, false);
                Assert.Equal(new[] { "gamma" }, Shown(grid));

                grid.FilterDisable(grid.Columns["name"]);
                Assert.Equal(new[] { "beta", "alpha", "gamma" }, Shown(grid));
            }
        }

        /// <summary>
        /// With CanSearch on, the grid holds one TzSearchControl per column, tagged with its
        /// column. The filter takes effect once focus leaves the search box, which is why focus
        /// moves to the other TextBox after each edit. Empty text lifts the filter.
        /// </summary>
        [Fact]
        public void SearchCellFiltersItsColumn()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TextBox other = new TextBox();
                form.Controls.Add(other);
                grid.CanSearch = true;
                TzSearchControl search = grid.Controls.OfType<TzSearchControl>().Single(s => s.Tag == grid.Columns["name"]);
                TextBox text = search.Controls.OfType<TextBox>().Single();

                text.Focus();
                text.Text = "MM";
                other.Focus();
                Assert.Equal(new[] { "gamma" }, Shown(grid));

                text.Focus();
                text.Text = "";
                other.Focus();
                Assert.Equal(new[] { "beta", "alpha", "gamma" }, Shown(grid));
            }
        }

        /// <summary>
        /// The column's FilterControl is hosted in a TzFormFilter. Its tb_From text is applied to
        /// the grid when the dialog's accept button is clicked, and the filter stays in place after
        /// the dialog is disposed.
        /// </summary>
        [Fact]
        public void FilterDialogFiltersTheColumn()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TzColumn name = grid.Columns["name"];
                TzFilterControl control = name.IEditInfo.FilterControl;
                using (TzFormFilter dialog = new TzFormFilter(grid, name, control))
                {
                    dialog.Show();
                    control.Controls["tb_From"].Text = "MM";
                    ((Button)dialog.AcceptButton).PerformClick();
                }
                Assert.Equal(new[] { "gamma" }, Shown(grid));
            }
        }

        [Fact]
        public void RightClickMenuHidesTheColumnUnderTheMouse()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                // x is the name column's width plus 5, which lands in the second column (amount),
                // near the top of the grid.
                MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, grid.Columns["name"].Width + 5, 5, 0);
                EditorTests.Raise(grid, "OnMouseDown", right);
                EditorTests.Raise(grid, "OnMouseUp", right);
                Assert.True(grid.ContextMenu.Visible);

                // The second menu item hides the column under the mouse, so amount is hidden and
                // name stays visible.
                grid.ContextMenu.Items[1].PerformClick();
                Assert.False(grid.Columns["amount"].Visible);
                Assert.True(grid.Columns["name"].Visible);
            }
        }

        /// <summary>
        /// Simulates a header drag of amount dropped onto the name column, which moves amount to
        /// index 0.
        /// </summary>
        [Fact]
        public void HeaderDroppedOnAnotherColumnMovesIt()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                Assert.True(grid.AllowDrop);
                // TzFieldInfo is looked up by name in the grid's assembly and built from the
                // dragged column's name, caption, a width and the grid, then wrapped in a
                // DataObject as the drag payload.
                object info = Activator.CreateInstance(typeof(TzGrid).Assembly.GetType("PelriDor.TzFieldInfo"), "amount", "Amount", 100, grid);
                DataObject data = new DataObject(info);
                // DragEventArgs take screen coordinates, so the client point (5, 5) over the first
                // column is converted.
                Point drop = grid.PointToScreen(new Point(5, 5));
                DragEventArgs over = new DragEventArgs(data, 0, drop.X, drop.Y, DragDropEffects.Move, DragDropEffects.None);
                EditorTests.Raise(grid, "OnDragOver", over);
                Assert.Equal(DragDropEffects.Move, over.Effect);

                EditorTests.Raise(grid, "OnDragDrop", over);
                Assert.Equal("amount", grid.Columns[0].Name);
            }
        }

        /// <summary>
        /// The handler is attached after the first selection, so only ClearRows' notification is
        /// recorded: a single null row.
        /// </summary>
        [Fact]
        public void ClearingRowsClearsTheSelection()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                grid.SelectRow(true);
                List<TzRow> raised = new List<TzRow>();
                grid.SelectedIndexChanged += row => raised.Add(row);

                grid.ClearRows();

                Assert.Null(grid.SelectedRow);
                Assert.Equal(new TzRow[] { null }, raised);
            }
        }

        /// <summary>
        /// Bounds are decimals while the cells hold ints. From 10 to 20 with equality allowed keeps
        /// gamma (10) and beta (20), shown in collection order as beta, gamma. From 10 to 30
        /// without equality keeps only beta (20). Inverting that range keeps alpha (30) and gamma
        /// (10).
        /// </summary>
        [Fact]
        public void RangeFilterHonoursEqualAndInvert()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TzColumn amount = grid.Columns["amount"];
                grid.Filter(amount, 10m, 20m, true, false);
                Assert.Equal(new[] { "beta", "gamma" }, Shown(grid));

                grid.Filter(amount, 10m, 30m, false, false);
                Assert.Equal(new[] { "beta" }, Shown(grid));

                grid.Filter(amount, 10m, 30m, false, true);
                Assert.Equal(new[] { "alpha", "gamma" }, Shown(grid));
            }
        }

        /// <summary>
        /// Enter opens the editor on the first editable column that is visible. With name hidden it
        /// opens amount's; once name is visible again it opens name's and leaves amount's hidden.
        /// </summary>
        [Fact]
        public void HiddenColumnIsSkippedWhenEditing()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                grid.SelectRow(true);
                grid.Columns["name"].Visible = false;

                Assert.True(Key(grid, Keys.Enter));
                Assert.True(grid.Columns["amount"].EditControl.Visible);
                Key(grid, Keys.Escape);

                grid.Columns["name"].Visible = true;
                Key(grid, Keys.Enter);
                Assert.True(grid.Columns["name"].EditControl.Visible);
                Assert.False(grid.Columns["amount"].EditControl.Visible);
            }
        }

        /// <summary>
        /// Insert and Delete return false (not handled) until CanAddNewRow and AllowDelete allow
        /// them.
        /// </summary>
        [Fact]
        public void RowsAreAddedAndDeletedAsTheSettingsAllow()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TzColumn date = new TzColumn("date", "Date");
                date.EditControl = new TzGridDatePicker { DefaultValue = new DateTime(2024, 1, 31) };
                grid.Columns.Add(date);
                grid.SelectRow(true);
                Assert.False(Key(grid, Keys.Insert));
                Assert.False(Key(grid, Keys.Delete));
                Assert.Equal(3, grid.Rows.Count);

                grid.CanAddNewRow = true;
                // The inserted row is appended and selected. Its text cell starts as an empty
                // string and its date cell takes the date picker's DefaultValue.
                Assert.True(Key(grid, Keys.Insert));
                Assert.Equal(4, grid.Rows.Count);
                Assert.Same(grid.Rows[3], grid.SelectedRow);
                Assert.Equal(string.Empty, grid.SelectedRow["name"].Value);
                Assert.Equal(new DateTime(2024, 1, 31), grid.SelectedRow["date"].Value);

                grid.AllowDelete = true;
                grid.AllowMultiSelect = true;
                // Shift+Down extends the selection from alpha (row 1) to gamma (row 2). Delete
                // removes both, leaving beta and the inserted empty row.
                grid.SelectedRow = grid.Rows[1];
                Key(grid, Keys.Down | Keys.Shift);
                Assert.True(Key(grid, Keys.Delete));
                Assert.Equal(new[] { "beta", "" }, Names(grid));
            }
        }

        /// <summary>
        /// Width, visibility, column order and sort, saved by one grid, are restored by a second
        /// grid that carries the same name with ConfigActive set.
        /// </summary>
        [Fact]
        public void LayoutSurvivesSaveAndLoadConfig()
        {
            string name;
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                name = grid.Name;
                grid.ConfigActive = true;
                grid.Columns["name"].Width = 123;
                grid.Columns["amount"].Visible = false;
                grid.Columns.ChangePlace(1, 0);
                // Descending by amount is 30, 20, 10, which is alpha, beta, gamma; after
                // LoadConfig the rows are expected in that order.
                grid.Sort("amount", SortOrder.Descending);
                grid.SaveConfig();
            }
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                grid.Name = name;
                grid.ConfigActive = true;
                grid.LoadConfig();

                Assert.Equal("amount", grid.Columns[0].Name);
                Assert.Equal(123, grid.Columns["name"].Width);
                Assert.False(grid.Columns["amount"].Visible);
                Assert.Equal(new[] { "alpha", "beta", "gamma" }, Names(grid));
            }
        }

        /// <summary>
        /// Enter opens the name editor loaded with the cell text. Escape throws the edit away
        /// without raising AfterRowEdited. A second Enter commits the text, raises the event once
        /// with the row and column, and hides the editor.
        /// </summary>
        [Fact]
        public void EditingACellRaisesAfterRowEdited()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                List<string> edited = new List<string>();
                grid.AfterRowEdited += (row, column) => edited.Add(row["name"].Value + "/" + column);
                grid.SelectRow(true);

                Key(grid, Keys.Enter);
                TextBox editor = (TextBox)grid.Columns["name"].EditControl;
                Assert.Equal("beta", editor.Text);
                editor.Text = "delta";
                Key(grid, Keys.Escape);
                Assert.Empty(edited);

                Key(grid, Keys.Enter);
                editor.Text = "delta";
                Key(grid, Keys.Enter);
                Assert.Equal(new[] { "delta/name" }, edited);
                Assert.False(editor.Visible);
            }
        }

        /// <summary>
        /// With the other columns read-only, Enter opens the check box column. Setting Checked
        /// commits at once, with no further key, and raises AfterRowEdited with True.
        /// </summary>
        [Fact]
        public void CheckBoxEditorCommitsOnEachChange()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TzColumn process = new TzColumn("process", "Process");
                process.EditControl = new TzGridCheckBox();
                grid.Columns.Add(process);
                grid.Columns["name"].AllowEdit = false;
                grid.Columns["amount"].AllowEdit = false;
                List<string> edited = new List<string>();
                grid.AfterRowEdited += (row, column) => edited.Add(column + "=" + row[column].Value);
                grid.SelectRow(true);
                // A new check box cell reads false before any edit.
                Assert.Equal(false, grid.SelectedRow["process"].Value);

                Key(grid, Keys.Enter);
                ((TzGridCheckBox)process.EditControl).Checked = true;
                Assert.Equal(new[] { "process=True" }, edited);
            }
        }

        [Fact]
        public void SelectedRowIsPaintedInTheSelectionColour()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TzColumn process = new TzColumn("process", "Process");
                process.EditControl = new TzGridCheckBox();
                grid.Columns.Add(process);
                grid.UnFocusedSelectedColor = Color.FromArgb(255, 0, 128, 0);
                // Two SelectRow calls select row 1, so the second data row is painted as selected
                // and the first is not.
                grid.SelectRow(true);
                grid.SelectRow(true);

                using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
                {
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                    // The sampling assumes a header of font height + 6 and rows of font height +
                    // 4. Pixel x = 45 falls inside the name column, and each sample is taken
                    // halfway down its row.
                    int rowHeight = grid.Font.Height + 4, top = grid.Font.Height + 6;
                    // The expected colour depends on focus: Highlight while the grid holds focus,
                    // otherwise UnFocusedSelectedColor.
                    Color selection = grid.ContainsFocus ? SystemColors.Highlight : grid.UnFocusedSelectedColor;
                    Assert.Equal(selection.ToArgb(), bitmap.GetPixel(45, top + rowHeight + rowHeight / 2).ToArgb());
                    Assert.Equal(grid.BackColor.ToArgb(), bitmap.GetPixel(45, top + rowHeight / 2).ToArgb());
                }
            }
        }

        /// <summary>
        /// Export puts captions in bold in row 1 and leaves out the hidden note column, so cell (1,
        /// 3) is empty. Data rows follow in grid order from row 2 (beta, then alpha in row 3, then
        /// gamma in row 4). Gamma's amount arrives as the text "10", aligned right because of the
        /// column's TextAlign.
        /// </summary>
        [Fact]
        public void ExportGridWritesIntoExcel()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                grid.Columns["amount"].TextAlign = HorizontalAlignment.Right;
                TzColumn hidden = new TzColumn("note", "Note");
                hidden.Visible = false;
                grid.Columns.Add(hidden);

                TzExcelManager.ExportGrid(grid, "export.xls");

                // Reads the Excel application the export opened last, which should be visible.
                Excel.ApplicationClass app = Excel.ApplicationClass.Instances.Last();
                Assert.True(app.Visible);
                Excel.Worksheet sheet = app.Workbooks[1].Sheets[1] as Excel.Worksheet;
                Func<int, int, Excel.Range> cell = (r, c) => (Excel.Range)sheet.Cells[r, c];
                Assert.Equal("Name", cell(1, 1).Value2);
                Assert.Equal(true, cell(1, 2).Font.Bold);
                Assert.Null(cell(1, 3).Value2);
                Assert.Equal("alpha", cell(3, 1).Value2);
                Assert.Equal("10", cell(4, 2).Value2);
                Assert.Equal(Excel.XlHAlign.xlHAlignRight, cell(4, 2).HorizontalAlignment);
            }
        }

        [Fact]
        public void RemovingAListOfRowsSelectsTheNextRow()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                // Beta (row 0) is selected, so removing it should move the selection to the next
                // row.
                grid.SelectedRow = grid.Rows[0];

                // the last listed row is none of the grid's
                grid.Rows.Remove(new List<TzRow> { grid.Rows[0], grid.NewRow() });
                // The foreign row in the list is passed over; only beta is removed, and alpha, now
                // row 0, becomes selected.
                Assert.Equal(new[] { "alpha", "gamma" }, Names(grid));
                Assert.Same(grid.Rows[0], grid.SelectedRow);

                // empty batches leave later removals notifying
                grid.Rows.Remove(new List<TzRow>());
                grid.Rows.AddRange(new TzRow[0]);
                // Removing alpha after the empty batches still moves the selection on, to gamma.
                grid.Rows.Remove(grid.Rows[0]);
                Assert.Same(grid.Rows[0], grid.SelectedRow);
            }
        }

        [Fact]
        public void NumberEditorRightClickAddsItsItemsToTheGridMenu()
        {
            using (Form form = new Form())
            {
                // With name read-only, Enter opens the number editor on the amount column.
                TzGrid grid = MakeGrid(form);
                TzGridNumberEdit number = new TzGridNumberEdit();
                grid.Columns["amount"].EditControl = number;
                grid.Columns["name"].AllowEdit = false;
                grid.SelectRow(true);
                Assert.True(Key(grid, Keys.Enter));
                int items = grid.ContextMenu.Items.Count;

                // A right-click on the number editor adds nine items to the grid's context menu;
                // closing the menu and pumping messages takes them off again.
                EditorTests.Raise(number, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 2, 2, 0));
                Assert.Equal(items + 9, grid.ContextMenu.Items.Count);

                grid.ContextMenu.Close();
                Application.DoEvents();
                Assert.Equal(items, grid.ContextMenu.Items.Count);
            }
        }

        [Fact]
        public void DateJokerEditorTakesTheCellDate()
        {
            using (Form form = new Form())
            {
                TzGrid grid = MakeGrid(form);
                TzColumn date = new TzColumn("date", "Date");
                TzGridDateJokerPicker picker = new TzGridDateJokerPicker();
                date.EditControl = picker;
                grid.Columns.Add(date);
                grid.Columns["name"].AllowEdit = false;
                grid.Columns["amount"].AllowEdit = false;
                // The date is stored as day.month.year text, so the picker's TempDate is expected
                // to be 15 June 2024.
                grid.Rows[0]["date"].Value = "15.6.2024";
                grid.SelectedRow = grid.Rows[0];

                Assert.True(Key(grid, Keys.Enter));
                Assert.Equal(new DateTime(2024, 6, 15), picker.TempDate);
                // Committing and then painting the grid leaves the cell holding the same text it
                // started with.
                Key(grid, Keys.Enter);
                using (Bitmap bitmap = new Bitmap(grid.Width, grid.Height))
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                Assert.Equal("15.6.2024", grid.Rows[0]["date"].Value);
            }
        }
    }
}
