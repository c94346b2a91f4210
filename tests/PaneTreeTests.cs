using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using TzTableDescriptor;
using Xunit;

namespace Suite.Tests
{
    /// <summary>
    /// The reading pane, the trees (TzTreeView, the COA assignment panel, TzDBTree, the saved tree
    /// settings), the table descriptor and the basic controls with behaviour of their own, hosted
    /// on forms shown non-modally under Xvfb.
    /// </summary>
    [Collection("WinForms")]
    public class PaneTreeTests
    {
        /// <summary>
        /// Runs the message loop for a fixed time so timers and deferred work get to run. The short
        /// sleep keeps the loop from spinning.
        /// </summary>
        private static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Mouse input reaches the reading only through the protected Control handlers.
        /// </summary>
        private static void Mouse(Control control, string handler, int x, MouseButtons button)
        {
            // Only x and the button vary; y is always 10.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(control, new object[] { new MouseEventArgs(button, 1, x, 10, 0) });
        }

        #region reading pane

        // A reading pane without its configuration menu, shown in form.
        private static TzReadingPane ShowPane(Form form)
        {
            TzReadingPane pane = new TzReadingPane();
            pane.ConfigActive = false;
            form.Controls.Add(pane);
            form.Show();
            return pane;
        }

        private static ReadingItem Item(string name, params ReadingSubItem[] subItems)
        {
            ReadingItem item = new ReadingItem();
            item.Name = name;
            item.Caption = name;
            foreach (ReadingSubItem sub in subItems)
                item.SubItems.Add(sub);
            return item;
        }

        [Fact]
        public void ReadingPaneLaysOutColumnsAndDragResizesThem()
        {
            using (Form form = new Form())
            {
                form.Size = new Size(800, 600);
                TzReadingPane pane = ShowPane(form);
                pane.Caption = "Account";
                pane.Items.Add(Item("general", new ReadingSubItem("no", "Number"), new ReadingSubItem("name", "Name")));
                pane.Items.Add(Item("flags", new ReadingSubItem("locked", 0)));
                pane.Items["flags"].SubItems["locked"].Value = true;
                Pump(100);

                TzReading reading = pane.ReadingContainer.Reading;
                // Each column takes its 200-pixel width plus 20 of spacing after a 6-pixel margin.
                // Two columns give 6 + 220 + 220 = 446, and the second starts at x 226. The height
                // is an 8-pixel top offset plus the item's height.
                Assert.Equal(6 + 220 + 220, reading.Width);
                Assert.Equal(8 + pane.Items["general"].Height, reading.Height);
                Assert.Equal(new Point(226, 8), pane.Items[1].Location);

                int changed = 0;
                pane.SettingsChanged += delegate { changed++; };
                // The divider of the first column lies at 6 + 200 + 10.
                Mouse(reading, "OnMouseDown", 216, MouseButtons.Left);
                // Dragging the divider 30 pixels right widens the first column to 230. That moves
                // the second column to 256 and the reading width to 6 + 250 + 220 = 476.
                Mouse(reading, "OnMouseMove", 246, MouseButtons.Left);
                Mouse(reading, "OnMouseUp", 246, MouseButtons.Left);
                Assert.Equal(230, pane.Items[0].Width);
                Assert.Equal(new Point(256, 8), pane.Items[1].Location);
                Assert.Equal(6 + 250 + 220, reading.Width);
                // Resizing raises SettingsChanged at least once.
                Assert.True(changed > 0);

                // A column never shrinks below 100 pixels.
                Mouse(reading, "OnMouseDown", 246, MouseButtons.Left);
                // The drag to x 50 would leave a width below 100, so it is clamped to 100.
                Mouse(reading, "OnMouseMove", 50, MouseButtons.Left);
                Mouse(reading, "OnMouseUp", 50, MouseButtons.Left);
                Assert.Equal(100, pane.Items[0].Width);

                // A press away from any divider starts no drag.
                Mouse(reading, "OnMouseDown", 60, MouseButtons.Left);
                Mouse(reading, "OnMouseMove", 90, MouseButtons.Left);
                Mouse(reading, "OnMouseUp", 90, MouseButtons.Left);
                Assert.Equal(100, pane.Items[0].Width);
                form.Close();
            }
        }

        [Fact]
        public void ReadingPaneDrawsTextAndCheckBoxValues()
        {
            using (Form form = new Form())
            {
                TzReadingPane pane = ShowPane(form);
                ReadingSubItem flag = new ReadingSubItem("paid", "Paid");
                flag.Value = false;
                ReadingSubItem hidden = new ReadingSubItem("note", 0, false);
                pane.Items.Add(Item("state", new ReadingSubItem("amount", "Amount"), flag, hidden));
                pane.Items["state"].SubItems["amount"].Value = 12.5m;

                // A check box value asks for 12 × 12 whatever width is offered.
                Assert.Equal(new Size(12, 12), flag.SizeValueRequire(90));
                TzReading reading = pane.ReadingContainer.Reading;
                using (Bitmap bitmap = new Bitmap(reading.Width, reading.Height))
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    // Painting into a private bitmap only has to get through text, check box and
                    // the third sub-item without throwing. Nothing in the image is asserted.
                    typeof(Control).GetMethod("OnPaintBackground", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(reading, new object[] { new PaintEventArgs(g, new Rectangle(Point.Empty, reading.Size)) });
                }

                // While the pane is locked nothing is laid out into a bitmap.
                pane.BeginUpdate();
                Assert.False(pane.AllowUpdate);
                pane.EndUpdate();
                Assert.True(pane.AllowUpdate);
                form.Close();
            }
        }

        [Fact]
        public void ReadingPaneOpenButtonShowsOnlyOnWidePanes()
        {
            using (Form form = new Form())
            {
                form.Size = new Size(600, 400);
                TzReadingPane pane = ShowPane(form);
                int clicks = 0;
                pane.OpenButtonClicked += delegate { clicks++; };
                pane.IsButtonVisible = true;
                // Undocked so the set widths take effect. The button shows at 500 pixels and hides
                // at 250.
                pane.Dock = DockStyle.None;
                pane.Width = 500;
                TzButton button = (TzButton)pane.Controls["ReadingButton"];
                Assert.True(button.Visible);
                button.PerformClick();
                Assert.Equal(1, clicks);

                pane.Width = 250;
                Assert.False(button.Visible);
                form.Close();
            }
        }

        [Fact]
        public void ReadingPaneKeepsColumnWidthsThroughItsSettings()
        {
            using (Form form = new Form())
            {
                // ConfigActive stays at its default here, unlike ShowPane, because the test
                // depends on settings saved and loaded under the shared Name.
                TzReadingPane pane = new TzReadingPane();
                pane.Name = "ReadingPaneKeep";
                pane.Items.Add(Item("keepA"));
                pane.Items.Add(Item("keepB"));
                form.Controls.Add(pane);
                form.Show();
                pane.Items[1].Width = 321;
                // Detaching saves the settings.
                form.Controls.Remove(pane);

                TzReadingPane again = new TzReadingPane();
                again.Name = "ReadingPaneKeep";
                again.Items.Add(Item("keepA"));
                again.Items.Add(Item("keepB"));
                // Attaching a pane with the same name restores the stored widths. The untouched
                // first item keeps the default 200.
                form.Controls.Add(again);
                Assert.Equal(321, again.Items[1].Width);
                Assert.Equal(200, again.Items[0].Width);
                form.Close();
                // The removed pane no longer belongs to the form, so the form's disposal would not
                // reach it.
                pane.Dispose();
            }
        }

        [Fact]
        public void ReadingItemsAreFoundByNameAfterARemoval()
        {
            using (Form form = new Form())
            {
                TzReadingPane pane = ShowPane(form);
                pane.Items.Add(Item("first", new ReadingSubItem("x", "X"), new ReadingSubItem("y", "Y")));
                pane.Items.Add(Item("second"));
                // Lookup by name still finds the remaining entries after a removal has shifted
                // their positions.
                pane.Items[0].SubItems.RemoveAt(0);
                Assert.Equal("Y", pane.Items["first"].SubItems["y"].Caption);
                pane.Items.RemoveAt(0);
                Assert.Equal("second", pane.Items["second"].Name);
                // One column is left: 6 + 220.
                Assert.Equal(6 + 220, pane.ReadingContainer.Reading.Width);
                form.Close();
            }
        }

        #endregion

        #region trees

        [Fact]
        public void TreeViewReportsTheSelectionOnTheTimerTick()
        {
            using (Form form = new Form())
            {
                TzTreeView tree = new TzTreeView();
                TzTreeNode root = new TzTreeNode("Accounts");
                TzTreeNode child = new TzTreeNode("Cash", 1, 2);
                root.Nodes.Add(child);
                tree.Nodes.Add(root);
                form.Controls.Add(tree);
                form.Show();

                List<TreeNode> reported = new List<TreeNode>();
                tree.NodeSelected += delegate(object sender, TreeViewEventArgs e) { reported.Add(e.Node); };
                // Two selections in quick succession are reported once, for the last node, and
                // only after the timer has ticked.
                tree.SelectedNode = root;
                tree.SelectedNode = child;
                Assert.Empty(reported);
                Pump(300);
                Assert.Equal(new TreeNode[] { child }, reported);
                Assert.Same(child, tree.Nodes[0].Nodes[0]);
                Assert.True(child.Accessed);

                // The text follows the localization of its TextID.
                child.TextID = 990101;
                // Registering the localization after the TextID is set updates the node text at
                // once.
                TzLocalization.Instance.SetLocalization(new TzLocalizationInfo(990101, "Kasse", ""));
                Assert.Equal("Kasse", child.Text);
                form.Close();
            }
        }

        /// <summary>
        /// With the Assignment row, the stored choice is interest 6, capital partner 7 (Miller),
        /// private partner 8 (Smith), liquidity group 2 and depreciation 2 (rate 25).
        /// </summary>
        private static DataSet AssignmentData(bool withAssignment)
        {
            DataSet ds = new DataSet();
            DataTable dep = ds.Tables.Add("Depreciation");
            dep.Columns.Add("depreciationID", typeof(int));
            dep.Columns.Add("name", typeof(string));
            dep.Columns.Add("rate", typeof(decimal));
            dep.Rows.Add(1, "Linear", 10m);
            dep.Rows.Add(2, "Degressive", 25m);
            DataTable interest = ds.Tables.Add("Interest");
            interest.Columns.Add("interestID", typeof(int));
            interest.Columns.Add("name", typeof(string));
            interest.Rows.Add(5, "Base ");
            interest.Rows.Add(6, "Prime");
            DataTable partner = ds.Tables.Add("Partner");
            partner.Columns.Add("partnerID", typeof(int));
            partner.Columns.Add("clientFID", typeof(int));
            partner.Columns.Add("name", typeof(string));
            partner.Columns.Add("description", typeof(string));
            partner.Columns.Add("participation", typeof(decimal));
            partner.Rows.Add(7, 1, "Miller", "Senior partner", 60m);
            partner.Rows.Add(8, 1, "Smith", "Junior partner", 40m);
            DataTable liquidity = ds.Tables.Add("LiquidityGroupType");
            liquidity.Columns.Add("liquidityGroupTypeID", typeof(int));
            liquidity.Columns.Add("locName", typeof(string));
            liquidity.Rows.Add(1, "Cash");
            liquidity.Rows.Add(2, "Receivables");
            if (withAssignment)
            {
                DataTable assignment = ds.Tables.Add("Assignment");
                assignment.Columns.Add("interestFID", typeof(int));
                assignment.Columns.Add("capitalPartnerFID", typeof(int));
                assignment.Columns.Add("privatePartnerFID", typeof(int));
                assignment.Columns.Add("liquidityGroupFID", typeof(int));
                assignment.Columns.Add("depreciationFID", typeof(int));
                assignment.Rows.Add(6, 7, 8, 2, 2);
            }
            return ds;
        }

        private static T Field<T>(object owner, string name)
        {
            // Reads a private instance field by name. A wrong name makes GetField return null and
            // the call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        [Fact]
        public void COAAssignmentPreselectsTheStoredValuesAndSavesTheChoice()
        {
            using (Form form = new Form())
            {
                TzCOATreeViewAssignmentControl control = new TzCOATreeViewAssignmentControl();
                form.Controls.Add(control);
                form.Show();
                control.FillData(AssignmentData(true));

                DataRow saved = control.Save().Rows[0];
                Assert.Equal(7, saved["capitalPartnerFID"]);
                Assert.Equal(8, saved["privatePartnerFID"]);
                Assert.Equal(2, saved["liquidityGroupFID"]);
                Assert.Equal(2, saved["depreciationFID"]);
                Assert.Equal(6, saved["interestFID"]);
                // The read-only fields follow the chosen partner and depreciation.
                Assert.Equal("Senior partner", Field<TzTextBox>(control, "tb_CapitalAccountDescription").Text);
                Assert.Equal(25m, Field<TzTextBox>(control, "de_DepreciationRate").DecimalValue);

                TzComboBox capital = Field<TzComboBox>(control, "cmb_CapitalAccount");
                // Index 2 is Smith (partner 8), so the list holds one entry ahead of the two
                // partners.
                capital.SelectedIndex = 2;
                Assert.Equal("Junior partner", Field<TzTextBox>(control, "tb_CapitalAccountDescription").Text);
                Assert.Equal(8, control.Save().Rows[0]["capitalPartnerFID"]);
                form.Close();
            }
        }

        [Fact]
        public void COAAssignmentWithoutStoredRowSavesNothingAssigned()
        {
            using (Form form = new Form())
            {
                TzCOATreeViewAssignmentControl control = new TzCOATreeViewAssignmentControl();
                form.Controls.Add(control);
                form.Show();
                control.FillData(AssignmentData(false));
                DataRow saved = control.Save().Rows[0];
                // Without a stored assignment, every column of the saved row is -1.
                foreach (DataColumn column in saved.Table.Columns)
                    Assert.Equal(-1, saved[column]);
                form.Close();
            }
        }

        private static TzDataTable TreeRows(params object[][] rows)
        {
            DataTable dt = new TzFRTreeViewDataRow().CreateFullTableSchema();
            foreach (object[] values in rows)
            {
                DataRow row = dt.NewRow();
                // Every int, decimal and bool column gets zero or false first so no typed field
                // stays DBNull. Id, parent and order are set afterwards.
                foreach (DataColumn column in dt.Columns)
                    if (column.DataType == typeof(decimal)) row[column] = 0m;
                    else if (column.DataType == typeof(int)) row[column] = 0;
                    else if (column.DataType == typeof(bool)) row[column] = false;
                row["frTreeViewID"] = values[0];
                row["parentItemFID"] = values[1];
                row["itemOrder"] = values[2];
                dt.Rows.Add(row);
            }
            return new TzDataTable(dt);
        }

        [Fact]
        public void DBTreeBuildsOrderedLevelsFromFlatRows()
        {
            TzDBTree tree = new TzDBTree(new TzFRTreeViewDataRow());
            // Rows arrive out of order. 1 (parent -1) is the root; 2 and 3 hang under it with
            // orders 1 and 2; 4 sits under 2. Row 9 names a parent 77 that does not exist.
            tree.Load(TreeRows(
                new object[] { 3, 1, 2 },
                new object[] { 1, -1, 0 },
                new object[] { 2, 1, 1 },
                new object[] { 4, 2, 0 },
                new object[] { 9, 77, 0 }));

            // Row 9 has no reachable parent, so only root 1 is at the top level.
            Assert.Single(tree.Nodes);
            TzDBTreeNode root = tree.Nodes[0];
            // Children follow itemOrder, not input order.
            Assert.Equal(new[] { 2, 3 }, new[] { root.Nodes[0].ItemID, root.Nodes[1].ItemID });
            Assert.Equal(1, root.Nodes[0].ParentID);
            // Sub-IDs come depth first: 2, its child 4, then 3. An unknown ID gives an empty list.
            Assert.Equal(new List<int> { 2, 4, 3 }, tree.GetSubIDList(1));
            Assert.Empty(tree.GetSubIDList(42));
            Assert.Same(root.Nodes[0].Nodes[0], tree.FindNode(4, tree.Nodes));

            // Saving renumbers the order from the positions and drops the unreachable row 9.
            TzDataTable saved = tree.Save();
            Assert.Equal(4, saved.Rows.Count);
            TzFRTreeViewDataRow third = (TzFRTreeViewDataRow)tree.FindNode(3, tree.Nodes).DataRow;
            // Node 3 is second under the root, so its order becomes 1 instead of the loaded 2.
            Assert.Equal(1, third.ItemOrder);
        }

        [Fact]
        public void DBTreeAddsChildResultsIntoTheParent()
        {
            TzDataTable rows = TreeRows(
                new object[] { 1, -1, 0 },
                new object[] { 2, 1, 0 },
                new object[] { 3, 1, 1 },
                new object[] { 4, 2, 0 });
            // Index i is the result of row i, so IDs 1, 2, 3, 4 get 0, 5, 7, 11.
            decimal[] results = { 0m, 5m, 7m, 11m };
            for (int i = 0; i < results.Length; i++)
                rows.Rows[i][TzFRTreeViewFrnFilter.result].Value = results[i];
            TzDBTree tree = new TzDBTree(new TzFRTreeViewDataRow());
            tree.Load(rows);

            // Each parent adds its children's results. Node 2 is 5 + 11 = 16 and the root 0 + 16 +
            // 7 = 23.
            Assert.Equal(16m, tree.FindNode(2, tree.Nodes)[TzFRTreeViewFrnFilter.result].DecimalValue);
            Assert.Equal(23m, tree.Nodes[0][TzFRTreeViewFrnFilter.result].DecimalValue);
        }

        [Fact]
        public void TreeSettingsSurviveSerialization()
        {
            TzConfigTreeView config = new TzConfigTreeView();
            // The last argument is the expanded state, which the round trip restores.
            TzConfigTreeNode masterData = new TzConfigTreeNode("MasterData", 3, TzConfigNodeType.None, true);
            masterData.Nodes.Add(new TzConfigTreeNode("Partner", 12, TzConfigNodeType.None, false));
            config.Nodes.Add(masterData);

            TzConfigTreeView loaded = new TzConfigTreeView();
            TzConfigManager.Deserialize(loaded, TzConfigManager.Serialize(config));
            Assert.Single(loaded.Nodes);
            TzConfigTreeNode node = (TzConfigTreeNode)loaded.Nodes[0];
            Assert.Equal("MasterData", node.Name);
            Assert.Equal(3, node.TagID);
            Assert.True(node.Expanded);
            // ToString of a config node gives its name.
            Assert.Equal("Partner", ((TzConfigTreeNode)node.Nodes[0]).ToString());
            Assert.Equal(12, ((TzConfigTreeNode)node.Nodes[0]).TagID);

            TzConfigItems<string> items = new TzConfigItems<string>();
            items.Add("b");
            items.Add("a");
            items.Sort();
            Assert.Equal("a", items[0]);
            Assert.Equal("Array: Type='System.String' Items: Count='2'", items.Items.ToString());
        }

        #endregion

        #region table descriptor

        [Fact]
        public void DescriptorDescribesTheRegisteredTables()
        {
            // Without the flag, only described tables come back, a non-empty subset of all.
            List<TzDescriptionTable> all = TzDescriptor.GetDescription(false);
            List<TzDescriptionTable> described = TzDescriptor.GetDescription();
            Assert.True(described.Count > 0 && described.Count <= all.Count);
            Assert.All(described, t => Assert.True(t.IsDescribed));

            TzDescriptionTable partner = all.Find(t => t.TableName == "Partner");
            Assert.NotNull(partner);
            DataRow name = partner.Select("fieldName = 'name'")[0];
            Assert.Equal("string", name["type"]);
            // min and max are stored as strings.
            Assert.Equal("1", name["min"]);
            Assert.Equal("22", name["max"]);
            Assert.Equal("Partner name", name["description"]);
            // Num matches the number of field rows.
            Assert.Equal(partner.Rows.Count, partner.Num);
        }

        #endregion

        #region basic controls

        [Fact]
        public void ComboBoxUpdateItemsKeepsTheSelectionSilently()
        {
            using (Form form = new Form())
            {
                TzComboBox combo = new TzComboBox();
                combo.Items.AddRange(new object[] { "one", "two", "three" });
                form.Controls.Add(combo);
                form.Show();
                combo.SelectedIndex = 1;
                int changes = 0;
                // Subscribed after the initial selection, so only later changes count.
                combo.SelectedIndexChanged += delegate { changes++; };
                // UpdateItems keeps index 1 without raising SelectedIndexChanged. A real change
                // afterwards raises it once.
                combo.UpdateItems();
                Assert.Equal(1, combo.SelectedIndex);
                Assert.Equal(3, combo.Items.Count);
                Assert.Equal(0, changes);
                combo.SelectedIndex = 2;
                Assert.Equal(1, changes);
                form.Close();
            }
        }

        [Fact]
        public void PopupButtonClicksItsOnlyItemOrOpensTheMenu()
        {
            using (Form form = new Form())
            {
                TzPopupButton button = new TzPopupButton();
                form.Controls.Add(button);
                form.Show();
                // The button is disabled while it has no items.
                Assert.False(button.Enabled);
                List<ToolStripItem> clicked = new List<ToolStripItem>();
                button.ItemClicked += delegate(ToolStripItem item) { clicked.Add(item); };

                ToolStripItem print = button.Items.Add("Print");
                Assert.True(button.Enabled);
                int itemClicks = 0;
                print.Click += delegate { itemClicks++; };
                // With one item a click goes straight to it, raising both its Click and
                // ItemClicked.
                button.PerformClick();
                Assert.Equal(1, itemClicks);
                Assert.Equal(new[] { print }, clicked);

                ToolStripItem mail = button.Items.Add("Mail");
                // With two items a click opens the menu and raises nothing. The pump lets the menu
                // show.
                button.PerformClick();
                Pump(100);
                Assert.True(mail.Owner.Visible);
                Assert.Single(clicked);
                // Hidden so the open menu does not outlast the test.
                mail.Owner.Hide();

                // Emptying through Clear and through RemoveAt both disable the button again.
                button.Items.Clear();
                button.Items.Add("x");
                button.Items.RemoveAt(0);
                Assert.False(button.Enabled);
                form.Close();
            }
        }

        [Fact]
        public void UpDownControlRaisesUpAndDown()
        {
            using (Form form = new Form())
            {
                TzUpDownControl upDown = new TzUpDownControl();
                form.Controls.Add(upDown);
                form.Show();
                List<string> pressed = new List<string>();
                upDown.UpPressed += delegate { pressed.Add("up"); };
                upDown.DownPressed += delegate { pressed.Add("down"); };
                upDown.UpButton();
                upDown.DownButton();
                Assert.Equal(new[] { "up", "down" }, pressed);
                form.Close();
            }
        }

        [Fact]
        public void TabInfoFindsPagesAndTabControlCyclesThem()
        {
            using (Form form = new Form())
            {
                TzTabInfo info = new TzTabInfo();
                info.Dock = DockStyle.Fill;
                form.Controls.Add(info);
                object[] tags = { "a", "b", "c" };
                foreach (object tag in tags)
                {
                    TzTabInfoPage page = info.NewPage();
                    page.Text = (string)tag;
                    page.Tag = tag;
                    info.AddPage(page);
                }
                form.Show();
                Assert.Equal(3, info.CountPages);
                // Pages are found by index or by tag. An index past the end or an unknown tag
                // gives null.
                Assert.Same(info.GetPage(1), info.GetPage(tags[1]));
                Assert.Null(info.GetPage(3));
                Assert.Null(info.GetPage("z"));
                // Each page's list view has six columns.
                Assert.Equal(6, info.GetPage(0).ListView.Columns.Count);

                TzTabControl tabs = (TzTabControl)info.Controls["TabControl"];
                Assert.Same(info.GetPage(0), info.SelectedPage);
                // SelectTab wraps: backwards from the first page goes to the last, forwards from
                // the last to the first.
                tabs.SelectTab(false);
                Assert.Same(info.GetPage(2), info.SelectedPage);
                tabs.SelectTab(true);
                Assert.Same(info.GetPage(0), info.SelectedPage);
                tabs.SelectTab(true);
                Assert.Same(info.GetPage(1), info.SelectedPage);

                info.GetPage(1).TextID = 990102;
                TzLocalization.Instance.SetLocalization(new TzLocalizationInfo(990102, "Protokoll", ""));
                Assert.Equal("Protokoll", info.GetPage(1).Text);

                // After removing page 0, the former page 1 moves to index 0 and keeps its
                // localized text.
                info.RemovePageAt(0);
                Assert.Equal("Protokoll", info.GetPage(0).Text);
                form.Close();
            }
        }

        [Fact]
        public void SplitterPositionIsSavedAtClosingAndRestored()
        {
            // Unique per run, because the position is stored by Name and read back by the second
            // splitter.
            string name = "splitter" + Guid.NewGuid().ToString("N");
            using (Form form = new Form())
            {
                form.Size = new Size(600, 400);
                Panel left = new Panel();
                left.Dock = DockStyle.Left;
                left.Width = 100;
                TzSplitter splitter = new TzSplitter();
                splitter.Name = name;
                splitter.Dock = DockStyle.Left;
                // WinForms docks the last-added control first, so left sits at the edge and the
                // splitter next to it, resizing left.
                form.Controls.Add(splitter);
                form.Controls.Add(left);
                form.Show();
                splitter.SplitPosition = 180;
                // Closing the form stores the position.
                form.Close();
                Assert.Equal(180, splitter.Split);
            }

            using (Form form = new Form())
            {
                form.Size = new Size(600, 400);
                Panel left = new Panel();
                left.Dock = DockStyle.Left;
                left.Width = 100;
                TzSplitter splitter = new TzSplitter();
                splitter.Name = name;
                splitter.Dock = DockStyle.Left;
                form.Controls.Add(splitter);
                form.Controls.Add(left);
                form.Show();
                // The new splitter restores 180 into the left panel's width.
                Assert.Equal(180, left.Width);
                form.Close();
            }
        }

        #endregion
    }
}
