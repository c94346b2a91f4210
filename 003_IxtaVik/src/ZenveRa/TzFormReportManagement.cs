/*
 * Runs a two-page wizard that imports, restores, exports or deletes the report definitions of one
 * report set, and returns the outcome through DataSet and DataTable properties. LoadData must be
 * called first: it supplies the report sets, the reports of the target set and the report group to
 * show. On the first page a radio button picks the mode and, for imports, the source: an XML file,
 * another set or the built-in resources. Leaving that page fills the source tree, and for imports
 * it maps every source report onto the target tree as new or overriding. The user then adjusts the
 * mapping by drag and drop, the context menu and the action buttons, with ht_reportsFrom and
 * ht_reportsTo holding the pairing records both trees share; leaving the last page turns the trees
 * into result tables.
 */
namespace ZenveRa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;
    using PelriDor;
    using IxtaVik;

    /// <summary>
    /// The state of a tv_To node is read from its image index everywhere in this class: 1 is the
    /// icon this form gives folders it adds, 2 an existing target report, 3 a report to be imported
    /// as new, 4 an existing report to be overridden.
    /// </summary>
    public class TzFormReportManagement : TzForm
    {
        private TzWizardPage page_Choose;
        private TzWizardPage page_Main;
        private TzGroupBox gb_ChooseAction;
        private TzRadioButton rb_RestoreResources;
        private TzRadioButton rb_importFromOtherSet;
        private TzRadioButton rb_ExportToXML;
        private TzRadioButton rb_ImportFromXML;
        private TzTextBox tb_FileNameImport;
        private TzButton btn_FileNameImport;
        private TzWizard wizard;
        private TzLabel lbl_ChooseReportSet;
        private TzComboBox cmb_ReportSets;
        private TzGroupBox gb_Main_Grid;
        private TzGroupBox gb_Main_Action;
        private TzReportTree tv_From;
        private TzReportTree tv_To;
        private TzButton btn_Default;
        private TzButton btn_ClearAll;
        private TzPopupButton btn_Override;
        private TzButton btn_Clear;
        private TzGroupBox gb_ReportsTo;
        private TzGroupBox gb_ReportsFrom;
        private TzLabel lbl_SelectFileImport;
        private TzButton btn_FileNameExport;
        private TzTextBox tb_FileNameExport;
        private TzLabel lbl_SelectFileExport;
        private TzTextBox tb_ResourcesReportSet;
        private TzRadioButton rb_DeleteReports;
        /// <summary>
        /// Report set the results are written to. It stays -2 until LoadData runs; -1 is the ID of
        /// the set that LoadData relabels with None text.
        /// </summary>
        private int toReportSetFID = -2;
        /// <summary>
        /// Reports of the target database that pass the group filter. The same list object becomes
        /// the source list when importing from another set, exporting or deleting.
        /// </summary>
        private List<ReportInfo> systemReports;
        /// <summary>
        /// Candidate source reports before btn_Default_Click narrows them to fromLanguageSet.
        /// ParseXMLFile, LoadReportsFromResources or page_Choose_CloseFromNext fill it.
        /// </summary>
        private List<ReportInfo> fromReports;
        /// <summary>
        /// Pairing records for every report node in tv_From, keyed by report type. For each record,
        /// ReportIdTo and TreeNodeTo say where, if anywhere, the report goes in tv_To.
        /// </summary>
        private Dictionary<TzReportType, List<RepInfo>> ht_reportsFrom = new Dictionary<TzReportType, List<RepInfo>>();
        /// <summary>
        /// Pairing records for report nodes in tv_To, keyed by report type, holding ReportIdFrom
        /// and the action for each target report. AddNode appends records for the nodes it creates.
        /// </summary>
        private Dictionary<TzReportType, List<RepInfo>> ht_reportsTo = new Dictionary<TzReportType, List<RepInfo>>();
        /// <summary>
        /// Report set the source reports belong to. Its ID fills the source columns of the result
        /// rows, and in export and delete modes it is the target set's own row.
        /// </summary>
        private TzRepLanguageDataRow fromLanguageSet;
        /// <summary>
        /// All report sets passed to LoadData; the set with ID -1 carries localized None code and
        /// name for display.
        /// </summary>
        private List<TzRepLanguageDataRow> ReportSets;
        private string currentReportSetName = string.Empty;
        private ChoosedType choosedType;
        private TzReportGroup reportGroup;
        /// <summary>
        /// Report text table read together with the source reports, kept as a detached copy.
        /// Whether it is present decides if text variables can be imported.
        /// </summary>
        private DataTable dtReportString;
        /// <summary>
        /// Report groups whose reports are dropped from both report lists; the list is also passed
        /// to the tree loaders.
        /// </summary>
        private List<TzReportGroup> list_groupToHide;
        /// <summary>
        /// Context menu of tv_To; this one instance is rebuilt on every right click.
        /// </summary>
        private ContextMenuStrip contextMenu = new ContextMenuStrip();
        /// <summary>
        /// When false, Back is disabled once the user has left the first page.
        /// </summary>
        private bool isBackAllow = true;
        /// <summary>
        /// Initial folder of the open dialog; each parsed XML file replaces it with that file's
        /// folder.
        /// </summary>
        private string importPath = string.Empty;
        private string exportPath = string.Empty;
        private DataSet resultExportDataSet;
        private DataSet resultImportDataSet;
        private DataTable resultDeleteDataTable;
        private DataTable resultConfigDataTable;
        private TzCheckBox chb_ImportTextVariables;
        /// <summary>
        /// When set, the wizard moves on by itself on load and when the main page is shown, but
        /// only while Next is enabled.
        /// </summary>
        private bool autoNext;

        public TzFormReportManagement()
        {
        }

        public bool IsBackAllow
        {
            set { this.isBackAllow = value; }
            get { return this.isBackAllow; }
        }

        public string DefaultImportPath
        {
            set { this.importPath = value; }
        }

        public string DefaultExportPath
        {
            set { this.exportPath = value; }
        }

        /// <summary>
        /// Set only after finishing in export mode: a Report table with one (reportID,
        /// repLanguageFID, exportString) row per checked report, plus the source set's row as its
        /// own table. Otherwise it stays null.
        /// </summary>
        public DataSet ResultExportDataSet
        {
            get { return this.resultExportDataSet; }
        }

        public string ExportFileName
        {
            get { return this.tb_FileNameExport.Text.Trim(); }
        }

        public string ImportFileName
        {
            get { return this.tb_FileNameImport.Text.Trim(); }
        }

        /// <summary>
        /// Set only after finishing an import: ImportItem mapping rows and the target set's row
        /// carrying its saved tree layout. XML and resource imports also add Report and
        /// ReportImportSettings tables, and a ReportString table when the source had one.
        /// </summary>
        public DataSet ResultImportDataSet
        {
            get { return this.resultImportDataSet; }
        }

        /// <summary>
        /// Set only after finishing in delete mode; its single reportID column lists the checked
        /// reports.
        /// </summary>
        public DataTable ResultDeleteDataTable
        {
            get { return this.resultDeleteDataTable; }
        }

        /// <summary>
        /// Delete mode only: the target set's row as a table, carrying the tree layout with the
        /// deleted nodes removed.
        /// </summary>
        public DataTable ResultConfigDataTable
        {
            get { return this.resultConfigDataTable; }
        }

        public bool AutoPressNext
        {
            get { return this.autoNext; }
            set { this.autoNext = value; }
        }

        /// <summary>
        /// State of the text-variables checkbox. page_Main_ShowFromNext unchecks and disables the
        /// box when an import has no ReportString table.
        /// </summary>
        public bool ImportTextVariables
        {
            get { return this.chb_ImportTextVariables.Checked; }
        }

        #region Init

        protected override void InitForm()
        {
            // This static TzReportTree flag is cleared before the base class and the designer code
            // create the trees; because it is static, it applies to every TzReportTree.
            TzReportTree.toSaveConfigBeforeGetList = false;
            base.InitForm();
            this.InitializeComponent();

            // Checking this radio raises rb_Choose_CheckedChanged, which sets choosedType to
            // ImportFromXML. This stays the default mode unless LoadData later checks the restore
            // radio.
            this.rb_ImportFromXML.Checked = true;
            this.tv_From.NodeFromOtherTreeDropped += new NodeFromOtherTreeDroppedEventHandler(this.tv_From_NodeFromOtherTreeDropped);
            this.tv_To.NodeFromOtherTreeDropped += new NodeFromOtherTreeDroppedEventHandler(this.tv_To_NodeFromOtherTreeDropped);

            // tv_From uses two icons: index 0 for groups and 1 for reports, which matches the
            // image indices FillReportsFrom gives its config manager.
            ImageList il = new ImageList();
            il.ImageSize = new Size(16, 16);
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.ReportGroup.ico")));
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.Report.ico")));

            this.tv_From.ImageList = il;

            // tv_To icons by index: 0 group, 1 new folder, 2 report, 3 new report, 4 overridden
            // report. Node states are read from these positions throughout the form, so their
            // order must not change.
            il = new ImageList();
            il.ImageSize = new Size(16, 16);
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.ReportGroup.ico")));
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.ReportGroupNew.ico")));
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.Report.ico")));
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.ReportNew.ico")));
            il.Images.Add(Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("IxtaVik.Resources.Icons.ReportOverride.ico")));

            this.tv_To.ImageList = il;
            // The Override and Clear buttons reuse the overridden-report and report icons of the
            // target list.
            this.btn_Override.Image = il.Images[4];
            this.btn_Clear.Image = il.Images[2];
        }

        /// <summary>
        /// When LoadData asked for a restore from resources, the first page is skipped
        /// unconditionally. Otherwise the wizard moves on only if AutoPressNext is set and Next is
        /// already enabled.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.rb_RestoreResources.Checked)
            {
                this.wizard.Next();
            }
            else
            {
                this.CheckCanNextAuto();
            }
        }

        protected override void Localization()
        {
            base.Localization();

            this.TextID = 95550;

            this.gb_ChooseAction.TextID = 95554;
            this.rb_ImportFromXML.TextID = 95555;
            this.rb_importFromOtherSet.TextID = 95556;
            this.rb_RestoreResources.TextID = 95557;
            this.rb_ExportToXML.TextID = 95558;
            // Both file labels share one text ID.
            this.lbl_SelectFileImport.TextID = 95559;
            this.lbl_SelectFileExport.TextID = 95559;
            this.lbl_ChooseReportSet.TextID = 95561;
            this.gb_Main_Grid.TextID = 95562;
            this.gb_Main_Action.TextID = 95563;
            this.gb_ReportsFrom.TextID = 95624;
            this.gb_ReportsTo.TextID = 95625;

            this.btn_Clear.TextID = 95626;
            this.btn_ClearAll.TextID = 95627;
            this.btn_Default.TextID = 95628;
            this.btn_Override.TextID = 95629;

            this.rb_DeleteReports.TextID = 95634;
        }

        #endregion

        #region prepare

        /// <summary>
        /// Must run before the form is shown. It fills ReportSets and systemReports from the
        /// RepLanguage and Report tables of ds, and sets the target set, the group and the hidden
        /// groups that every later step reads. Checking the restore radio comes last because its
        /// handler loads the resource set at once, and that looks up toReportSetFID in ReportSets.
        /// </summary>
        public void LoadData(int currentReportSetFID, DataSet ds, TzReportGroup reportGroup, bool importFromResources, List<TzReportGroup> list_groupToHide)
        {
            this.list_groupToHide = list_groupToHide;
            this.reportGroup = reportGroup;
            this.toReportSetFID = currentReportSetFID;
            DataTable repLanguageTable = ds.Tables["RepLanguage"];
            DataTable reportTable = ds.Tables["Report"];

            // Puts the wizard back on the choose page before any data is loaded.
            this.wizard.ActivatePage(0);
            this.tv_To.ReportGroup = reportGroup;
            this.tv_From.ReportGroup = reportGroup;

            this.ReportSets = new List<TzRepLanguageDataRow>();
            TzRepLanguageDataRow repLanguageTuple;
            foreach (DataRow dr in repLanguageTable.Rows)
            {
                repLanguageTuple = new TzRepLanguageDataRow();
                repLanguageTuple.Import(dr);
                // The set with ID -1 gets localized None code and name for display; the result
                // builders blank them again before they return the row.
                if (repLanguageTuple.ID == -1)
                {
                    repLanguageTuple[TzRepLanguageFilter.code].Value = TzLocalization.CreateText(532800, "None");
                    repLanguageTuple[TzRepLanguageFilter.name].Value = TzLocalization.CreateText(532801, "None");
                }
                this.ReportSets.Add(repLanguageTuple);
            }

            this.systemReports = new List<ReportInfo>();
            ReportInfo r;
            foreach (DataRow drReport in reportTable.Rows)
            {
                r = new ReportInfo();
                r.Import(reportTable, drReport);
                this.systemReports.Add(r);
            }
            // Narrows systemReports in place to the allowed groups.
            this.CheckReportsToGroup(this.systemReports);

            if (importFromResources)
            {
                this.rb_RestoreResources.Checked = true;
            }
        }

        /// <summary>
        /// Rebuilds the set combo. It stays empty except in ImportFromOtherSets mode, where it
        /// lists every set except the target. With exactly one candidate, that set is selected at
        /// once, and the CheckNextEnabled call that follows in rb_Choose_CheckedChanged then
        /// enables Next.
        /// </summary>
        private void ParseReportSets()
        {
            this.cmb_ReportSets.Items.Clear();
            if (this.choosedType == ChoosedType.ImportFromOtherSets)
            {
                int currentReportSetFID;
                foreach (TzRepLanguageDataRow td in this.ReportSets)
                {
                    currentReportSetFID = td.ID;
                    if (this.toReportSetFID != currentReportSetFID)
                    {
                        this.cmb_ReportSets.Items.Add(td);
                    }
                }
                if (this.cmb_ReportSets.Items.Count == 1)
                {
                    this.cmb_ReportSets.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Filters list in place by each report's group. With reportGroup ALL, every group except
        /// OTHER is kept; otherwise only the matching group is kept. Groups in list_groupToHide are
        /// dropped in both cases. Example: with ALL and GL hidden, a GL report and an OTHER report
        /// are removed and all other reports stay.
        /// </summary>
        private void CheckReportsToGroup(List<ReportInfo> list)
        {
            // The array snapshot lets the loop refill the same list object, so every holder of
            // that list sees the filtered result.
            ReportInfo[] data = list.ToArray();
            list.Clear();

            TzReportGroup group;
            foreach (ReportInfo info in data)
            {
                group = TzReportUtils.GetReportGroup((TzReportType)info["reportType"].IntValue);
                if ((this.reportGroup == TzReportGroup.ALL && group != TzReportGroup.OTHER)
                        || group == this.reportGroup)
                {
                    if (!this.list_groupToHide.Contains(group))
                    {
                        list.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only reports whose repLanguageFID equals the source set's ID when from is true, or
        /// the target set's ID otherwise. fromLanguageSet must be set before any call with from
        /// true.
        /// </summary>
        private void CheckReportsToReportSet(List<ReportInfo> list, bool from)
        {
            ReportInfo[] data = list.ToArray();
            list.Clear();

            int repSetID;
            foreach (ReportInfo info in data)
            {
                repSetID = info["repLanguageFID"].IntValue;
                if ((from && repSetID == this.fromLanguageSet.ID) || (!from && repSetID == this.toReportSetFID))
                {
                    list.Add(info);
                }
            }
        }

        #endregion

        #region tree

        /// <summary>
        /// Returns the first node in parentNodes that stands for the same folder as nodeFolder, or
        /// null. A node matches when it is not a report and has exactly the same text, compared
        /// case-sensitively. It also matches when both nodes carry equal TzReportGroup tags, so a
        /// group folder is found even if its displayed text differs.
        /// </summary>
        private TreeNode FindFolder(TreeNodeCollection parentNodes, TreeNode nodeFolder)
        {
            foreach (TreeNode n1 in parentNodes)
            {
                if (((n1.Tag == null || !(n1.Tag is TzReportInfo)) && n1.Text == nodeFolder.Text) ||
                    (n1.Tag != null && nodeFolder.Tag != null && n1.Tag is TzReportGroup && nodeFolder.Tag is TzReportGroup && (TzReportGroup)n1.Tag == (TzReportGroup)nodeFolder.Tag))
                {
                    return n1;
                }
            }

            return null;
        }

        /// <summary>
        /// Finds or creates the tv_To folder that mirrors the parent path of a source report node,
        /// and returns it, or null for the tree root. The node must carry a TzReportInfo tag, whose
        /// type picks the target group node. Ancestors are gathered nearest first, so list[0] is
        /// the direct parent and the last entry is the root. Folders created here get icon 1 and
        /// are saved to the target config, so a call changes tv_To even when its result goes
        /// unused.
        /// </summary>
        private TreeNode FindParentFolder(TreeNode node)
        {
            List<TreeNode> list = new List<TreeNode>();

            TreeNode pn = node.Parent;
            while (pn != null)
            {
                list.Add(pn);
                pn = pn.Parent;
            }

            TzReportInfo ri = node.Tag as TzReportInfo;
            TzReportGroup group = TzReportUtils.GetReportGroup((TzReportType)ri["reportType"].IntValue);
            TreeNode groupNode = this.tv_To.ConfigManager.GetGroupNode(group);

            // A report directly under one folder maps that folder to the target group node when
            // the texts match ignoring case or both carry the same group tag. Failing that, it
            // maps to a matching root folder, and failing that to a new root folder.
            if (list.Count == 1)
            {
                if (groupNode != null)
                {
                    if (list[0].Text.ToLowerInvariant() == groupNode.Text.ToLowerInvariant() && (list[0].Tag == null || !(list[0].Tag is TzReportInfo)) ||
                        (groupNode.Tag != null && list[0].Tag != null && groupNode.Tag is TzReportGroup && list[0].Tag is TzReportGroup && (TzReportGroup)groupNode.Tag == (TzReportGroup)list[0].Tag))
                    {
                        return groupNode;
                    }
                }
                // поищем по всем корневым
                foreach (TreeNode n in this.tv_To.Nodes)
                {
                    // Only untagged root nodes with icon 1 qualify here; that is the icon this
                    // form gives the folders it adds.
                    if (n.Tag == null && n.ImageIndex == 1 && n.Text.ToLowerInvariant() == list[0].Text.ToLowerInvariant())
                    {
                        return n;
                    }
                }
                // создадим новый
                node = new TreeNode(list[0].Text, 1, 1);
                this.tv_To.Nodes.Add(node);
                ((TzReportTreeBase)node.TreeView).ConfigManager.SaveNode(node, node.Text);

                return node;
            }

            // With a target group node, the root ancestor is taken to be that group and skipped,
            // and the rest of the path is walked down from it, finding or creating each folder.
            // Example: the source path GL > Monthly > report, with a GL group node in tv_To, gives
            // list [Monthly, GL]; the loop starts at index 0 and returns Monthly under the GL
            // node. Without a group node the walk starts at the root ancestor under the tree root.
            // A root-level report runs no iterations and yields null.
            TreeNodeCollection nodes;
            pn = groupNode;
            node = null;
            for (int i = (pn == null ? list.Count - 1 : list.Count - 2); i >= 0; i--)
            {
                nodes = pn == null ? this.tv_To.Nodes : pn.Nodes;

                node = this.FindFolder(nodes, list[i]);
                if (node == null)
                {
                    node = new TreeNode(list[i].Text, 1, 1);
                    nodes.Add(node);
                    ((TzReportTreeBase)node.TreeView).ConfigManager.SaveNode(node, node.Text);
                }
                pn = node;
            }

            return node;
        }

        /// <summary>
        /// Copies one tv_From node and its subtree into tv_To. A report node is mapped once through
        /// the overload below; a node with no record, or one already paired through ReportIdTo or
        /// TreeNodeTo, is skipped. An untagged folder has its ancestor path, and then itself, found
        /// or created in tv_To by name. Nodes with any other tag, such as group nodes, are not
        /// copied themselves, but their children are still visited.
        /// </summary>
        private void AddNode(TreeNode node)
        {
            if (node.Tag != null && node.Tag is TzReportInfo)
            {
                TzReportInfo info = node.Tag as TzReportInfo;
                RepInfo repInfo = null;

                TzReportType reportType = (TzReportType)info["reportType"].IntValue;
                // FillHash builds ht_reportsFrom from every report node of tv_From, so the type
                // key exists for any report node that comes from that tree.
                List<RepInfo> list = this.ht_reportsFrom[reportType];
                foreach (RepInfo r in list)
                {
                    if (r.TreeNode == node)
                    {
                        repInfo = r;
                        break;
                    }
                }
                // A source report can go to only one target; without this check, a second drop
                // would add a duplicate.
                if (repInfo == null || repInfo.ReportIdTo != -1 || repInfo.TreeNodeTo != null)
                {
                    return;
                }

                bool toCheckForOverride = this.ht_reportsTo.ContainsKey(reportType);
                List<RepInfo> listPossibleReportTo = null;
                if (toCheckForOverride)
                {
                    listPossibleReportTo = this.ht_reportsTo[reportType];
                }

                this.AddNode(repInfo, listPossibleReportTo, toCheckForOverride, reportType);
            }
            else if (node.Tag == null)
            {
                List<TreeNode> list = new List<TreeNode>();

                TreeNode pn = node.Parent;
                while (pn != null)
                {
                    list.Add(pn);
                    pn = pn.Parent;
                }

                TreeNodeCollection nodes = null;
                bool isExist = false;

                // Ancestors are walked from the root, the last entry, downward. pn is null here
                // because the collecting loop ended past the root, so the first level is looked up
                // among the tv_To roots.
                if (list.Count != 0)
                {
                    TreeNode nodeTemp;
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        nodeTemp = list[i];
                        nodes = pn == null ? this.tv_To.Nodes : pn.Nodes;

                        pn = this.FindFolder(nodes, nodeTemp);
                        if (pn == null)
                        {
                            pn = new TreeNode(nodeTemp.Text, 1, 1);
                            nodes.Add(pn);
                            this.tv_To.ConfigManager.SaveNode(pn, pn.Text);
                        }
                    }
                    if (pn != null)
                    {
                        TreeNode findNode = this.FindFolder(pn.Nodes, node);
                        if (findNode != null)
                        {
                            isExist = true;
                        }
                    }
                }
                else
                {
                    pn = this.FindFolder(this.tv_To.Nodes, node);
                    if (pn != null)
                    {
                        isExist = true;
                    }
                }

                // The folder itself is added, with icon 1, only if no folder of the same name
                // already sits at the mirrored place; it is then saved to the target config.
                if (!isExist)
                {
                    TreeNode newNode = new TreeNode(node.Text, 1, 1);
                    nodes = pn == null ? this.tv_To.Nodes : pn.Nodes;
                    nodes.Add(newNode);
                    this.tv_To.ConfigManager.SaveNode(newNode, newNode.Text);
                }
            }

            // Children are handled after their folder exists, so their own path lookups find it.
            foreach (TreeNode child in node.Nodes)
            {
                this.AddNode(child);
            }
        }

        /// <summary>
        /// Places one source record in tv_To. If a target report of the same type has the same
        /// trimmed name, the first such target becomes an Override (icon 4): the two records are
        /// linked through ReportIdFrom and ReportIdTo, and the target node moves into the folder
        /// that mirrors the source's parent. Otherwise a copy of the source with ID -1 becomes a
        /// new icon-3 node. That copy is registered in ht_reportsTo, so later source reports of the
        /// same type are compared against it too.
        /// </summary>
        private void AddNode(RepInfo info, List<RepInfo> listPossibleReportTo, bool toCheckForOverride, TzReportType reportType)
        {
            TzReportAction reportAction = TzReportAction.New;
            bool toAdd = true;

            if (toCheckForOverride)
            {
                foreach (RepInfo r in listPossibleReportTo)
                {
                    if (info["name"].StringTrimValue == r["name"].StringTrimValue)
                    {
                        reportAction =TzReportAction.Override;
                        r.ReportAction = reportAction;
                        r.ReportIdFrom = info.ID.IntValue;
                        r.TreeNode.ImageIndex = r.TreeNode.SelectedImageIndex = 4;
                        toAdd = false;

                        info.ReportAction = reportAction;
                        info.ReportIdTo = r.ID.IntValue;

                        // The target node moves only if it is not already in the mirrored folder.
                        // Its config entry is deleted before the node is re-added and saved under
                        // the new parent.
                        TreeNode nodeParent = this.FindParentFolder(info.TreeNode);
                        if (nodeParent == r.TreeNode.Parent)
                        {
                            break;
                        }
                        r.TreeNode.Remove();
                        this.tv_To.ConfigManager.DeleteNode(r.TreeNode);

                        if (nodeParent != null)
                        {
                            nodeParent.Nodes.Add(r.TreeNode);
                        }
                        else
                        {
                            this.tv_To.Nodes.Add(r.TreeNode);
                        }
                        this.tv_To.ConfigManager.SaveNode(r.TreeNode, r.TreeNode.Text);

                        break;
                    }
                }
            }

            if (toAdd)
            {
                RepInfo reportIdTo = new RepInfo();
                // The new target record starts as a copy of the source. Its ID of -1 marks a
                // report not yet in the target set, and FindImportNode writes that -1 as
                // targetReportFID.
                info.CopyTo(reportIdTo);

                TreeNode node = new TreeNode(info.TreeNode.Text, 3, 3);

                info.ReportAction = reportAction;
                info.TreeNodeTo = node;

                reportIdTo.ReportAction = reportAction;
                reportIdTo.ID.Value = -1;
                reportIdTo.ReportIdFrom = info.ID.IntValue;
                reportIdTo.TreeNode = node;
                node.Tag = reportIdTo;

                // A GL_VAT_OFFICIAL_SAVED report is always placed under the first GL_VAT_OFFICIAL
                // report node of tv_To, not in a folder. If the target has no such node, the first
                // GL_VAT_OFFICIAL report of the source is imported as new first, under the GL
                // group node or at the root. This path therefore needs the source to contain such
                // a report.
                if (reportType == TzReportType.GL_VAT_OFFICIAL_SAVED)
                {
                    if (!this.ht_reportsTo.ContainsKey(TzReportType.GL_VAT_OFFICIAL))
                    {
                        RepInfo repInfo = this.ht_reportsFrom[TzReportType.GL_VAT_OFFICIAL][0];
                        TreeNode newNode = new TreeNode(repInfo.TreeNode.Text, 3, 3);
                        TreeNode groupNode = this.tv_To.ConfigManager.GetGroupNode(TzReportGroup.GL);
                        (groupNode != null ? groupNode.Nodes : this.tv_To.Nodes).Add(newNode);

                        RepInfo r = new RepInfo();
                        repInfo.CopyTo(r);

                        r.ReportAction = reportAction;
                        r.ID.Value = -1;
                        r.ReportIdFrom = repInfo.ID.IntValue;
                        r.TreeNode = newNode;
                        newNode.Tag = r;
                        this.tv_To.ConfigManager.SaveNode(newNode, newNode.Text);

                        repInfo.ReportAction = reportAction;
                        repInfo.TreeNodeTo = newNode;

                        this.ht_reportsTo.Add(TzReportType.GL_VAT_OFFICIAL, new List<RepInfo>());
                        this.ht_reportsTo[TzReportType.GL_VAT_OFFICIAL].Add(r);
                    }
                    this.ht_reportsTo[TzReportType.GL_VAT_OFFICIAL][0].TreeNode.Nodes.Add(node);
                }
                else
                {
                    TreeNode nodeParent = this.FindParentFolder(info.TreeNode);
                    if (nodeParent != null)
                    {
                        nodeParent.Nodes.Add(node);
                    }
                    else
                    {
                        this.tv_To.Nodes.Add(node);
                    }
                    this.tv_To.ConfigManager.SaveNode(reportIdTo.TreeNode, reportIdTo.TreeNode.Text);
                }

                if (!this.ht_reportsTo.ContainsKey(reportType))
                {
                    this.ht_reportsTo.Add(reportType, new List<RepInfo>());
                }
                this.ht_reportsTo[reportType].Add(reportIdTo);
            }
        }

        /// <summary>
        /// Builds the default import mapping. Both trees are reloaded, every tv_From root goes
        /// through AddNode, and every target record still at None is then marked Existing. After
        /// that, None marks only source records that are not imported, which is the set the
        /// Override menus offer.
        /// </summary>
        private void ImportReportsByDefault(List<ReportInfo> reports)
        {
            this.FillReportsFrom(reports);
            this.FillReportsTo();

            // Redrawing of tv_To is suspended while the whole mapping is built.
            this.tv_To.BeginUpdate();

            foreach (TreeNode child in this.tv_From.Nodes)
            {
                this.AddNode(child);
            }

            foreach (List<RepInfo> list in this.ht_reportsTo.Values)
            {
                foreach (RepInfo repInfo in list)
                {
                    if (repInfo.ReportAction == TzReportAction.None)
                    {
                        repInfo.ReportAction = TzReportAction.Existing;
                    }
                }
            }

            this.tv_To.EndUpdate();
        }

        #endregion

        #region Manual methods

        /// <summary>
        /// Rebuilds the shared context menu on each right click, for the current SelectedNode. New
        /// folder is always added first. An existing report (icon 2) also gets one Override with
        /// item per unmapped source report of its type; a new report (3) gets Do not import, and an
        /// overridden one (4) gets Do not override. For an existing report with no unmapped
        /// candidate of its type, the method returns before the menu is shown at all.
        /// </summary>
        private void tv_To_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && this.tv_To.SelectedNode != null)
            {
                // The previous items' handlers are detached before the items are cleared.
                foreach (TzMenuItem mi in this.contextMenu.Items)
                {
                    mi.Click -= new EventHandler(this.menuItem_Click);
                }
                this.contextMenu.Items.Clear();

                TzMenuItem menuItem;

                menuItem = new TzMenuItem(TzLocalization.CreateText(92513, "New folder"));
                menuItem.Click += new EventHandler(this.menuNewFolder_Click);
                this.contextMenu.Items.Add(menuItem);
                
                int imageIndex = this.tv_To.SelectedNode.ImageIndex;

                switch (imageIndex)
                {
                    case 2:
                        TzReportInfo ri = (TzReportInfo)this.tv_To.SelectedNode.Tag;
                        TzReportType reportType = (TzReportType)ri["reportType"].IntValue;
                        if (!this.ht_reportsFrom.ContainsKey(reportType))
                        {
                            return;
                        }
                        List<RepInfo> list = this.ht_reportsFrom[reportType];
                        List<RepInfo> newList = new List<RepInfo>();
                        foreach (RepInfo r in list)
                        {
                            if (r.ReportAction == TzReportAction.None)
                            {
                                newList.Add(r);
                            }
                        }
                        if (newList.Count == 0)
                        {
                            return;
                        }
                        foreach (RepInfo r in newList)
                        {
                            menuItem = new TzMenuItem(TzLocalization.CreateText(95630, "Override with '{0}'", r["name"].StringTrimValue));
                            // The item carries the source record; menuItem_Click reads it back
                            // from Tag.
                            menuItem.Tag = r;
                            menuItem.Click += new EventHandler(this.menuItem_Click);
                            this.contextMenu.Items.Add(menuItem);
                        }
                        break;
                    case 3:
                        menuItem = new TzMenuItem(TzLocalization.CreateText(95631, "Do not import"));
                        menuItem.Click += new EventHandler(this.menuItem_Click);
                        this.contextMenu.Items.Add(menuItem);
                        break;
                    case 4:
                        menuItem = new TzMenuItem(TzLocalization.CreateText(95632, "Do not override"));
                        menuItem.Click += new EventHandler(this.menuItem_Click);
                        this.contextMenu.Items.Add(menuItem);
                        break;
                }

                if (this.contextMenu.Items.Count > 0)
                {
                    this.contextMenu.Show(this.tv_To, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Adds a folder with the localized default name next to or inside the selected node: after
        /// it as a sibling when it has a parent or is a root report, and as a child when it is a
        /// root folder. The new node is selected and put into label editing, with
        /// AfterCreateNewFolder raised only around BeginEdit. It is saved to the target config with
        /// the text it has at that moment.
        /// </summary>
        private void menuNewFolder_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tv_To.SelectedNode;
            // Any tag that is not a TzReportInfo, including a group tag, counts as a folder.
            bool isFolder = selectedNode.Tag == null || (selectedNode.Tag as TzReportInfo) == null;
            TreeNode newNode = new TreeNode(TzLocalization.CreateText(92513, "New Folder"));

            if (selectedNode != null && selectedNode.Parent != null)
            {
                selectedNode.Parent.Nodes.Insert(selectedNode.Parent.Nodes.IndexOf(selectedNode) + 1, newNode);
            }
            else if (selectedNode != null && selectedNode.Parent == null && !isFolder)
            {
                this.tv_To.Nodes.Insert(this.tv_To.Nodes.IndexOf(selectedNode) + 1, newNode);
            }
            else if (selectedNode != null && selectedNode.Parent == null && isFolder != false)
            {
                selectedNode.Nodes.Add(newNode);
            }
            else if (!isFolder)
            {
                this.tv_To.Nodes.Add(newNode);
            }
            else
            {
                if (this.tv_To.Nodes.Count == 0)
                {
                    return;
                }

                selectedNode = this.tv_To.Nodes[this.tv_To.Nodes.Count - 1];
                selectedNode.Expand();
                selectedNode.Nodes.Add(newNode);
            }

            this.tv_To.SelectedNode = newNode;
            this.tv_To.AfterCreateNewFolder = true;
            newNode.BeginEdit();
            this.tv_To.AfterCreateNewFolder = false;
            this.tv_To.ConfigManager.SaveNode(newNode, newNode.Text);
        }

        /// <summary>
        /// Applies a context-menu or Override drop-down choice to the selected tv_To node,
        /// dispatching on its icon, then refreshes the buttons.
        /// </summary>
        private void menuItem_Click(object sender, EventArgs e)
        {
            TreeNode selectedNode = this.tv_To.SelectedNode;
            TzReportAction reportAction = TzReportAction.New;
            TzReportInfo tzInfo = null;
            TzReportType reportType = TzReportType.NONE;
            RepInfo info = null;
            RepInfo delInfo = null;
            switch (selectedNode.ImageIndex)
            {
                case 2:
                    tzInfo = (TzReportInfo)selectedNode.Tag;
                    // The same handler serves context-menu items and Override drop-down items; in
                    // either case Tag holds the chosen source record.
                    if (sender is Control)
                    {
                        delInfo = (RepInfo)((Control)sender).Tag;
                    }
                    else
                    {
                        delInfo = (RepInfo)((ToolStripMenuItem)sender).Tag;
                    }
                    reportAction = TzReportAction.Override;

                    // A new target record is built from the node's report while the node's Tag
                    // stays as loaded. Its ID is the existing target report's ID, which the source
                    // keeps as ReportIdTo for ClearOverrideNode and FindImportNode.
                    info = new RepInfo();
                    tzInfo.CopyTo(info);

                    info.ReportAction = reportAction;
                    info.ReportIdFrom = delInfo.ID.IntValue;
                    info.TreeNode = selectedNode;
                    info.TreeNode.ImageIndex = info.TreeNode.SelectedImageIndex = 4;

                    delInfo.ReportAction = reportAction;
                    delInfo.ReportIdTo = info.ID.IntValue;

                    reportType = (TzReportType)info["reportType"].IntValue;
                    if (!this.ht_reportsTo.ContainsKey(reportType))
                    {
                        this.ht_reportsTo.Add(reportType, new List<RepInfo>());
                    }
                    this.ht_reportsTo[reportType].Add(info);
                    break;
                case 3:
                    this.ClearNewNode(selectedNode, true);
                    break;
                case 4:
                    this.ClearOverrideNode(selectedNode);
                    break;
            }

            // tv_To_AfterSelect works from SelectedNode, so empty event arguments are enough here.
            this.tv_To_AfterSelect(sender, new TreeViewEventArgs(null));
        }

        /// <summary>
        /// Walks a node collection recursively. For each report node it adds a new RepInfo, filled
        /// from the node's tag and pointing back at that node, to the list for its report type.
        /// Keys are created on first use, so a type appears only if the tree holds a report of it.
        /// </summary>
        private void FillHash(Dictionary<TzReportType, List<RepInfo>> hash, TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Tag != null && n.Tag is TzReportInfo)
                {
                    TzReportInfo ri = (TzReportInfo)n.Tag;
                    TzReportType reportType = (TzReportType)ri["reportType"].IntValue;
                    if (!hash.ContainsKey(reportType))
                    {
                        hash.Add(reportType, new List<RepInfo>());
                    }
                    RepInfo info = new RepInfo();
                    ri.CopyTo(info);
                    info.TreeNode = n;

                    hash[reportType].Add(info);
                }

                this.FillHash(hash, n.Nodes);
            }
        }

        /// <summary>
        /// Loads tv_From from the given reports, using the tree layout stored in the
        /// reportTreeConfig of fromLanguageSet. The reports are copied with CopyToSafly, and the
        /// copies are what the tree receives.
        /// </summary>
        private void FillReportsFrom(List<ReportInfo> reports)
        {
            this.tv_From.BeginUpdate();

            string xml = this.fromLanguageSet[TzRepLanguageFilter.reportTreeConfig].StringTrimValue;
            TzReportTreeConfig reportTreeConfig = new TzReportTreeConfig();
            TzConfigManager.Deserialize(reportTreeConfig, xml);
            this.tv_From.ConfigManager = new TzTreeConfigManager(reportTreeConfig);
            // Both report kinds use icon 1, matching the two-entry image list of the source tree.
            this.tv_From.ConfigManager.ReportFramesImageIndex = 1;
            this.tv_From.ConfigManager.ReportImageIndex = 1;

            List<ReportInfo> list = new List<ReportInfo>();
            ReportInfo rCopy;
            foreach (ReportInfo r in reports)
            {
                rCopy = new ReportInfo();
                r.CopyToSafly(rCopy);
                list.Add(rCopy);
            }

            this.tv_From.ConfigManager.Load(this.tv_From, this.reportGroup, list, new List<TzReportInfo>(), this.list_groupToHide);

            // Pairing records are needed only when importing; in export and delete modes the tree
            // is used only for its check boxes.
            if (this.choosedType != ChoosedType.ExportToXML && this.choosedType != ChoosedType.Delete)
            {
                this.ht_reportsFrom.Clear();
                this.FillHash(this.ht_reportsFrom, this.tv_From.Nodes);
            }

            this.tv_From.EndUpdate();
        }

        /// <summary>
        /// Reloads tv_To with the target set's reports and stored layout, and rebuilds ht_reportsTo
        /// from it. This discards every new or override node added earlier.
        /// </summary>
        private void FillReportsTo()
        {
            this.tv_To.BeginUpdate();

            object[] reports = this.systemReports.ToArray();
            List<ReportInfo> list = new List<ReportInfo>();
            foreach (ReportInfo r in reports)
            {
                list.Add(r);
            }
            this.CheckReportsToReportSet(list, false);

            TzRepLanguageDataRow repLanguage = null;
            foreach (TzRepLanguageDataRow drLanguage in this.ReportSets)
            {
                if (drLanguage.ID == this.toReportSetFID)
                {
                    repLanguage = drLanguage;
                    break;
                }
            }

            // A target set missing from ReportSets gets an empty layout string.
            string xml = repLanguage != null ? repLanguage[TzRepLanguageFilter.reportTreeConfig].StringTrimValue : "";
            TzReportTreeConfig reportTreeConfig = new TzReportTreeConfig();
            TzConfigManager.Deserialize(reportTreeConfig, xml);
            this.tv_To.ConfigManager = new TzTreeConfigManager(reportTreeConfig);
            // Target reports get icon 2, the existing-report state.
            this.tv_To.ConfigManager.ReportFramesImageIndex = 2;
            this.tv_To.ConfigManager.ReportImageIndex = 2;

            List<TzReportInfo> newReports = new List<TzReportInfo>();
            foreach (TzReportInfo r in list)
            {
                newReports.Add(r);
            }
            this.tv_To.ConfigManager.Load(this.tv_To, this.reportGroup, newReports, new List<TzReportInfo>(), this.list_groupToHide);

            this.ht_reportsTo.Clear();
            this.FillHash(this.ht_reportsTo, this.tv_To.Nodes);

            this.tv_To.EndUpdate();
        }

        /// <summary>
        /// Import modes build the default mapping. Export and delete only load the source tree and
        /// check every root; through tv_From_AfterCheck this checks every node below, provided
        /// check boxes were switched on first.
        /// </summary>
        private void FillTreesWithData(List<ReportInfo> reports)
        {
            if (this.choosedType != ChoosedType.ExportToXML && this.choosedType != ChoosedType.Delete)
            {
                this.ImportReportsByDefault(reports);
            }
            else
            {
                this.FillReportsFrom(reports);
                foreach (TreeNode node in this.tv_From.Nodes)
                {
                    node.Checked = true;
                }
            }
        }

        /// <summary>
        /// Loads the built-in report set that has the same name as the target set into fromReports
        /// and fromLanguageSet. It keeps a copy of the set's ReportString table and shows the set's
        /// name. For the ID -1 target an empty name is passed. This runs every time the restore
        /// radio is checked.
        /// </summary>
        private void LoadReportsFromResources()
        {
            this.dtReportString = null;
            string fromReportSetName = string.Empty;
            if (this.toReportSetFID != -1)
            {
                foreach (TzRepLanguageDataRow td in this.ReportSets)
                {
                    if (td.ID == this.toReportSetFID)
                    {
                        fromReportSetName = td[TzRepLanguageFilter.name].StringTrimValue;
                        break;
                    }
                }
            }

            ReportInfo info;
            // dtReportString stays null when the resource set has no ReportString table.
            DataSet ds = TzReportUtils.GetReportSetFromRecources(fromReportSetName);
            DataTable reportLanguageTable = ds.Tables["RepLanguage"];
            this.dtReportString = ds.Tables["ReportString"];
            if (this.dtReportString != null)
            {
                this.dtReportString = this.dtReportString.Copy();
            }

            this.fromLanguageSet = new TzRepLanguageDataRow();
            // The resource set's identity is taken only from exactly one RepLanguage row;
            // otherwise a placeholder with ID -1 and None labels is used.
            if (reportLanguageTable != null && reportLanguageTable.Rows.Count == 1)
            {
                this.fromLanguageSet.Import(reportLanguageTable.Rows[0]);
                if (this.fromLanguageSet[TzRepLanguageFilter.repLanguageID].IntValue == -1)
                {
                    this.fromLanguageSet["code"].Value = TzLocalization.CreateText(532800, "None");
                    this.fromLanguageSet["name"].Value = TzLocalization.CreateText(532801, "None");
                }
            }
            else
            {
                this.fromLanguageSet[TzRepLanguageFilter.repLanguageID].Value = -1;
                this.fromLanguageSet["code"].Value = TzLocalization.CreateText(532800, "None");
                this.fromLanguageSet["name"].Value = TzLocalization.CreateText(532801, "None");
            }

            DataTable reportTable = ds.Tables["Report"];
            this.fromReports = new List<ReportInfo>();
            foreach (DataRow drReport in reportTable.Rows)
            {
                info = new ReportInfo();
                info.Import(reportTable, drReport);
                this.fromReports.Add(info);
            }
            this.tb_ResourcesReportSet.Text = this.fromLanguageSet[TzRepLanguageFilter.name].StringTrimValue;
            this.CheckReportsToGroup(this.fromReports);
        }

        /// <summary>
        /// Reads a report export file into a DataSet and, when it contains a Report table, makes
        /// its reports the import source. A read error, or a file without a Report table, shows a
        /// message and returns false; fromReports, fromLanguageSet and the file box are then left
        /// unchanged, though dtReportString has already been cleared. On success the path goes into
        /// the import box, whose TextChanged handler re-evaluates Next.
        /// </summary>
        private bool ParseXMLFile(string fileName)
        {
            // The file's folder becomes the next initial directory of the open dialog.
            this.importPath = Path.GetDirectoryName(fileName);
            this.dtReportString = null;
            // Processes pending window messages before the blocking read.
            Application.DoEvents();
            bool result = false;
            DataSet localDS = new DataSet();
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are prohibited and no resolver is set, so a file with a DOCTYPE fails to
                // load and ends in the error message, and no external resources are fetched.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(fileName, settings))
                {
                    localDS.ReadXml(reader);
                }
                if (localDS.Tables.IndexOf("Report") != -1)
                {
                    result = true;
                }
            }
            catch
            {
            }
            if (result)
            {
                DataTable reportLanguageTable = localDS.Tables["RepLanguage"];
                // Without exactly one RepLanguage row, the source set is a placeholder with ID -1;
                // unlike the resource path, it gets no None labels.
                if (reportLanguageTable == null || reportLanguageTable.Rows.Count != 1)
                {
                    this.fromLanguageSet = new TzRepLanguageDataRow();
                    this.fromLanguageSet[TzRepLanguageFilter.repLanguageID].Value = -1;
                }
                else
                {
                    this.fromLanguageSet = new TzRepLanguageDataRow();
                    this.fromLanguageSet.Import(reportLanguageTable.Rows[0]);
                }

                DataTable reportTable = localDS.Tables["Report"];
                this.dtReportString = localDS.Tables["ReportString"];
                if (this.dtReportString != null)
                {
                    // Copy detaches the table from localDS. A DataTable can belong to only one
                    // DataSet, and this one is later added to resultImportDataSet.
                    this.dtReportString = this.dtReportString.Copy();
                }

                this.fromReports = new List<ReportInfo>();
                ReportInfo info;
                foreach (DataRow drReport in reportTable.Rows)
                {
                    info = new ReportInfo();
                    info.Import(reportTable, drReport);
                    this.fromReports.Add(info);
                }
                this.CheckReportsToGroup(this.fromReports);
                this.tb_FileNameImport.Text = fileName;
            }
            else
            {
                MessageBox.Show(TzLocalization.CreateText(95551, "Sorry, but XML file is not correct !"));
            }

            return result;
        }

        /// <summary>
        /// Next needs a file name in the two XML modes and a selected set in ImportFromOtherSets;
        /// restore and delete can always continue.
        /// </summary>
        private void CheckNextEnabled()
        {
            switch (this.choosedType)
            {
                case ChoosedType.ExportToXML:
                    this.wizard.NextEnabled = this.tb_FileNameExport.Text.Length > 0;
                    break;
                case ChoosedType.ImportFromOtherSets:
                    this.wizard.NextEnabled = (this.cmb_ReportSets.SelectedIndex != -1);
                    break;
                case ChoosedType.ImportFromXML:
                    this.wizard.NextEnabled = this.tb_FileNameImport.Text.Length > 0;
                    break;
                case ChoosedType.RestoreFromResources:
                    this.wizard.NextEnabled = true;
                    break;
                case ChoosedType.Delete:
                    this.wizard.NextEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Moving on by itself happens only while Next is enabled. The first time Next is disabled,
        /// autoNext is cleared for good, so later pages also stop moving on by themselves.
        /// </summary>
        private void CheckCanNextAuto()
        {
            if (this.autoNext && this.wizard.NextEnabled)
            {
                this.wizard.Next();
            }
            else
            {
                this.autoNext = false;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// A node dropped from tv_From into tv_To is mapped with its whole subtree, exactly as in
        /// the default import.
        /// </summary>
        private void tv_To_NodeFromOtherTreeDropped(TreeNode node)
        {
            this.AddNode(node);
        }

        /// <summary>
        /// Dropping a tv_To node onto tv_From undoes it. Only new reports (3), overrides (4) and
        /// icon-1 folders react; existing reports are ignored. false is passed on as the toRemove
        /// argument of DeleteNode.
        /// </summary>
        private void tv_From_NodeFromOtherTreeDropped(TreeNode node)
        {
            if (node.ImageIndex != 3 && node.ImageIndex != 4 && node.ImageIndex != 1)
            {
                return;
            }

            this.ClearNode(node, false);
        }

        /// <summary>
        /// Discards manual changes and rebuilds the trees from fromReports, narrowed to the source
        /// set. The list is copied first because fromReports may be the systemReports object
        /// itself, and the in-place filter must not shrink it.
        /// </summary>
        private void btn_Default_Click(object sender, EventArgs e)
        {
            ReportInfo[] data = this.fromReports.ToArray();
            List<ReportInfo> list = new List<ReportInfo>();
            foreach (ReportInfo r in data)
            {
                list.Add(r);
            }
            this.CheckReportsToReportSet(list, true);

            this.FillTreesWithData(list);
        }

        /// <summary>
        /// Undoes a new-report node. The source record that points at it through TreeNodeTo goes
        /// back to None, and the node is deleted through its tree with toRemove passed on. The
        /// target record is then removed from ht_reportsTo, disposed and detached from the node.
        /// </summary>
        private void ClearNewNode(TreeNode node, bool toRemove)
        {
            RepInfo info = (RepInfo)node.Tag;
            TzReportType reportType = (TzReportType)info["reportType"].IntValue;
            List<RepInfo> list = this.ht_reportsFrom[reportType];
            foreach (RepInfo r in list)
            {
                if (r.TreeNodeTo == node)
                {
                    info.TreeNode = null;

                    r.TreeNodeTo = null;
                    r.ReportAction = TzReportAction.None;
                    ((TzReportTreeBase)node.TreeView).DeleteNode(node, toRemove);
                    break;
                }
            }
            this.ht_reportsTo[reportType].Remove(info);
            info.Dispose();
            node.Tag = null;
        }

        /// <summary>
        /// Undoes an override. The node's target record goes back to Existing with no source, the
        /// source whose ReportIdTo equals the target ID goes back to None, and the icon returns to
        /// 2. A node that was moved into a mirrored folder stays where it is.
        /// </summary>
        private void ClearOverrideNode(TreeNode node)
        {
            TzReportInfo info = (TzReportInfo)node.Tag;
            TzReportType reportType = (TzReportType)info["reportType"].IntValue;
            List<RepInfo> listTo = this.ht_reportsTo[reportType];
            List<RepInfo> listFrom = this.ht_reportsFrom[reportType];
            foreach (RepInfo rTo in listTo)
            {
                if (rTo.TreeNode == node)
                {
                    foreach (RepInfo rFrom in listFrom)
                    {
                        if (rFrom.ReportIdTo == rTo.ID.IntValue)
                        {
                            rTo.ReportAction = TzReportAction.Existing;
                            rTo.ReportIdFrom = -1;

                            rFrom.TreeNodeTo = null;
                            rFrom.ReportAction = TzReportAction.None;
                            rFrom.ReportIdTo = -1;

                            node.ImageIndex = node.SelectedImageIndex = 2;
                            break;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Returns index plus the number of nodes in the subtree, the node itself included, whose
        /// icon is not 3. When toRemove is true, icon-3 nodes are removed from the tree as they are
        /// passed. Example: a folder holding two new reports gives 1; a folder holding one new
        /// report and one overridden report gives 2.
        /// </summary>
        private int FindOverrideableNodeCount(TreeNode node, int index, bool toRemove)
        {
            int count = index;
            foreach (TreeNode n in node.Nodes)
            {
                count += this.FindOverrideableNodeCount(n, 0, toRemove);
            }

            if (node.ImageIndex != 3)
            {
                ++count;
            }
            else
            {
                if (toRemove)
                {
                    node.Remove();
                }
            }

            return count;
        }

        /// <summary>
        /// Reverts a tv_To subtree toward the target's stored state. New reports are unlinked and
        /// removed, overrides go back to existing, and an icon-1 folder is removed when its subtree
        /// holds nothing but new reports. After the children are cleared, any icon-3 nodes still
        /// under such a folder are removed as well.
        /// </summary>
        private void ClearNode(TreeNode node, bool toRemove)
        {
            bool toCheckNeedRemove = false;

            if (node.ImageIndex == 3 && node.Tag != null)
            {
                this.ClearNewNode(node, toRemove);
                toCheckNeedRemove = true;
            }
            else if (node.ImageIndex == 4 && node.Tag != null)
            {
                this.ClearOverrideNode(node);
            }
            else if (node.ImageIndex == 1)
            {
                // A count below 2 means the folder itself is the only node in its subtree that is
                // not a new report.
                int count = this.FindOverrideableNodeCount(node, 0, false);
                if (count < 2)
                {
                    toCheckNeedRemove = true;
                }
            }

            foreach (TreeNode child in node.Nodes)
            {
                this.ClearNode(child, toRemove);
            }

            if (node.ImageIndex == 1)
            {
                this.FindOverrideableNodeCount(node, 0, true);
            }

            if (toCheckNeedRemove)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// In export and delete modes this unchecks every root, which clears all check boxes
        /// through the AfterCheck cascade. In import modes every mapping is undone and tv_To is
        /// then reloaded from the target set's stored layout, so moved nodes and added folders are
        /// gone as well.
        /// </summary>
        private void btn_ClearAll_Click(object sender, EventArgs e)
        {
            if (this.choosedType == ChoosedType.ExportToXML || this.choosedType == ChoosedType.Delete)
            {
                foreach (TreeNode node in this.tv_From.Nodes)
                {
                    node.Checked = false;
                }
            }
            else
            {
                foreach (TreeNode node in this.tv_To.Nodes)
                {
                    this.ClearNode(node, false);
                }
                this.FillReportsTo();
            }
        }

        /// <summary>
        /// Clears the selected subtree, passing true as toRemove, and then refreshes the buttons.
        /// </summary>
        private void btn_Clear_Click(object sender, EventArgs e)
        {
            if (this.tv_To.SelectedNode != null)
            {
                this.ClearNode(this.tv_To.SelectedNode, true);
            }
            this.tv_To_AfterSelect(sender, new TreeViewEventArgs(null));
        }

        /// <summary>
        /// Recomputes the action buttons from SelectedNode and ignores the event arguments, which
        /// lets other handlers call it with empty ones. Clear is enabled for new reports, overrides
        /// and icon-1 folders. Override gets one drop-down item per unmapped source report of the
        /// selected existing report's type.
        /// </summary>
        private void tv_To_AfterSelect(object sender, TreeViewEventArgs e)
        {
            foreach (ToolStripItem mi in this.btn_Override.Items)
            {
                mi.Click -= new EventHandler(this.menuItem_Click);
            }
            this.btn_Override.Items.Clear();

            bool toOverride = false;
            bool toClear = false;

            if (this.tv_To.SelectedNode != null)
            {
                int n = this.tv_To.SelectedNode.ImageIndex;
                if (n == 3 || n == 4 || n == 1)
                {
                    toClear = true;
                }
                else if (n == 2)
                {
                    TzReportInfo ri = (TzReportInfo)this.tv_To.SelectedNode.Tag;
                    TzReportType reportType = (TzReportType)ri["reportType"].IntValue;
                    if (this.ht_reportsFrom.ContainsKey(reportType))
                    {
                        List<RepInfo> list = this.ht_reportsFrom[reportType];
                        List<RepInfo> newList = new List<RepInfo>();
                        foreach (RepInfo r in list)
                        {
                            if (r.ReportAction == TzReportAction.None)
                            {
                                newList.Add(r);
                            }
                        }
                        if (newList.Count > 0)
                        {
                            toOverride = true;
                            foreach (RepInfo r in newList)
                            {
                                ToolStripMenuItem btn = new ToolStripMenuItem(r["name"].StringTrimValue);
                                btn.Tag = r;
                                btn.Click += new EventHandler(this.menuItem_Click);
                                this.btn_Override.Items.Add(btn);
                            }
                        }
                    }
                }
            }

            this.btn_Override.Enabled = toOverride;
            this.btn_Clear.Enabled = toClear;
        }

        /// <summary>
        /// Shared by both file boxes. A blank box of the active mode returns early, so Next is not
        /// re-evaluated then. In ImportFromXML mode, ParseReportSets only clears the combo.
        /// </summary>
        private void tb_FileName_TextChanged(object sender, EventArgs e)
        {
            if (this.choosedType == ChoosedType.ImportFromXML && this.tb_FileNameImport.Text.Trim().Length == 0)
            {
                return;
            }
            if (this.choosedType == ChoosedType.ExportToXML && this.tb_FileNameExport.Text.Trim().Length == 0)
            {
                return;
            }

            if (this.choosedType == ChoosedType.ImportFromXML)
            {
                this.ParseReportSets();
            }
            
            this.CheckNextEnabled();
        }

        /// <summary>
        /// Shared by both browse buttons. The mode chooses between a save dialog for export and an
        /// open dialog whose file is parsed at once. The import box is read-only and filled only by
        /// ParseXMLFile, so in that mode only a readable file can enable Next.
        /// </summary>
        private void btn_FileName_Click(object sender, EventArgs e)
        {
            if (this.choosedType == ChoosedType.ExportToXML)
            {
                SaveFileDialog sDialog = new SaveFileDialog();
                sDialog.InitialDirectory = this.exportPath;
                sDialog.Title = TzLocalization.CreateText(95553, "Export Reports");
                sDialog.Filter = "xml files (*.xml)|*.xml";
                sDialog.FilterIndex = 2;
                sDialog.RestoreDirectory = true;
                if (sDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.tb_FileNameExport.Text = sDialog.FileName;
                }
            }
            else
            {
                OpenFileDialog oDialog = new OpenFileDialog();
                oDialog.InitialDirectory = this.importPath;
                oDialog.Title = TzLocalization.CreateText(95552, "Import Reports");
                oDialog.Filter = "xml files (*.xml)|*.xml";
                oDialog.FilterIndex = 2;
                oDialog.RestoreDirectory = true;
                if (oDialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.ParseXMLFile(oDialog.FileName);
                }
            }
        }

        private void cmb_ReportSets_TextChanged(object sender, EventArgs e)
        {
            this.CheckNextEnabled();
        }

        /// <summary>
        /// Each radio change raises this twice: once for the radio losing its check and once for
        /// the one gaining it. The losing side only clears its own file box. The gaining side
        /// derives choosedType from whichever radio is now checked, enables just the inputs of that
        /// mode and refills the set combo.
        /// </summary>
        private void rb_Choose_CheckedChanged(object sender, EventArgs e)
        {
            if (!(sender as TzRadioButton).Checked)
            {
                TzRadioButton rb = sender as TzRadioButton;
                if (rb == this.rb_ExportToXML)
                {
                    this.tb_FileNameExport.Text = string.Empty;
                }
                if (rb == this.rb_ImportFromXML)
                {
                    this.tb_FileNameImport.Text = string.Empty;
                }
                return;
            }
            
            else if ((sender as TzRadioButton).Checked)
            {
                this.cmb_ReportSets.Items.Clear();
                bool toParseRS = true;
                if (this.rb_ExportToXML.Checked)
                {
                    this.choosedType = ChoosedType.ExportToXML;
                }
                else if (this.rb_DeleteReports.Checked)
                {
                    this.choosedType = ChoosedType.Delete;
                }
                else if (this.rb_importFromOtherSet.Checked)
                {
                    this.choosedType = ChoosedType.ImportFromOtherSets;
                }
                else if (this.rb_ImportFromXML.Checked)
                {
                    toParseRS = false;
                    this.choosedType = ChoosedType.ImportFromXML;
                }
                else
                {
                    // Any other radio is the restore radio, and the resource set is reloaded every
                    // time it is checked.
                    this.choosedType = ChoosedType.RestoreFromResources;
                    this.LoadReportsFromResources();
                }

                this.btn_FileNameExport.Enabled = this.lbl_SelectFileExport.Enabled = this.tb_FileNameExport.Enabled =
                    (this.choosedType == ChoosedType.ExportToXML);
                this.btn_FileNameImport.Enabled = this.lbl_SelectFileImport.Enabled = this.tb_FileNameImport.Enabled =
                    (this.choosedType == ChoosedType.ImportFromXML);
                this.lbl_ChooseReportSet.Enabled = this.cmb_ReportSets.Enabled =
                    (this.choosedType == ChoosedType.ImportFromOtherSets);
                this.tb_ResourcesReportSet.Enabled = (this.choosedType == ChoosedType.RestoreFromResources);
                // Only the active file box gets a white background.
                this.tb_FileNameImport.BackColor = this.tb_FileNameImport.Enabled ? Color.White : SystemColors.Control;
                this.tb_FileNameExport.BackColor = this.tb_FileNameExport.Enabled ? Color.White : SystemColors.Control;

                if (toParseRS)
                {
                    this.ParseReportSets();
                }
            }
            this.CheckNextEnabled();
        }

        /// <summary>
        /// Prepares the main page for the chosen mode. Export and delete work on the target set's
        /// own reports: tv_From gets check boxes and the full width, tv_To and the pairing buttons
        /// are hidden, and the target set becomes the source. ImportFromOtherSets takes its source
        /// set from the combo. XML and resource modes keep the source loaded earlier. The trees are
        /// then filled through btn_Default_Click.
        /// </summary>
        private void page_Choose_CloseFromNext(object sender, PageEventArgs e)
        {
            bool toRemoveManage = this.choosedType == ChoosedType.ExportToXML || this.choosedType == ChoosedType.Delete;
            this.btn_Clear.Visible = !toRemoveManage;
            this.btn_Override.Visible = !toRemoveManage;
            this.btn_Clear.Enabled = false;
            this.btn_Override.Enabled = false;

            if (this.choosedType == ChoosedType.ImportFromOtherSets)
            {
                this.fromLanguageSet = (TzRepLanguageDataRow)this.cmb_ReportSets.SelectedItem;
            }
            else if (toRemoveManage)
            {
                foreach (TzRepLanguageDataRow td in this.ReportSets)
                {
                    if (td.ID == this.toReportSetFID)
                    {
                        this.fromLanguageSet = td;
                        break;
                    }
                }
            }

            this.gb_ReportsTo.Visible = !toRemoveManage;
            // Check boxes must be on before the trees are filled, because FillTreesWithData checks
            // the roots.
            this.tv_From.CheckBoxes = toRemoveManage;
            if (toRemoveManage)
            {
                gb_ReportsFrom.Dock = DockStyle.Fill;
            }
            else
            {
                gb_ReportsFrom.Dock = DockStyle.Left;
                gb_ReportsFrom.Width = 250;
            }

            if (toRemoveManage || this.choosedType == ChoosedType.ImportFromOtherSets)
            {
                // fromReports then refers to the systemReports object itself; btn_Default_Click
                // filters a copy, so this list keeps all target-database reports.
                this.fromReports = this.systemReports;
            }

            this.btn_Default_Click(sender, EventArgs.Empty);

            // Once the trees are built, Back is locked when the wizard moves on by itself or when
            // the caller disallowed going back.
            if (this.autoNext || !this.isBackAllow)
            {
                this.wizard.BackEnabled = false;
            }
        }

        #endregion

        #region page_Main

        /// <summary>
        /// Adds a row of (report ID, source set ID, include-text flag) for each checked report node
        /// in the subtree; folders are walked but add no rows.
        /// </summary>
        private void FindExportNode(DataTable dt, TreeNode node)
        {
            if (node.Checked && node.Tag != null && node.Tag is TzReportInfo)
            {
                TzReportInfo info = (TzReportInfo)node.Tag;
                dt.Rows.Add(new object[] { info.ID.IntValue, this.fromLanguageSet.ID, this.chb_ImportTextVariables.Checked });
            }

            foreach (TreeNode child in node.Nodes)
            {
                this.FindExportNode(dt, child);
            }
        }

        /// <summary>
        /// Adds rows for each target report node that receives a source report. An ImportItem row
        /// links source report and set to target report and set, with target ID -1 for a new
        /// report. Example: source report 17 of set 2 imported as new into set 5 gives (17, 2, -1,
        /// 5); overriding target report 40 instead gives (17, 2, 40, 5). XML and resource imports
        /// also add a Report row with the source body; in other modes dtReport is null and is not
        /// touched. Existing reports left alone add nothing.
        /// </summary>
        private void FindImportNode(DataTable dtReport, DataTable dtItem, TreeNode node)
        {
            bool addReport = this.choosedType == ChoosedType.ImportFromXML || this.choosedType == ChoosedType.RestoreFromResources;

            if (node.Tag != null && (node.Tag is TzReportInfo || node.Tag is RepInfo))
            {
                DataRow r = null;
                RepInfo repInfo;

                // RepInfo derives from TzReportInfo, so this test must come before the
                // TzReportInfo one; RepInfo tags mark the new nodes that AddNode created.
                if (node.Tag is RepInfo)
                {
                    repInfo = (RepInfo)node.Tag;

                    TzReportType reportType = (TzReportType)repInfo["reportType"].IntValue;
                    List<RepInfo> list = this.ht_reportsFrom[reportType];
                    RepInfo repInfoFrom = null;
                    foreach (RepInfo r1 in list)
                    {
                        if (r1.TreeNodeTo == node)
                        {
                            repInfoFrom = r1;
                            break;
                        }
                    }

                    if (addReport)
                    {
                        r = dtReport.NewRow();
                        r["reportID"] = repInfoFrom["reportID"].IntValue;
                        r["repLanguageFID"] = this.fromLanguageSet.ID;
                        r["name"] = repInfoFrom["name"].StringValue;
                        r["reportType"] = repInfoFrom["reportType"].IntValue;
                        r["reportBody"] = repInfoFrom["reportBody"].StringValue;
                        dtReport.Rows.Add(r);
                    }

                    r = dtItem.NewRow();
                    r["sourceReportFID"] = repInfoFrom["reportID"].IntValue;
                    r["sourceRepLanguageFID"] = this.fromLanguageSet.ID;
                    r["targetReportFID"] = repInfo.ID.IntValue;
                    r["targetRepLanguageFID"] = this.toReportSetFID;
                    dtItem.Rows.Add(r);
                }
                else if (node.Tag is TzReportInfo)
                {
                    // Any other report tag is an existing target report. It adds rows only when a
                    // source record names its ID in ReportIdTo, that is, when it is overridden.
                    TzReportInfo ri = (TzReportInfo)node.Tag;

                    TzReportType reportType = (TzReportType)ri["reportType"].IntValue;
                    if (this.ht_reportsFrom.ContainsKey(reportType))
                    {
                        List<RepInfo> list = this.ht_reportsFrom[reportType];
                        RepInfo repInfoFrom = null;
                        foreach (RepInfo r1 in list)
                        {
                            if (r1.ReportIdTo == ri.ID.IntValue)
                            {
                                repInfoFrom = r1;
                                break;
                            }
                        }

                        if (repInfoFrom != null)
                        {
                            if (addReport)
                            {
                                r = dtReport.NewRow();
                                r["reportID"] = repInfoFrom["reportID"].IntValue;
                                r["repLanguageFID"] = this.fromLanguageSet.ID;
                                r["name"] = repInfoFrom["name"].StringValue;
                                r["reportType"] = repInfoFrom["reportType"].IntValue;
                                r["reportBody"] = repInfoFrom["reportBody"].StringValue;
                                dtReport.Rows.Add(r);
                            }

                            r = dtItem.NewRow();
                            r["sourceReportFID"] = repInfoFrom["reportID"].IntValue;
                            r["sourceRepLanguageFID"] = this.fromLanguageSet.ID;
                            r["targetReportFID"] = ri.ID.IntValue;
                            r["targetRepLanguageFID"] = this.toReportSetFID;
                            dtItem.Rows.Add(r);
                        }
                    }
                }
            }

            foreach (TreeNode child in node.Nodes)
            {
                this.FindImportNode(dtReport, dtItem, child);
            }
        }

        /// <summary>
        /// Collects the IDs of checked report nodes and removes every checked node, folders
        /// included, from the tree config, so the saved layout drops them.
        /// </summary>
        private void ParseTreeForDelete(DataTable dt, TreeNode node)
        {
            if (node.Checked)
            {
                if (node.Tag != null && node.Tag is TzReportInfo)
                {
                    int reportID = (node.Tag as TzReportInfo).ID.IntValue;
                    dt.Rows.Add(new object[] { reportID });
                }
                this.tv_From.ConfigManager.DeleteNode(node);
            }

            foreach (TreeNode child in node.Nodes)
            {
                this.ParseTreeForDelete(dt, child);
            }
        }

        /// <summary>
        /// Turns the final page into the result tables of the chosen mode; only that mode's result
        /// properties are set.
        /// </summary>
        private void page_Main_CloseFromNext(object sender, PageEventArgs e)
        {
            DataTable dt = null;

            if (this.choosedType == ChoosedType.Delete)
            {
                this.resultDeleteDataTable = new System.Data.DataTable("Report");
                this.resultDeleteDataTable.Columns.Add("reportID", typeof(int));
                foreach (TreeNode node in this.tv_From.Nodes)
                {
                    this.ParseTreeForDelete(this.resultDeleteDataTable, node);
                }
                this.tv_From.ConfigManager.Save(this.tv_From);
                TzReportTreeConfig treeConfig = this.tv_From.ConfigManager.reportTreeConfig;

                string xml = TzConfigManager.Serialize(treeConfig);
                this.fromLanguageSet[TzRepLanguageFilter.reportTreeConfig].Value = xml;
                this.resultConfigDataTable = this.fromLanguageSet.ExportToDataTable();
                // The None labels of the ID -1 set are for display only and are blanked in the
                // returned row.
                if (this.fromLanguageSet.ID == -1)
                {
                    this.resultConfigDataTable.Rows[0]["code"] = "";
                    this.resultConfigDataTable.Rows[0]["name"] = "";
                }
                return;
            }

            if (this.choosedType == ChoosedType.ExportToXML)
            {
                this.resultExportDataSet = new DataSet();
                dt = this.resultExportDataSet.Tables.Add("Report");
                dt.Columns.Add("reportID", typeof(int));
                dt.Columns.Add("repLanguageFID", typeof(int));
                dt.Columns.Add("exportString", typeof(bool));
                foreach (TreeNode node in this.tv_From.Nodes)
                {
                    this.FindExportNode(dt, node);
                }

                // Export serializes the source layout as loaded, without calling Save first.
                this.fromLanguageSet[TzRepLanguageFilter.reportTreeConfig].Value = TzConfigManager.Serialize(this.tv_From.ConfigManager.reportTreeConfig);
                dt = this.fromLanguageSet.ExportToDataTable();
                if (this.fromLanguageSet.ID == -1)
                {
                    dt.Rows[0]["code"] = "";
                    dt.Rows[0]["name"] = "";
                }
                this.resultExportDataSet.Tables.Add(dt);
            }
            else
            {
                this.resultImportDataSet = new DataSet();
                // Report and ReportImportSettings tables exist only for XML and resource imports.
                // overwriteStrings is true only when a ReportString table came with the source and
                // the checkbox is checked.
                if (this.choosedType == ChoosedType.ImportFromXML || this.choosedType == ChoosedType.RestoreFromResources)
                {
                    dt = this.resultImportDataSet.Tables.Add("Report");
                    dt.Columns.Add("reportID", typeof(int));
                    dt.Columns.Add("repLanguageFID", typeof(int));
                    dt.Columns.Add("name", typeof(string));
                    dt.Columns.Add("reportType", typeof(int));
                    dt.Columns.Add("reportBody", typeof(string));
                    dt = this.resultImportDataSet.Tables.Add("ReportImportSettings");
                    dt.Columns.Add("overwriteStrings", typeof(bool));
                    dt.Rows.Add(new object[] { this.dtReportString != null && this.chb_ImportTextVariables.Checked });
                }

                dt = this.resultImportDataSet.Tables.Add("ImportItem");
                dt.Columns.Add("sourceReportFID", typeof(int));
                dt.Columns.Add("sourceRepLanguageFID", typeof(int));
                dt.Columns.Add("targetReportFID", typeof(int));
                dt.Columns.Add("targetRepLanguageFID", typeof(int));

                foreach (TreeNode node in this.tv_To.Nodes)
                {
                    // Tables["Report"] is null when importing from another set; FindImportNode
                    // writes to it only in the modes that created it.
                    this.FindImportNode(this.resultImportDataSet.Tables["Report"], dt, node);
                }

                TzRepLanguageDataRow repLanguage = null;
                string version = this.choosedType == ChoosedType.RestoreFromResources ? this.fromLanguageSet[TzRepLanguageFilter.version].StringTrimValue : "";
                foreach (TzRepLanguageDataRow td in this.ReportSets)
                {
                    if (td.ID == this.toReportSetFID)
                    {
                        repLanguage = td;
                        break;
                    }
                }

                // A restore copies the resource set's version string into the target set row.
                if (this.choosedType == ChoosedType.RestoreFromResources)
                {
                    repLanguage[TzRepLanguageFilter.version].Value = version;
                }

                if (repLanguage == null)
                {
                    throw new Exception("Internal!");
                }
                if (repLanguage.ID == -1)
                {
                    repLanguage[TzRepLanguageFilter.code].Value = string.Empty;
                    repLanguage[TzRepLanguageFilter.name].Value = string.Empty;
                }
                // The edited target layout is saved, serialized and stored in the target set row,
                // which is returned as its own table.
                this.tv_To.ConfigManager.Save(this.tv_To);
                repLanguage[TzRepLanguageFilter.reportTreeConfig].Value = TzConfigManager.Serialize(this.tv_To.ConfigManager.reportTreeConfig);

                dt = repLanguage.ExportToDataTable();
                this.resultImportDataSet.Tables.Add(dt);
                // The detached ReportString copy is added to the result as well.
                if (this.dtReportString != null)
                {
                    this.resultImportDataSet.Tables.Add(this.dtReportString);
                }
            }
        }

        /// <summary>
        /// The text-variables checkbox is shown for export, XML import and restore. For the two
        /// imports it is disabled and unchecked when the source had no ReportString table, and its
        /// text differs between export and import. Back is then disabled when the wizard moves on
        /// by itself or going back is not allowed, and moving on by itself is tried again from this
        /// last page.
        /// </summary>
        private void page_Main_ShowFromNext(object sender, EventArgs e)
        {
            this.chb_ImportTextVariables.Visible = this.choosedType == ChoosedType.ExportToXML ||
                this.choosedType == ChoosedType.ImportFromXML || this.choosedType == ChoosedType.RestoreFromResources;
            if (this.chb_ImportTextVariables.Visible)
            {
                if (this.dtReportString == null && this.choosedType != ChoosedType.ExportToXML)
                {
                    this.chb_ImportTextVariables.Enabled = false;
                    this.chb_ImportTextVariables.Checked = false;
                }
                else
                {
                    this.chb_ImportTextVariables.Enabled = true;
                }
                this.chb_ImportTextVariables.TextID = this.choosedType == ChoosedType.ExportToXML ? 95636 : 95637;
            }

            if (this.autoNext || !this.isBackAllow)
            {
                this.wizard.BackEnabled = false;
            }
            this.CheckCanNextAuto();
        }

        /// <summary>
        /// Sets every descendant's check state to isChecked. Each assignment raises AfterCheck for
        /// that child, so tv_From_AfterCheck repeats the cascade from it; the final states are the
        /// same.
        /// </summary>
        private void CheckTreeNode(TreeNode node, bool isChecked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = isChecked;
                this.CheckTreeNode(child, isChecked);
            }
        }

        /// <summary>
        /// Cascades a check or uncheck to the node's subtree; this is how checking the roots
        /// selects everything in export and delete modes.
        /// </summary>
        private void tv_From_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (e.Node != null)
            {
                this.CheckTreeNode(e.Node, e.Node.Checked);
            }
        }

        #endregion

        #region Designer

        /// <summary>
        /// Designer layout. The wizard holds page_Choose and then page_Main, the finish page. All
        /// five radios share rb_Choose_CheckedChanged, both file boxes share
        /// tb_FileName_TextChanged, and both browse buttons share btn_FileName_Click. Clear and
        /// Override start hidden and disabled. tv_To allows label editing, and both trees accept
        /// drops.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TzFormReportManagement));
            this.wizard = new TzWizard();
            this.page_Choose = new TzWizardPage();
            this.gb_ChooseAction = new TzGroupBox();
            this.rb_DeleteReports = new TzRadioButton();
            this.tb_ResourcesReportSet = new TzTextBox();
            this.btn_FileNameExport = new TzButton();
            this.tb_FileNameExport = new TzTextBox();
            this.lbl_SelectFileExport = new TzLabel();
            this.lbl_ChooseReportSet = new TzLabel();
            this.btn_FileNameImport = new TzButton();
            this.cmb_ReportSets = new TzComboBox();
            this.tb_FileNameImport = new TzTextBox();
            this.lbl_SelectFileImport = new TzLabel();
            this.rb_RestoreResources = new TzRadioButton();
            this.rb_importFromOtherSet = new TzRadioButton();
            this.rb_ExportToXML = new TzRadioButton();
            this.rb_ImportFromXML = new TzRadioButton();
            this.page_Main = new TzWizardPage();
            this.gb_Main_Grid = new TzGroupBox();
            this.gb_ReportsTo = new TzGroupBox();
            this.tv_To = new TzReportTree();
            this.gb_ReportsFrom = new TzGroupBox();
            this.tv_From = new TzReportTree();
            this.gb_Main_Action = new TzGroupBox();
            this.btn_Clear = new TzButton();
            this.btn_Override = new TzPopupButton();
            this.btn_ClearAll = new TzButton();
            this.btn_Default = new TzButton();
            this.chb_ImportTextVariables = new TzCheckBox();
            this.wizard.SuspendLayout();
            this.page_Choose.SuspendLayout();
            this.gb_ChooseAction.SuspendLayout();
            this.page_Main.SuspendLayout();
            this.gb_Main_Grid.SuspendLayout();
            this.gb_ReportsTo.SuspendLayout();
            this.gb_ReportsFrom.SuspendLayout();
            this.gb_Main_Action.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.page_Main);
            this.wizard.Controls.Add(this.page_Choose);
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.wizard.Location = new Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new TzWizardPage[] {
            this.page_Choose,
            this.page_Main});
            this.wizard.Size = new Size(592, 466);
            this.wizard.TabIndex = 0;
            // 
            // page_Choose
            // 
            this.page_Choose.Controls.Add(this.gb_ChooseAction);
            this.page_Choose.Dock = DockStyle.Fill;
            this.page_Choose.IsFinishPage = false;
            this.page_Choose.Location = new Point(0, 0);
            this.page_Choose.Name = "page_Choose";
            this.page_Choose.Size = new Size(592, 418);
            this.page_Choose.TabIndex = 1;
            this.page_Choose.CloseFromNext += new PageEventHandler(this.page_Choose_CloseFromNext);
            // 
            // gb_ChooseAction
            // 
            this.gb_ChooseAction.Controls.Add(this.rb_DeleteReports);
            this.gb_ChooseAction.Controls.Add(this.tb_ResourcesReportSet);
            this.gb_ChooseAction.Controls.Add(this.btn_FileNameExport);
            this.gb_ChooseAction.Controls.Add(this.tb_FileNameExport);
            this.gb_ChooseAction.Controls.Add(this.lbl_SelectFileExport);
            this.gb_ChooseAction.Controls.Add(this.lbl_ChooseReportSet);
            this.gb_ChooseAction.Controls.Add(this.btn_FileNameImport);
            this.gb_ChooseAction.Controls.Add(this.cmb_ReportSets);
            this.gb_ChooseAction.Controls.Add(this.tb_FileNameImport);
            this.gb_ChooseAction.Controls.Add(this.lbl_SelectFileImport);
            this.gb_ChooseAction.Controls.Add(this.rb_RestoreResources);
            this.gb_ChooseAction.Controls.Add(this.rb_importFromOtherSet);
            this.gb_ChooseAction.Controls.Add(this.rb_ExportToXML);
            this.gb_ChooseAction.Controls.Add(this.rb_ImportFromXML);
            this.gb_ChooseAction.Dock = DockStyle.Fill;
            this.gb_ChooseAction.Location = new Point(0, 0);
            this.gb_ChooseAction.Name = "gb_ChooseAction";
            this.gb_ChooseAction.Size = new Size(592, 418);
            this.gb_ChooseAction.TabIndex = 1;
            this.gb_ChooseAction.TabStop = false;
            this.gb_ChooseAction.Text = "Choose Action";
            // 
            // rb_DeleteReports
            // 
            this.rb_DeleteReports.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rb_DeleteReports.Location = new Point(9, 262);
            this.rb_DeleteReports.Name = "rb_DeleteReports";
            this.rb_DeleteReports.Size = new Size(567, 17);
            this.rb_DeleteReports.TabIndex = 13;
            this.rb_DeleteReports.TabStop = true;
            this.rb_DeleteReports.Text = "Delete Reports";
            this.rb_DeleteReports.TextID = 0;
            this.rb_DeleteReports.UseVisualStyleBackColor = true;
            this.rb_DeleteReports.CheckedChanged += new EventHandler(this.rb_Choose_CheckedChanged);
            // 
            // tb_ResourcesReportSet
            // 
            this.tb_ResourcesReportSet.AllowPaste = true;
            this.tb_ResourcesReportSet.Location = new Point(199, 165);
            this.tb_ResourcesReportSet.Name = "tb_ResourcesReportSet";
            this.tb_ResourcesReportSet.ReadOnly = true;
            this.tb_ResourcesReportSet.Size = new Size(146, 21);
            this.tb_ResourcesReportSet.TabIndex = 12;
            this.tb_ResourcesReportSet.TabStop = false;
            // 
            // btn_FileNameExport
            // 
            this.btn_FileNameExport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_FileNameExport.BackColor = SystemColors.Control;
            this.btn_FileNameExport.Location = new Point(536, 221);
            this.btn_FileNameExport.Name = "btn_FileNameExport";
            this.btn_FileNameExport.Size = new Size(44, 23);
            this.btn_FileNameExport.TabIndex = 11;
            this.btn_FileNameExport.Text = "...";
            this.btn_FileNameExport.TextID = 0;
            this.btn_FileNameExport.TooltipText = "";
            this.btn_FileNameExport.UseVisualStyleBackColor = true;
            this.btn_FileNameExport.Click += new EventHandler(this.btn_FileName_Click);
            // 
            // tb_FileNameExport
            // 
            this.tb_FileNameExport.AllowPaste = true;
            this.tb_FileNameExport.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tb_FileNameExport.Enabled = false;
            this.tb_FileNameExport.Location = new Point(199, 223);
            this.tb_FileNameExport.Name = "tb_FileNameExport";
            this.tb_FileNameExport.ReadOnly = true;
            this.tb_FileNameExport.Size = new Size(331, 21);
            this.tb_FileNameExport.TabIndex = 10;
            this.tb_FileNameExport.TabStop = false;
            this.tb_FileNameExport.TextChanged += new EventHandler(this.tb_FileName_TextChanged);
            // 
            // lbl_SelectFileExport
            // 
            this.lbl_SelectFileExport.AutoEllipsis = true;
            this.lbl_SelectFileExport.Location = new Point(51, 226);
            this.lbl_SelectFileExport.Name = "lbl_SelectFileExport";
            this.lbl_SelectFileExport.Size = new Size(101, 13);
            this.lbl_SelectFileExport.TabIndex = 9;
            this.lbl_SelectFileExport.Text = "Select File";
            this.lbl_SelectFileExport.TextID = 0;
            this.lbl_SelectFileExport.TooltipText = "";
            // 
            // lbl_ChooseReportSet
            // 
            this.lbl_ChooseReportSet.AutoEllipsis = true;
            this.lbl_ChooseReportSet.Location = new Point(51, 106);
            this.lbl_ChooseReportSet.Name = "lbl_ChooseReportSet";
            this.lbl_ChooseReportSet.Size = new Size(128, 13);
            this.lbl_ChooseReportSet.TabIndex = 4;
            this.lbl_ChooseReportSet.Text = "Choose Report Set";
            this.lbl_ChooseReportSet.TextAlign = ContentAlignment.MiddleLeft;
            this.lbl_ChooseReportSet.TextID = 0;
            this.lbl_ChooseReportSet.TooltipText = "";
            // 
            // btn_FileNameImport
            // 
            this.btn_FileNameImport.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_FileNameImport.BackColor = SystemColors.Control;
            this.btn_FileNameImport.Location = new Point(536, 41);
            this.btn_FileNameImport.Name = "btn_FileNameImport";
            this.btn_FileNameImport.Size = new Size(44, 23);
            this.btn_FileNameImport.TabIndex = 8;
            this.btn_FileNameImport.Text = "...";
            this.btn_FileNameImport.TextID = 0;
            this.btn_FileNameImport.TooltipText = "";
            this.btn_FileNameImport.UseVisualStyleBackColor = true;
            this.btn_FileNameImport.Click += new EventHandler(this.btn_FileName_Click);
            // 
            // cmb_ReportSets
            // 
            this.cmb_ReportSets.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmb_ReportSets.FormattingEnabled = true;
            this.cmb_ReportSets.IsLocalizableItems = true;
            this.cmb_ReportSets.Location = new Point(199, 103);
            this.cmb_ReportSets.Name = "cmb_ReportSets";
            this.cmb_ReportSets.Size = new Size(146, 21);
            this.cmb_ReportSets.TabIndex = 3;
            this.cmb_ReportSets.TextChanged += new EventHandler(this.cmb_ReportSets_TextChanged);
            // 
            // tb_FileNameImport
            // 
            this.tb_FileNameImport.AllowPaste = true;
            this.tb_FileNameImport.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tb_FileNameImport.Enabled = false;
            this.tb_FileNameImport.Location = new Point(199, 43);
            this.tb_FileNameImport.Name = "tb_FileNameImport";
            this.tb_FileNameImport.ReadOnly = true;
            this.tb_FileNameImport.Size = new Size(331, 21);
            this.tb_FileNameImport.TabIndex = 7;
            this.tb_FileNameImport.TabStop = false;
            this.tb_FileNameImport.TextChanged += new EventHandler(this.tb_FileName_TextChanged);
            // 
            // lbl_SelectFileImport
            // 
            this.lbl_SelectFileImport.AutoEllipsis = true;
            this.lbl_SelectFileImport.Location = new Point(51, 46);
            this.lbl_SelectFileImport.Name = "lbl_SelectFileImport";
            this.lbl_SelectFileImport.Size = new Size(101, 13);
            this.lbl_SelectFileImport.TabIndex = 5;
            this.lbl_SelectFileImport.Text = "Select File";
            this.lbl_SelectFileImport.TextID = 0;
            this.lbl_SelectFileImport.TooltipText = "";
            // 
            // rb_RestoreResources
            // 
            this.rb_RestoreResources.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rb_RestoreResources.Location = new Point(9, 142);
            this.rb_RestoreResources.Name = "rb_RestoreResources";
            this.rb_RestoreResources.Size = new Size(567, 17);
            this.rb_RestoreResources.TabIndex = 4;
            this.rb_RestoreResources.TabStop = true;
            this.rb_RestoreResources.Text = "Restore From Resources";
            this.rb_RestoreResources.TextID = 0;
            this.rb_RestoreResources.UseVisualStyleBackColor = true;
            this.rb_RestoreResources.CheckedChanged += new EventHandler(this.rb_Choose_CheckedChanged);
            // 
            // rb_importFromOtherSet
            // 
            this.rb_importFromOtherSet.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rb_importFromOtherSet.Location = new Point(9, 82);
            this.rb_importFromOtherSet.Name = "rb_importFromOtherSet";
            this.rb_importFromOtherSet.Size = new Size(567, 17);
            this.rb_importFromOtherSet.TabIndex = 3;
            this.rb_importFromOtherSet.TabStop = true;
            this.rb_importFromOtherSet.Text = "Import From Other Set";
            this.rb_importFromOtherSet.TextID = 0;
            this.rb_importFromOtherSet.UseVisualStyleBackColor = true;
            this.rb_importFromOtherSet.CheckedChanged += new EventHandler(this.rb_Choose_CheckedChanged);
            // 
            // rb_ExportToXML
            // 
            this.rb_ExportToXML.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rb_ExportToXML.Location = new Point(9, 202);
            this.rb_ExportToXML.Name = "rb_ExportToXML";
            this.rb_ExportToXML.Size = new Size(567, 17);
            this.rb_ExportToXML.TabIndex = 1;
            this.rb_ExportToXML.TabStop = true;
            this.rb_ExportToXML.Text = "Export To XML";
            this.rb_ExportToXML.TextID = 0;
            this.rb_ExportToXML.UseVisualStyleBackColor = true;
            this.rb_ExportToXML.CheckedChanged += new EventHandler(this.rb_Choose_CheckedChanged);
            // 
            // rb_ImportFromXML
            // 
            this.rb_ImportFromXML.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.rb_ImportFromXML.Location = new Point(9, 22);
            this.rb_ImportFromXML.Name = "rb_ImportFromXML";
            this.rb_ImportFromXML.Size = new Size(567, 17);
            this.rb_ImportFromXML.TabIndex = 0;
            this.rb_ImportFromXML.TabStop = true;
            this.rb_ImportFromXML.Text = "Import From XML";
            this.rb_ImportFromXML.TextID = 0;
            this.rb_ImportFromXML.UseVisualStyleBackColor = true;
            this.rb_ImportFromXML.CheckedChanged += new EventHandler(this.rb_Choose_CheckedChanged);
            // 
            // page_Main
            // 
            this.page_Main.Controls.Add(this.gb_Main_Grid);
            this.page_Main.Controls.Add(this.gb_Main_Action);
            this.page_Main.Dock = DockStyle.Fill;
            this.page_Main.IsFinishPage = true;
            this.page_Main.Location = new Point(0, 0);
            this.page_Main.Name = "page_Main";
            this.page_Main.Size = new Size(592, 418);
            this.page_Main.TabIndex = 2;
            this.page_Main.CloseFromNext += new PageEventHandler(this.page_Main_CloseFromNext);
            this.page_Main.ShowFromNext += new EventHandler(this.page_Main_ShowFromNext);
            // 
            // gb_Main_Grid
            // 
            this.gb_Main_Grid.Controls.Add(this.gb_ReportsTo);
            this.gb_Main_Grid.Controls.Add(this.gb_ReportsFrom);
            this.gb_Main_Grid.Dock = DockStyle.Fill;
            this.gb_Main_Grid.Location = new Point(0, 0);
            this.gb_Main_Grid.Name = "gb_Main_Grid";
            this.gb_Main_Grid.Size = new Size(592, 339);
            this.gb_Main_Grid.TabIndex = 2;
            this.gb_Main_Grid.TabStop = false;
            this.gb_Main_Grid.Text = "List of Reports";
            // 
            // gb_ReportsTo
            // 
            this.gb_ReportsTo.Controls.Add(this.tv_To);
            this.gb_ReportsTo.Dock = DockStyle.Fill;
            this.gb_ReportsTo.Location = new Point(253, 17);
            this.gb_ReportsTo.Name = "gb_ReportsTo";
            this.gb_ReportsTo.Size = new Size(336, 319);
            this.gb_ReportsTo.TabIndex = 3;
            this.gb_ReportsTo.TabStop = false;
            this.gb_ReportsTo.Text = "Target Reports";
            // 
            // tv_To
            // 
            this.tv_To.AfterCreateNewFolder = false;
            this.tv_To.AllowDrop = true;
            this.tv_To.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tv_To.CheckBoxes = false;
            this.tv_To.ConfigManager = null;
            this.tv_To.HideSelection = true;
            this.tv_To.ImageList = null;
            this.tv_To.LabelEdit = true;
            this.tv_To.Location = new Point(6, 20);
            this.tv_To.Name = "tv_To";
            this.tv_To.ReportGroup = TzReportGroup.ALL;
            this.tv_To.Scrollable = true;
            this.tv_To.SelectedNode = null;
            this.tv_To.ShowPlusMinus = true;
            this.tv_To.Size = new Size(321, 293);
            this.tv_To.TabIndex = 1;
            this.tv_To.MouseDown += new MouseEventHandler(this.tv_To_MouseDown);
            this.tv_To.AfterSelect += new TreeViewEventHandler(this.tv_To_AfterSelect);
            // 
            // gb_ReportsFrom
            // 
            this.gb_ReportsFrom.Controls.Add(this.tv_From);
            this.gb_ReportsFrom.Dock = DockStyle.Left;
            this.gb_ReportsFrom.Location = new Point(3, 17);
            this.gb_ReportsFrom.Name = "gb_ReportsFrom";
            this.gb_ReportsFrom.Size = new Size(250, 319);
            this.gb_ReportsFrom.TabIndex = 2;
            this.gb_ReportsFrom.TabStop = false;
            this.gb_ReportsFrom.Text = "Source Reports";
            // 
            // tv_From
            // 
            this.tv_From.AfterCreateNewFolder = false;
            this.tv_From.AllowDrop = true;
            this.tv_From.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tv_From.CheckBoxes = false;
            this.tv_From.ConfigManager = null;
            this.tv_From.HideSelection = true;
            this.tv_From.ImageList = null;
            this.tv_From.LabelEdit = false;
            this.tv_From.Location = new Point(6, 20);
            this.tv_From.Name = "tv_From";
            this.tv_From.ReportGroup = TzReportGroup.ALL;
            this.tv_From.Scrollable = true;
            this.tv_From.SelectedNode = null;
            this.tv_From.ShowPlusMinus = true;
            this.tv_From.Size = new Size(238, 293);
            this.tv_From.TabIndex = 0;
            this.tv_From.AfterCheck += new TreeViewEventHandler(this.tv_From_AfterCheck);
            // 
            // gb_Main_Action
            // 
            this.gb_Main_Action.Controls.Add(this.chb_ImportTextVariables);
            this.gb_Main_Action.Controls.Add(this.btn_Clear);
            this.gb_Main_Action.Controls.Add(this.btn_Override);
            this.gb_Main_Action.Controls.Add(this.btn_ClearAll);
            this.gb_Main_Action.Controls.Add(this.btn_Default);
            this.gb_Main_Action.Dock = DockStyle.Bottom;
            this.gb_Main_Action.Location = new Point(0, 339);
            this.gb_Main_Action.Name = "gb_Main_Action";
            this.gb_Main_Action.Size = new Size(592, 79);
            this.gb_Main_Action.TabIndex = 3;
            this.gb_Main_Action.TabStop = false;
            this.gb_Main_Action.Text = "Actions with Reports";
            // 
            // btn_Clear
            // 
            this.btn_Clear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_Clear.BackColor = SystemColors.Control;
            this.btn_Clear.Enabled = false;
            this.btn_Clear.Location = new Point(470, 20);
            this.btn_Clear.Name = "btn_Clear";
            this.btn_Clear.Size = new Size(110, 25);
            this.btn_Clear.TabIndex = 3;
            this.btn_Clear.Text = "Clear";
            this.btn_Clear.TextID = 0;
            this.btn_Clear.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btn_Clear.TooltipText = "";
            this.btn_Clear.UseVisualStyleBackColor = true;
            this.btn_Clear.Visible = false;
            this.btn_Clear.Click += new EventHandler(this.btn_Clear_Click);
            // 
            // btn_Override
            // 
            this.btn_Override.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btn_Override.BackColor = SystemColors.Control;
            this.btn_Override.Enabled = false;
            this.btn_Override.Location = new Point(354, 20);
            this.btn_Override.Name = "btn_Override";
            this.btn_Override.Size = new Size(110, 25);
            this.btn_Override.TabIndex = 2;
            this.btn_Override.Text = "Override with";
            this.btn_Override.TextID = 0;
            this.btn_Override.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btn_Override.TooltipText = "";
            this.btn_Override.UseVisualStyleBackColor = true;
            this.btn_Override.Visible = false;
            // 
            // btn_ClearAll
            // 
            this.btn_ClearAll.BackColor = SystemColors.Control;
            this.btn_ClearAll.Location = new Point(128, 20);
            this.btn_ClearAll.Name = "btn_ClearAll";
            this.btn_ClearAll.Size = new Size(110, 25);
            this.btn_ClearAll.TabIndex = 1;
            this.btn_ClearAll.Text = "Clear All";
            this.btn_ClearAll.TextID = 0;
            this.btn_ClearAll.TooltipText = "";
            this.btn_ClearAll.UseVisualStyleBackColor = true;
            this.btn_ClearAll.Click += new EventHandler(this.btn_ClearAll_Click);
            // 
            // btn_Default
            // 
            this.btn_Default.BackColor = SystemColors.Control;
            this.btn_Default.Location = new Point(12, 20);
            this.btn_Default.Name = "btn_Default";
            this.btn_Default.Size = new Size(110, 25);
            this.btn_Default.TabIndex = 0;
            this.btn_Default.Text = "Default";
            this.btn_Default.TextID = 0;
            this.btn_Default.TooltipText = "";
            this.btn_Default.UseVisualStyleBackColor = true;
            this.btn_Default.Click += new EventHandler(this.btn_Default_Click);
            // 
            // chb_ImportTextVariables
            // 
            this.chb_ImportTextVariables.AutoSize = true;
            this.chb_ImportTextVariables.Location = new Point(12, 59);
            this.chb_ImportTextVariables.Name = "chb_ImportTextVariables";
            this.chb_ImportTextVariables.Size = new Size(15, 14);
            this.chb_ImportTextVariables.TabIndex = 4;
            this.chb_ImportTextVariables.TabStop = false;
            this.chb_ImportTextVariables.TextID = 0;
            this.chb_ImportTextVariables.UseVisualStyleBackColor = true;
            // 
            // TzFormReportManagement
            // 
            this.ClientSize = new Size(592, 466);
            this.Controls.Add(this.wizard);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new Size(560, 400);
            this.Name = "TzFormReportManagement";
            this.NormalLocation = new Point(15, 15);
            this.NormalSize = new Size(600, 500);
            this.Text = "Manage Reports";
            this.wizard.ResumeLayout(false);
            this.page_Choose.ResumeLayout(false);
            this.gb_ChooseAction.ResumeLayout(false);
            this.gb_ChooseAction.PerformLayout();
            this.page_Main.ResumeLayout(false);
            this.gb_Main_Grid.ResumeLayout(false);
            this.gb_ReportsTo.ResumeLayout(false);
            this.gb_ReportsFrom.ResumeLayout(false);
            this.gb_Main_Action.ResumeLayout(false);
            this.gb_Main_Action.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Types

        /// <summary>
        /// Report record extended with the report body and the owning set's ID, both read through
        /// the string-keyed indexer; ToString gives the trimmed name.
        /// </summary>
        private class ReportInfo : TzReportInfo
        {
            public ReportInfo()
            {
            }

            protected override void InitFields()
            {
                base.InitFields();
                this.AddField("reportBody", typeof(string), string.Empty);
                this.AddField("repLanguageFID", typeof(string), string.Empty);
            }

            public override string ToString()
            {
                return this["name"].StringTrimValue;
            }
        }

        /// <summary>
        /// Pairing record. In ht_reportsFrom, TreeNode is the source node, and ReportIdTo or
        /// TreeNodeTo point at the override target or the new node. In ht_reportsTo, TreeNode is
        /// the target node and ReportIdFrom holds the source report's ID. An ID of -1 means
        /// unpaired.
        /// </summary>
        private class RepInfo : ReportInfo
        {
            public TzReportAction ReportAction;
            public TreeNode TreeNode;
            public TreeNode TreeNodeTo;
            public bool IsFolder;
            public int ReportIdFrom = -1;
            public int ReportIdTo = -1;

            public RepInfo()
            {
            }
        }

        private enum ChoosedType
        {
            None = 0,
            ImportFromXML = 1,
            ExportToXML = 2,
            RestoreFromResources = 3,
            ImportFromOtherSets = 4,
            Delete = 5,
        }

        /// <summary>
        /// None marks a source report not imported, or a target record not yet processed. New means
        /// imported as a new report, and Override means paired with a target of the same type.
        /// Existing marks a target report left as it is.
        /// </summary>
        private enum TzReportAction
        {
            None = 0,
            New = 1,
            Override = 2,
            Existing = 3,
        }

        #endregion
    }
}
