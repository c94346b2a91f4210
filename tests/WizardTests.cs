/*
 * Drives the report management wizard, the bank sync wizard, the panel container, the report tree
 * and the control settings form through their own members, and checks the pages they land on and
 * the data they hand back. Part and Call use reflection to reach private fields and methods. Pump
 * lets the message loop run so that forms that have just been shown finish their events. Each test
 * builds its data in memory or in temp files, opens the form non-modally, steps with Next and
 * Back, and asserts on the selected page, the enabled flags and the result tables. Several tests
 * save state and load it into fresh instances to prove the round trip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IxtaVik;
using PelriDor;
using Xunit;
using ZenveRa;

namespace Suite.Tests
{
    /// <summary>
    /// The wizards of 003 (TzFormReportManagement, TzBankSyncWizardControl, TzPanelContainer), the
    /// report tree with its saved layout and the control settings form, shown non-modally under
    /// Xvfb and driven through their own members.
    /// </summary>
    [Collection("WinForms")]
    public class WizardTests
    {
        /// <summary>
        /// Walks up the base types because GetField with NonPublic never returns private fields
        /// declared on a base class. The first class that declares the name wins. If no class
        /// declares it, info stays null and GetValue throws NullReferenceException. A field of
        /// another type makes the cast throw InvalidCastException.
        /// </summary>
        private static T Part<T>(object owner, string field)
        {
            Type type = owner.GetType();
            FieldInfo info = null;
            while (info == null && type != null)
            {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
                type = type.BaseType;
            }
            return (T)info.GetValue(owner);
        }

        /// <summary>
        /// GetMethod searches only the runtime type, so a private method declared on a base class
        /// is not found. It then returns null and Invoke throws NullReferenceException. An
        /// exception thrown inside the method reaches the test wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>
        /// Keeps calling DoEvents for at least the given time, sleeping 20 ms between rounds, so
        /// layout, Shown and timer messages run on the test thread. Zero or a negative value
        /// returns at once without processing anything.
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

        #region report sets

        /// <summary>
        /// Two report sets: 1 (English) with Journal and Balance, 2 (Deutsch) with its own Journal.
        /// </summary>
        private static DataSet ReportSets()
        {
            DataSet ds = new DataSet();
            DataTable lang = ds.Tables.Add("RepLanguage");
            lang.Columns.Add("repLanguageID", typeof(int));
            lang.Columns.Add("code", typeof(string));
            lang.Columns.Add("name", typeof(string));
            lang.Columns.Add("isSystem", typeof(bool));
            lang.Columns.Add("reportTreeConfig", typeof(string));
            lang.Columns.Add("version", typeof(string));
            lang.Rows.Add(1, "en", "English", false, "", "1.0");
            lang.Rows.Add(2, "de", "Deutsch", false, "", "1.0");

            DataTable rep = ds.Tables.Add("Report");
            rep.Columns.Add("reportID", typeof(int));
            rep.Columns.Add("reportType", typeof(int));
            rep.Columns.Add("name", typeof(string));
            rep.Columns.Add("isWithoutFrames", typeof(bool));
            rep.Columns.Add("reportBody", typeof(string));
            rep.Columns.Add("repLanguageFID", typeof(int));
            // The tests depend on these IDs: export expects 10, delete expects 11, and import
            // expects 10 in set 1 to map to 20 in set 2.
            rep.Rows.Add(10, (int)TzReportType.GL_TRANSACTION_LIST, "Journal", true, "<journal-en/>", 1);
            rep.Rows.Add(11, (int)TzReportType.GL_BALANCE_SHEET, "Balance", true, "<balance-en/>", 1);
            rep.Rows.Add(20, (int)TzReportType.GL_TRANSACTION_LIST, "Journal", true, "<journal-de/>", 2);
            return ds;
        }

        /// <summary>
        /// LoadData runs before Show so the first page is built with the data. targetSet is the
        /// repLanguageID the wizard works on, so the other rows serve as sources. The short pump
        /// lets the form finish showing before the tests read its fields.
        /// </summary>
        private static TzFormReportManagement OpenReportManagement(DataSet ds, int targetSet)
        {
            TzFormReportManagement form = new TzFormReportManagement();
            form.LoadData(targetSet, ds, TzReportGroup.GL, false, new List<TzReportGroup>());
            form.Show();
            Pump(100);
            return form;
        }

        /// <summary>
        /// Depth-first search in tree order. It returns the first node whose text matches exactly,
        /// or null when nothing matches.
        /// </summary>
        private static TreeNode NodeNamed(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Text == text)
                    return node;
                TreeNode found = NodeNamed(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void ReportManagementImportsVatReportAheadOfItsSavedReport()
        {
            // Set 1 keeps its saved VAT report ahead of the official one; set 2 has no VAT report.
            TzReportTreeConfig config = new TzReportTreeConfig();
            // The layout holds one item node with TagID 30, the ID of the saved VAT report added
            // below, so set 1's saved GL tree places that report.
            config.str_GL = "<ObbenixSerialization><IxtaVik.TzConfigTreeView><Nodes><Nodes0><Name value=\"\" /><TagID value=\"30\" /><ItemType value=\"Item\" /><Expanded value=\"False\" /><Nodes /></Nodes0></Nodes></IxtaVik.TzConfigTreeView></ObbenixSerialization>";
            DataSet ds = ReportSets();
            // Only row 0, set 1, gets a saved layout.
            ds.Tables["RepLanguage"].Rows[0]["reportTreeConfig"] = TzConfigManager.Serialize(config);
            ds.Tables["Report"].Rows.Add(30, (int)TzReportType.GL_VAT_OFFICIAL_SAVED, "VAT Q1", true, "<vat-q1/>", 1);
            ds.Tables["Report"].Rows.Add(31, (int)TzReportType.GL_VAT_OFFICIAL, "VAT", true, "<vat/>", 1);
            // Set 2 is the target, so set 1 is the source the import reads from.
            using (TzFormReportManagement form = OpenReportManagement(ds, 2))
            {
                TzWizard wizard = Part<TzWizard>(form, "wizard");
                Part<TzRadioButton>(form, "rb_importFromOtherSet").Checked = true;
                // The first Next moves to page_Main. The second Next finishes the wizard and fills
                // ResultImportDataSet.
                wizard.Next();
                wizard.Next();

                DataTable items = form.ResultImportDataSet.Tables["ImportItem"];
                // Set 2 has no VAT report of either type, so both VAT reports are expected to come
                // in as new items with target -1.
                Assert.Single(items.Select("sourceReportFID = 31 AND targetReportFID = -1"));
                Assert.Single(items.Select("sourceReportFID = 30 AND targetReportFID = -1"));
                form.Close();
            }
        }

        [Fact]
        public void ReportManagementExportsChosenReportAndImportsItBack()
        {
            DataSet ds = ReportSets();
            // A GUID in the name keeps concurrent runs from sharing a file.
            string file = Path.Combine(Path.GetTempPath(), "wizard-export-" + Guid.NewGuid().ToString("N") + ".xml");
            DataSet export;
            using (TzFormReportManagement form = OpenReportManagement(ds, 1))
            {
                TzWizard wizard = Part<TzWizard>(form, "wizard");
                Part<TzRadioButton>(form, "rb_ExportToXML").Checked = true;
                // Next stays disabled until an export file name is entered.
                Assert.False(wizard.NextEnabled);
                Part<TzTextBox>(form, "tb_FileNameExport").Text = file;
                Assert.True(wizard.NextEnabled);
                wizard.Next();

                TzReportTree from = Part<TzReportTree>(form, "tv_From");
                // The source tree shows check boxes with every report ticked. Unticking Balance
                // leaves only Journal, ID 10, to export.
                Assert.True(from.CheckBoxes);
                Assert.True(NodeNamed(from.Nodes, "Journal").Checked);
                NodeNamed(from.Nodes, "Balance").Checked = false;
                wizard.Next();

                // After finishing, the export holds a Report table with the ticked row and a
                // second table. Below, that second table is written as the RepLanguage table of
                // the file.
                export = form.ResultExportDataSet;
                Assert.Equal(file, form.ExportFileName);
                form.Close();
            }
            DataTable exported = export.Tables["Report"];
            Assert.Single(exported.Rows);
            Assert.Equal(10, exported.Rows[0]["reportID"]);
            Assert.Equal(1, exported.Rows[0]["repLanguageFID"]);
            Assert.Equal(2, export.Tables.Count);

            // The host writes the chosen report with its body and the set's row into the file.
            DataSet xml = new DataSet("Reports");
            // Clone copies only the schema. ImportRow then adds the full stored row for the
            // exported ID, including reportBody.
            DataTable rep = ds.Tables["Report"].Clone();
            foreach (DataRow row in ds.Tables["Report"].Select("reportID = " + exported.Rows[0]["reportID"]))
                rep.ImportRow(row);
            xml.Tables.Add(rep);
            DataTable lang = export.Tables[1].Copy();
            lang.TableName = "RepLanguage";
            xml.Tables.Add(lang);
            // WriteSchema embeds the column types in the file, so reading it back keeps the int
            // columns typed instead of turning them into strings.
            xml.WriteXml(file, XmlWriteMode.WriteSchema);

            using (TzFormReportManagement form = OpenReportManagement(ds, 2))
            {
                TzWizard wizard = Part<TzWizard>(form, "wizard");
                Assert.False(wizard.NextEnabled);
                // ParseXMLFile is private and called by reflection. A successful parse records the
                // file name and enables Next.
                Assert.True((bool)Call(form, "ParseXMLFile", file));
                Assert.Equal(file, form.ImportFileName);
                Assert.True(wizard.NextEnabled);
                wizard.Next();

                // Journal of set 2 has the same name and type: the default mapping overrides it.
                TzReportTree to = Part<TzReportTree>(form, "tv_To");
                Assert.Equal(4, NodeNamed(to.Nodes, "Journal").ImageIndex);
                // page_Main is the finish page, so the next Next completes the import.
                Assert.True(Part<TzWizardPage>(form, "page_Main").IsFinishPage);
                wizard.Next();

                DataSet import = form.ResultImportDataSet;
                // The single item maps report 10 of set 1 onto the existing Journal 20 of set 2,
                // and the body from the file comes through unchanged.
                DataRow item = import.Tables["ImportItem"].Rows[0];
                Assert.Equal(10, item["sourceReportFID"]);
                Assert.Equal(1, item["sourceRepLanguageFID"]);
                Assert.Equal(20, item["targetReportFID"]);
                Assert.Equal(2, item["targetRepLanguageFID"]);
                Assert.Equal("<journal-en/>", import.Tables["Report"].Rows[0]["reportBody"]);
                form.Close();
            }
            // Runs only if every assertion above passed.
            File.Delete(file);
        }

        [Fact]
        public void ReportManagementDeletesTickedReportsAndSavesTheTree()
        {
            using (TzFormReportManagement form = OpenReportManagement(ReportSets(), 1))
            {
                TzWizard wizard = Part<TzWizard>(form, "wizard");
                // Deleting needs no file, so Next is enabled right away.
                Part<TzRadioButton>(form, "rb_DeleteReports").Checked = true;
                Assert.True(wizard.NextEnabled);
                wizard.Next();

                TzReportTree from = Part<TzReportTree>(form, "tv_From");
                // Journal is unticked and kept. Only Balance, ID 11, stays ticked and ends up in
                // ResultDeleteDataTable.
                NodeNamed(from.Nodes, "Journal").Checked = false;
                wizard.Next();

                DataTable deleted = form.ResultDeleteDataTable;
                Assert.Single(deleted.Rows);
                Assert.Equal(11, deleted.Rows[0]["reportID"]);
                // The config table carries set 1's row with the rewritten tree layout, which still
                // refers to Journal's ID 10.
                DataTable config = form.ResultConfigDataTable;
                Assert.Equal(1, config.Rows[0]["repLanguageID"]);
                Assert.Contains("10", (string)config.Rows[0]["reportTreeConfig"]);
                form.Close();
            }
        }

        [Fact]
        public void ReportManagementBackReturnsToTheChoicePage()
        {
            using (TzFormReportManagement form = OpenReportManagement(ReportSets(), 1))
            {
                TzWizard wizard = Part<TzWizard>(form, "wizard");
                Part<TzRadioButton>(form, "rb_importFromOtherSet").Checked = true;
                // Set 2 is the only other set, so it is chosen at once.
                Assert.True(wizard.NextEnabled);
                wizard.Next();
                Assert.Same(Part<TzWizardPage>(form, "page_Main"), wizard.SelectedPage);
                // Back becomes available once the wizard leaves the first page.
                Assert.True(wizard.BackEnabled);

                wizard.Back();
                Assert.Same(Part<TzWizardPage>(form, "page_Choose"), wizard.SelectedPage);
                // On the first page Back is disabled again, and the page that was left is hidden.
                Assert.False(wizard.BackEnabled);
                Assert.False(Part<TzWizardPage>(form, "page_Main").Visible);
                form.Close();
            }
        }

        #endregion

        #region report tree

        /// <summary>
        /// Builds two GL report infos, Journal 10 and Balance 11, both of transaction list type.
        /// Each value is set through the info's name indexer.
        /// </summary>
        private static List<TzReportInfo> Reports()
        {
            List<TzReportInfo> list = new List<TzReportInfo>();
            foreach (object[] values in new[] { new object[] { 10, "Journal" }, new object[] { 11, "Balance" } })
            {
                TzReportInfo info = new TzReportInfo();
                info["reportID"].Value = values[0];
                info["reportType"].Value = (int)TzReportType.GL_TRANSACTION_LIST;
                info["name"].Value = values[1];
                list.Add(info);
            }
            return list;
        }

        [Fact]
        public void ReportTreeWithAllGroupsReloadsSavedVatReport()
        {
            // A saved VAT report, the only report handed to Load below.
            TzReportInfo saved = new TzReportInfo();
            saved["reportID"].Value = 30;
            saved["reportType"].Value = (int)TzReportType.GL_VAT_OFFICIAL_SAVED;
            saved["name"].Value = "VAT Q1";
            TzReportTreeConfig config = new TzReportTreeConfig();
            // The first Save stores an entry for the saved VAT report; the second Load reads it.
            for (int load = 0; load < 2; load++)
            {
                // Every pass builds a new form and tree. Only the config object is shared, so the
                // second pass can see only what the first Save wrote.
                using (Form form = new Form())
                {
                    TzReportTree tree = new TzReportTree();
                    form.Controls.Add(tree);
                    form.Show();
                    tree.ConfigManager = new TzTreeConfigManager(config);
                    // The ALL group is used, so the saved VAT report must appear even though it
                    // belongs to no single group.
                    tree.ConfigManager.Load(tree, TzReportGroup.ALL, new List<TzReportInfo> { saved }, new List<TzReportInfo>());
                    Assert.NotNull(NodeNamed(tree.Nodes, "VAT Q1"));
                    tree.ConfigManager.Save(tree);
                    form.Close();
                }
            }
        }

        [Fact]
        public void ReportTreeMovesReportIntoFolderAndLayoutReloads()
        {
            TzReportTreeConfig config = new TzReportTreeConfig();
            using (Form form = new Form())
            {
                TzReportTree tree = new TzReportTree();
                tree.Dock = DockStyle.Fill;
                // The GL group is set before Load, matching the group passed to Load.
                tree.ReportGroup = TzReportGroup.GL;
                form.Controls.Add(tree);
                form.Show();

                tree.ConfigManager = new TzTreeConfigManager(config);
                tree.ConfigManager.Load(tree, TzReportGroup.GL, Reports(), new List<TzReportInfo>());
                TreeNode folder = new TreeNode("Yearly");
                tree.Nodes.Add(folder);
                // The folder is added straight to the node collection. SaveNode then registers it
                // with the config manager under its text, so Save writes it out as a folder.
                tree.ConfigManager.SaveNode(folder, folder.Text);
                // Lets the tree handle pending messages before the folder's Bounds are read.
                Pump(100);

                // Drop Journal onto the middle of the folder.
                TreeView view = Part<TreeView>(tree, "tree");
                TreeNode journal = NodeNamed(tree.Nodes, "Journal");
                System.Drawing.Rectangle bounds = folder.Bounds;
                // DragEventArgs carries screen coordinates, so a point 5 px in and halfway down
                // the folder row is converted from client coordinates. For example, a row at Top
                // 18 with Height 16 gives client y 26.
                System.Drawing.Point screen = view.PointToScreen(new System.Drawing.Point(bounds.Left + 5, bounds.Top + bounds.Height / 2));
                DragEventArgs drop = new DragEventArgs(new DataObject(journal), 0, screen.X, screen.Y, DragDropEffects.Move, DragDropEffects.Move);
                // Calling the protected OnDragDrop directly runs the drop handler without a real
                // mouse drag. The key state is 0 and both the allowed and the chosen effect are
                // Move.
                view.GetType().GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { drop });

                Assert.Same(folder, journal.Parent);
                tree.ConfigManager.Save(tree);
                form.Close();
            }

            // The config is serialized and deserialized into a new object, so the second tree sees
            // only what survives the text round trip.
            string saved = TzConfigManager.Serialize(config);
            TzReportTreeConfig reloaded = new TzReportTreeConfig();
            TzConfigManager.Deserialize(reloaded, saved);
            using (Form form = new Form())
            {
                TzReportTree tree = new TzReportTree();
                tree.ReportGroup = TzReportGroup.GL;
                form.Controls.Add(tree);
                form.Show();
                tree.ConfigManager = new TzTreeConfigManager(reloaded);
                tree.ConfigManager.Load(tree, TzReportGroup.GL, Reports(), new List<TzReportInfo>());

                TreeNode folder = NodeNamed(tree.Nodes, "Yearly");
                // The folder is still a top-level node holding Journal. Balance was never moved,
                // so it stays at the top.
                Assert.Null(folder.Parent);
                Assert.Equal("Journal", folder.Nodes[0].Text);
                Assert.Null(NodeNamed(tree.Nodes, "Balance").Parent);
                form.Close();
            }
        }

        #endregion

        #region bank sync

        /// <summary>
        /// Builds one fixed-width 300-character line padded with spaces. put overwrites characters
        /// from a column: the code at 2 and again at 11, the branch at 7, the name at 54, then the
        /// remaining fields further along. Text running past column 299 makes CopyTo throw.
        /// </summary>
        private static string BankLine(string code, string branch, string name)
        {
            char[] line = new string(' ', 300).ToCharArray();
            Action<int, string> put = (at, text) => text.CopyTo(0, line, at, text.Length);
            put(2, code);
            put(7, branch);
            put(11, code);
            put(54, name);
            put(114, "Bahnhofstrasse 1");
            put(184, "8001");
            put(194, "Zurich");
            put(270, "CH");
            put(284, "TESTCHZZ");
            return new string(line);
        }

        private static TzBankSyncWizardControl OpenBankSync(Form form, string bankFile)
        {
            TzBankSyncWizardControl control = new TzBankSyncWizardControl();
            control.Dock = DockStyle.Fill;
            DataTable clients = new DataTable("Client");
            clients.Columns.Add("code", typeof(string));
            clients.Columns.Add("name", typeof(string));
            clients.Rows.Add("C1", "Alpha AG");
            clients.Rows.Add("C2", "Beta GmbH");
            control.SetCientTable(clients);
            // With IsURLSelected false and LocalFilePath set, the tests expect the first Next to
            // read that local file.
            control.IsURLSelected = false;
            control.LocalFilePath = bankFile;
            form.Size = new System.Drawing.Size(820, 420);
            form.Controls.Add(control);
            form.Show();
            Pump(100);
            return control;
        }

        [Fact]
        public void BankSyncReadsLocalFileAndHandsOverTickedClients()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wizard-bank-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string bankFile = Path.Combine(dir, "bcbank");
            // Two banks, codes 100 and 230, each on its own line.
            File.WriteAllLines(bankFile, new[] { BankLine("100", "0001", "Test Bank One"), BankLine("230", "0012", "Test Bank Two") });
            using (Form form = new Form())
            {
                TzBankSyncWizardControl control = OpenBankSync(form, bankFile);
                int ready = 0;
                // Counts how often OnDataSetReady fires. The test expects exactly one firing, at
                // the finish.
                control.OnDataSetReady += delegate { ready++; };
                TzWizard wizard = Part<TzWizard>(control, "wizard");

                // The first Next reads the file and moves to the client page, which lists both
                // clients.
                wizard.Next();
                TzGrid grid = Part<TzGrid>(control, "gridClients");
                Assert.Same(Part<TzWizardPage>(control, "pageClient"), wizard.SelectedPage);
                Assert.Equal(2, grid.Rows.Count);

                // Only the second client's process cell is ticked.
                grid.Rows[1]["process"].Value = true;
                // The second Next builds DS and raises the ready event.
                wizard.Next();

                Assert.Equal(1, ready);
                DataTable bank = control.DS.Tables[0];
                Assert.Equal(2, bank.Rows.Count);
                Assert.Equal("Test Bank Two", bank.Rows[1]["name"]);
                // The branch written as "0012" is expected back as "12".
                Assert.Equal("12", bank.Rows[1]["branchID"]);
                // The Client table in DS holds only the ticked clients.
                DataTable chosen = control.DS.Tables["Client"];
                Assert.Single(chosen.Rows);
                Assert.Equal("C2", chosen.Rows[0]["code"]);
                form.Close();
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void BankSyncStaysOnFirstPageWhenTheFileIsMissing()
        {
            using (Form form = new Form())
            {
                TzBankSyncWizardControl control = OpenBankSync(form, Path.Combine(Path.GetTempPath(), "no-such-bank-file"));
                TzWizard wizard = Part<TzWizard>(control, "wizard");
                int closed = 0;
                // Takes a snapshot of the open forms, so any form that appears later counts as the
                // message box.
                List<Form> before = new List<Form>(Application.OpenForms.Cast<Form>());
                // The "file not found" message box is closed from a timer.
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    foreach (Form open in new List<Form>(Application.OpenForms.Cast<Form>()))
                    {
                        if (!before.Contains(open))
                        {
                            open.Close();
                            closed++;
                        }
                    }
                };
                timer.Start();
                wizard.Next();
                timer.Stop();

                // Exactly one new form, the message box, was opened and closed.
                Assert.Equal(1, closed);
                Assert.Same(Part<TzWizardPage>(control, "pageSelect"), wizard.SelectedPage);
                // Next stays enabled on the select page, so the user can correct the path and try
                // again.
                Assert.True(wizard.NextEnabled);

                // a file that holds no bank table keeps the page too
                string notBank = Path.GetTempFileName();
                File.WriteAllText(notBank, "not a bank file\r\n");
                control.LocalFilePath = notBank;
                // The timer is stopped, so the test finishes only if this Next opens no modal box.
                wizard.Next();
                File.Delete(notBank);
                Assert.Same(Part<TzWizardPage>(control, "pageSelect"), wizard.SelectedPage);
                form.Close();
            }
        }

        #endregion

        #region panel container

        [Fact]
        public void PanelContainerPagesForwardAndBack()
        {
            using (Form form = new Form())
            {
                TzPanelContainer container = new TzPanelContainer();
                container.Dock = DockStyle.Fill;
                // Each page goes into Items, which the container pages through, and also into
                // Controls so it becomes a child control.
                TzPanelItem[] pages = { new TzPanelItem(), new TzPanelItem(), new TzPanelItem() };
                foreach (TzPanelItem page in pages)
                {
                    container.Items.Add(page);
                    container.Controls.Add(page);
                }
                form.Controls.Add(container);
                form.Show();
                Pump(50);

                // After showing, the first item is selected and Back is disabled.
                Assert.Same(pages[0], container.SelectedItem);
                Assert.False(container.BackEnabled);
                container.Next();
                container.Next();
                Assert.Same(pages[2], container.SelectedItem);
                // On the last item Next is disabled, and the item that was left is hidden.
                Assert.False(container.NextEnabled);
                Assert.False(pages[1].Visible);

                container.Back();
                Assert.Same(pages[1], container.SelectedItem);
                // From the middle item both directions are enabled.
                Assert.True(container.BackEnabled);
                Assert.True(container.NextEnabled);
                form.Close();
            }
        }

        #endregion

        #region control settings

        [Fact]
        public void ControlSettingsMovesControlDownAndConfigKeepsTheOrder()
        {
            using (TzForm host = new TzForm())
            {
                TzTextBox first = new TzTextBox();
                TzTextBox second = new TzTextBox();
                host.Controls.Add(first);
                host.Controls.Add(second);
                host.Show();

                // The settings component is bound to the host form whose controls it orders.
                TzControlSettingsComponent settings = new TzControlSettingsComponent(host);
                settings.AddItem(new TzControlSettingsItem(0, "first", first, true, true, false));
                settings.AddItem(new TzControlSettingsItem(0, "second", second, true, true, false));
                // ShowForm returns without blocking, so the form is found below among the open
                // forms.
                settings.ShowForm();

                TzFormControlSettings form = null;
                // If several settings forms were open, the last one in the list would be taken.
                foreach (Form open in Application.OpenForms)
                    if (open is TzFormControlSettings)
                        form = (TzFormControlSettings)open;
                Assert.NotNull(form);
                TzGrid grid = Part<TzGrid>(form, "grid");
                Assert.Equal(2, grid.Rows.Count);
                grid.SelectedRow = grid.Rows[0];
                // Down swaps the selected row with the one below it, and the selection moves with
                // the row.
                Part<TzButton>(form, "btn_Down").PerformClick();
                Assert.Equal("second", grid.Rows[0]["control"].Value);
                Assert.Same(grid.Rows[1], grid.SelectedRow);
                form.Close();
                // Lets the settings form finish closing before the config is saved.
                Pump(50);

                // The saved config is loaded into a fresh component with fresh items, so the new
                // order can only come from the saved text.
                string saved = settings.SaveConfig();
                TzControlSettingsComponent reloaded = new TzControlSettingsComponent(host);
                TzControlSettingsItem a = new TzControlSettingsItem(0, "first", first, true, true, false);
                TzControlSettingsItem b = new TzControlSettingsItem(0, "second", second, true, true, false);
                reloaded.AddItem(a);
                reloaded.AddItem(b);
                reloaded.LoadConfig(saved);
                // The swapped order comes back as tab order: first gets 2 and second gets 1.
                Assert.Equal(2, a.tabOrder);
                Assert.Equal(1, b.tabOrder);
                host.Close();
            }
        }

        #endregion
    }
}
