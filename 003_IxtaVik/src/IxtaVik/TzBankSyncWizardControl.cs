/*
 * A two-page wizard control that loads a bank synchronization table from web links or a local
 * file, then lets the user tick clients to pass on with it. Pressing Next on the first page
 * fetches each source into the temp directory, unzips it if needed, and parses it with a parser
 * chosen by file name. The second page lists the rows of a client table set through SetCientTable.
 * Leaving that page forward packs the bank table and the ticked client rows into DS and raises
 * OnDataSetReady. Download and parse progress both go through one handler to the status strip, and
 * m_currentState keeps the state label between updates.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Data;
using PelriDor;


namespace IxtaVik
{
    /// <summary>
    /// Wizard control for selecting the bank synchronization source and the clients to process
    /// </summary>
    [TzCustomConfigClass]
    public class TzBankSyncWizardControl : UserControl
    {
        #region Private members
        private TzWizard wizard;
        private TzWizardPage pageSelect;
        private TzGroupBox gb_Select;
        private TzWizardPage pageClient;
        protected TzGrid gridClients;
        private OpenFileDialog dlgOpenFile;
        private TzButton btn_AddURL;
        private TzRadioButton rb_Web;
        private Line line2;
        private TzLabel lbl_URL;
        private TzTextBox tb_URL;
        private TzTextBox tb_Path;
        private TzRadioButton rb_File;
        private TzButton btn_SelectPath;
        private Line line1;
        private TzLabel lbl_Path;
        private StatusStrip statusStrip;
        private ToolStripProgressBar progressBar;
        private System.ComponentModel.IContainer components;
        private ToolStripStatusLabel lb_Process;
        private TzBankSynchronizationTable m_bankTable;
        private TzBankSyncProcessState m_currentState;
        private TzURLForm m_urlForm;
        private DataTable dt_Client;
        private TzPanel tzPanel1;
        private TzButton btn_deSelectAll;
        private TzButton btn_SelectAll;
        #endregion 

        #region Public members

        /// <summary>
        /// Replaced by CreateDataSet, which sets it to null when no client is ticked, so DS can
        /// return null to OnDataSetReady listeners.
        /// </summary>
        private DataSet ds_out = new DataSet();
        /// <summary>
        /// Raised when the out data set is ready
        /// </summary>
        public event EventHandler OnDataSetReady;
        /// <summary>
        /// Out dataSet
        /// </summary>
        public DataSet DS { get { return ds_out; } }
        
        /// <summary>
        /// ObbenixCongifg Path
        /// </summary>
        [TzConfigItem]
        public string LocalFilePath
        {
            get { return tb_Path.Text; }
            // The dialog's FileName is kept in step so the open-file dialog starts at the
            // configured path.
            set { tb_Path.Text = value; dlgOpenFile.FileName = value; }
        }
        /// <summary>
        /// ObbenixCongifg flag if url source is selected
        /// </summary>
        [TzConfigItem]
        public bool IsURLSelected
        {
            get { return rb_Web.Checked; }
            set
            {
                // Both radio buttons are set explicitly, and RefreshEnabling runs only on a real
                // change.
                if (value != rb_Web.Checked)
                {
                    rb_Web.Checked = value;
                    rb_File.Checked = !value;
                    RefreshEnabling();
                }
            }
        }
        /// <summary>
        /// Sets data table for client selection
        /// </summary>
        /// <param name="dtClient"></param>
        public void SetCientTable(DataTable dtClient) { dt_Client = dtClient; }
        #endregion

        #region Init

        public TzBankSyncWizardControl() { Init(); }
        /// <summary>
        /// Sets both controls to default values.
        /// </summary>
        private void Init()
        {
            // InitializeComponent must run first, because Localization, the URL text and the
            // LocalFilePath setter all touch controls and the dialog it creates.
            InitializeComponent();
            Localization();
            m_urlForm = new TzURLForm();
            tb_URL.Text = m_urlForm.UrlLinks;
            LocalFilePath = TzTypesSettings.BankFileName;
            // A check-box editor on the process column lets CreateDataSet read each row's
            // BoolValue.
            gridClients.Columns["process"].EditControl = new TzGridCheckBox();
            RefreshEnabling();
        }

        /// <summary>
        /// Performs localization of ids.
        /// </summary>
        private void Localization()
        {
            gb_Select.TextID = 282004;
            rb_Web.TextID = 282005;
            rb_File.TextID = 282006;
            lbl_URL.TextID = 282007;
            lbl_Path.TextID = 282008;
            btn_SelectAll.TextID = 282009;
            btn_deSelectAll.TextID = 282010;
            gridClients.Columns["process"].CaptionID = 282011;
            gridClients.Columns["name"].CaptionID = 282013;
            gridClients.Columns["code"].CaptionID = 282012;
        }
        #endregion

        #region PHelpers
        private void RefreshEnabling()
        {
            // File controls are enabled only for the file source, and URL controls only for the
            // web source.
            tb_Path.Enabled = rb_File.Checked;
            btn_SelectPath.Enabled = rb_File.Checked;
            btn_AddURL.Enabled = rb_Web.Checked;
            tb_URL.Enabled = rb_Web.Checked;
        }


        void DownloadFile()
        {
            if (rb_Web.Checked)
            {
                TzLocalFileDownloader loader = new TzLocalFileDownloader();
            }
        }

        /// <summary>
        /// Sets only file process state
        /// </summary>
        private void SetProcessState(string file, int progressPercent)
        {
            // Keeps the state from the last three-argument call, so progress events change only
            // the file name and percent.
            SetProcessState(m_currentState, file, progressPercent);
        }

        /// <summary>
        /// Sets initial process state
        /// </summary>
        private void SetProcessState(TzBankSyncProcessState state, string file, int progressPercent)
        {
            m_currentState = state;
            // The label reads as the state's localized text followed by the bare file name, for
            // example that text plus "bank.zip...".
            lb_Process.Text = TzLocalization.GetEnumText(state) + Path.GetFileName(file) + "...";
            progressBar.Minimum = 0; progressBar.Maximum = 100;
            progressBar.Value = progressPercent;
            // At 100 the label and bar are hidden, and below 100 they show: GetBankTable shows
            // them at 0 and hides them in its finally block.
            lb_Process.Visible = progressPercent < progressBar.Maximum;
            progressBar.Visible = progressPercent < progressBar.Maximum;
            // Loading runs synchronously on the UI thread, so pumping messages here is what lets
            // the status strip repaint.
            Application.DoEvents();
        }

        /// <summary>
        /// Creates Tzbank synchronization table depending on file type
        /// </summary>
        private TzBankSynchronizationTable CreateBankTable(string filePath)
        {
            TzBankSynchronizationTable result = null;
            // With no extension the ASCII parser is used. For ".xls" the last two characters of
            // the name pick the language: "rates_f.xls" gives "_f", the French parser. The
            // comparison is case-sensitive.
            if (Path.GetExtension(filePath) == string.Empty)
                result = new TzASCIIBankSyncTable();

            else if (Path.GetExtension(filePath) == ".xls")
            {
                if (Path.GetFileNameWithoutExtension(filePath).Substring(Path.GetFileNameWithoutExtension(filePath).Length - 2) == "_e")
                    result = new TzEnExcelBankSyncTable();
                if (Path.GetFileNameWithoutExtension(filePath).Substring(Path.GetFileNameWithoutExtension(filePath).Length - 2) == "_f")
                    result = new TzFrExcelBankSyncTable();
                if (Path.GetFileNameWithoutExtension(filePath).Substring(Path.GetFileNameWithoutExtension(filePath).Length - 2) == "_d")
                    result = new TzDeExcelBankSyncTable();
            }


            // Any other extension, or an .xls name without a known suffix, falls back to the ASCII
            // parser.
            if (result == null)
                result = new TzASCIIBankSyncTable();
            // Parse progress goes to the same status handler, and the finally detaches it even
            // when FillBankTable throws.
            result.OnParseFile += new TzFileProcessEventHandler(fileDownloader_OnFileDownload);
            try { result.FillBankTable(filePath); }
            finally { result.OnParseFile -= new TzFileProcessEventHandler(fileDownloader_OnFileDownload); }
            return result;
        }
        /// <summary>
        /// Creates data set
        /// </summary>
        private void CreateDataSet()
        {
            // Without a client table, ds_out stays as it was, but the event is still raised.
            if (dt_Client != null)
            {
                // Clone copies only the schema. Each ticked grid row's Tag holds the source
                // DataRow, which ImportRow copies in.
                DataTable dt = dt_Client.Clone();
                foreach (TzRow row in gridClients.Rows)
                    if (row["process"].BoolValue)
                        dt.ImportRow(row.Tag as DataRow);
                if(dt.Rows.Count > 0)
                {
                    ds_out = new DataSet();
                    if(m_bankTable != null)
                        ds_out.Tables.Add(m_bankTable.Bank);
                    ds_out.Tables.Add(dt);
                }
                else ds_out = null;
            }
            if (OnDataSetReady != null) OnDataSetReady(this, EventArgs.Empty);
        }

        /// <summary>
        /// Downloads file if needed and creates bank table
        /// </summary>
        /// <param name="fileDownloader">for local download use TzLocalFileDownloader
        ///   for web download TzHttpWebFileDownloader</param>
        /// <param name="sourcePath">file source path</param>
        /// <returns>an object for accessing bank table</returns>
        public TzBankSynchronizationTable GetBankTable(TzFileDownloader fileDownloader, string sourcePath)
        {
            // Wraps the single path in a one-element array for the overload below.
            return GetBankTable(fileDownloader, new string[] { sourcePath });
        }

        /// <summary>
        /// Downloads file if needed and creates bank table
        /// </summary>
        /// <param name="fileDownloader">for local download use TzLocalFileDownloader
        ///   for web download TzHttpWebFileDownloader</param>
        /// <param name="sourcePaths">file source paths</param>
        /// <returns>an object for accessing bank table</returns>
        public TzBankSynchronizationTable GetBankTable(TzFileDownloader fileDownloader, string[] sourcePaths)
        {
            TzBankSynchronizationTable result = null;
            // Subscribed once for all sources and removed after the loop.
            fileDownloader.OnFileDownload += new TzFileProcessEventHandler(fileDownloader_OnFileDownload);
            // Sources are tried in order until one both downloads and parses. With three links, if
            // the first download returns false and the second parse throws, the third is used.
            foreach (string sourcePath in sourcePaths)
            {
                // The temp file keeps the source's file name, so two sources with the same name
                // map to the same temp path.
                string tzFilePath = Path.Combine(TzTypesSettings.GetTempDirectory(), Path.GetFileName(sourcePath));
                string tzUnzippedFilePath = tzFilePath;
                if (fileDownloader.Download(sourcePath, tzFilePath))
                {
                    SetProcessState(TzBankSyncProcessState.Prepare, tzFilePath, 0);
                    try
                    {
                        // temporarily .zip is only supported
                        if (Path.GetExtension(tzFilePath) == ".zip")
                            tzUnzippedFilePath = TzUtils.UnZipFile(tzFilePath);
                        // For a .zip the unzipped path is parsed, otherwise the downloaded file
                        // itself. If parsing throws, the deletes are skipped and the catch sets
                        // result to null, so the next source is tried.
                        result = CreateBankTable(tzUnzippedFilePath);
                        TzUtils.DeleteFile(tzUnzippedFilePath, false);
                        TzUtils.DeleteFile(tzFilePath, false);
                        // The finally block still runs after this break, so progress reaches 100
                        // and the status strip hides.
                        break;
                    }
                    catch { result = null; }
                    finally { SetProcessState(TzBankSyncProcessState.Prepare, tzFilePath, 100); }
                }
                if (result != null) break;
            }
            fileDownloader.OnFileDownload -= new TzFileProcessEventHandler(fileDownloader_OnFileDownload);
            return result;
        }

        #endregion

        #region events
        /// <summary>
        /// Shared by downloader and parser events; it updates the file and percent under the
        /// current state.
        /// </summary>
        private void fileDownloader_OnFileDownload(TzFileProcessEventArg e) { SetProcessState(e.FileName, e.Percent); }
        #endregion

        #region Crap

        protected override void Dispose(bool disposing) { if (disposing && (components != null)) components.Dispose(); base.Dispose(disposing); }


        #region STEP 1 events
        private void btn_SelectPath_Click(object sender, EventArgs e)
        {
            dlgOpenFile.FileName = tb_Path.Text;
            // Only an OK result updates LocalFilePath, which keeps the text box and the dialog in
            // step.
            if (dlgOpenFile.ShowDialog() == DialogResult.OK)
                LocalFilePath = dlgOpenFile.FileName;
        }
        #endregion

        #region Init


        /// <summary>
        /// Synchronizes controls state with the selected source.
        /// </summary>
        private void rb_Web_CheckedChanged(object sender, EventArgs e) { RefreshEnabling(); }

        /// <summary>
        /// Selects url sources
        /// </summary>
        private void btn_AddURL_Click(object sender, EventArgs e)
        {
            // The URL form opens modally over the parent form, and the text box is refreshed from
            // it whatever the dialog result.
            m_urlForm.ShowDialog(this.FindForm());            
            tb_URL.Text = m_urlForm.UrlLinks;
        }
        #endregion

        #region STEP 3 events

        private void btn_SelectAll_Click(object sender, EventArgs e)
        {
            // Sets every row's process cell, which CreateDataSet reads.
            foreach (TzRow row in gridClients.Rows) row["process"].Value = true;
        }

        private void btn_deSelectAll_Click(object sender, EventArgs e)
        {
            foreach (TzRow row in gridClients.Rows) row["process"].Value = false;
        }
        #endregion
        #endregion

        #region Wizard events

        private void pageSelect_BeforeCloseFromNext(object sender, PageEventArgs e)
        {
            // Next stays disabled while loading, because DoEvents in SetProcessState could
            // otherwise let a second Next click start a second load.
            wizard.NextEnabled = false;
            if (rb_Web.Checked)
                m_bankTable = GetBankTable(new TzHttpWebFileDownloader(), m_urlForm.Links);
            else if (!File.Exists(LocalFilePath))
            {
                MessageBox.Show(TzLocalization.CreateText(282203, "File not found. Please select bank file"));
                // Setting Tag to false is the page's signal to stay on the current step; it is
                // also set below when loading returned null.
                e.Tag = false;
            }
            else
                m_bankTable = GetBankTable(new TzLocalFileDownloader(), LocalFilePath);
            // A null result from either source keeps the wizard on this page. If the file is
            // missing, the load is skipped and Tag is already false.
            if (m_bankTable == null)
                e.Tag = false;
            wizard.NextEnabled = true;
        }

        private void pageClient_ShowFromNext(object sender, EventArgs e)
        {
            // Without a client table the grid keeps whatever rows it had.
            if (dt_Client == null) return;
            gridClients.BeginUpdate();
            // The rows are rebuilt on every forward show, so earlier ticks are lost when the user
            // returns to this page.
            gridClients.Rows.Clear();
            List<TzRow> rows = new List<TzRow>(dt_Client.Rows.Count);
            foreach (DataRow clientRow in dt_Client.Rows)
            {
                TzRow tzRow = gridClients.NewRow();
                // The source DataRow is stored in Tag for CreateDataSet to import.
                tzRow.Tag = clientRow;
                tzRow["code"].Value = clientRow["code"];
                tzRow["name"].Value = clientRow["name"];
                rows.Add(tzRow);
            }
            // All rows are added in one batch inside BeginUpdate and EndUpdate.
            gridClients.Rows.AddRange(rows);
            gridClients.EndUpdate();
        }

        private void pageClient_CloseFromNext(object sender, PageEventArgs e)
        {
            // Moving forward from the client page builds the output and notifies listeners.
            CreateDataSet();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The column names "process", "code" and "name" are the keys used by Localization,
        /// pageClient_ShowFromNext and CreateDataSet. Both radio buttons share
        /// rb_Web_CheckedChanged, and rb_Web starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            TzColumn colProcess = new TzColumn();
            TzColumn colCode = new TzColumn();
            TzColumn colName = new TzColumn();
            this.dlgOpenFile = new OpenFileDialog();
            this.statusStrip = new StatusStrip();
            this.lb_Process = new ToolStripStatusLabel();
            this.progressBar = new ToolStripProgressBar();
            this.wizard = new TzWizard();
            this.pageSelect = new TzWizardPage();
            this.gb_Select = new TzGroupBox();
            this.tb_URL = new TzTextBox();
            this.btn_AddURL = new TzButton();
            this.rb_Web = new TzRadioButton();
            this.line2 = new Line();
            this.lbl_URL = new TzLabel();
            this.tb_Path = new TzTextBox();
            this.rb_File = new TzRadioButton();
            this.btn_SelectPath = new TzButton();
            this.line1 = new Line();
            this.lbl_Path = new TzLabel();
            this.pageClient = new TzWizardPage();
            this.gridClients = new TzGrid();
            this.tzPanel1 = new TzPanel();
            this.btn_deSelectAll = new TzButton();
            this.btn_SelectAll = new TzButton();
            this.statusStrip.SuspendLayout();
            this.wizard.SuspendLayout();
            this.pageSelect.SuspendLayout();
            this.gb_Select.SuspendLayout();
            this.pageClient.SuspendLayout();
            this.tzPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] {
            this.lb_Process,
            this.progressBar});
            this.statusStrip.Location = new Point(0, 341);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(799, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip1";
            // 
            // lb_Process
            // 
            this.lb_Process.Name = "lb_Process";
            this.lb_Process.Size = new Size(44, 17);
            this.lb_Process.Text = "Process";
            this.lb_Process.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(100, 16);
            this.progressBar.Visible = false;
            // 
            // wizard
            // 
            this.wizard.Controls.Add(this.pageSelect);
            this.wizard.Controls.Add(this.pageClient);
            this.wizard.Dock = DockStyle.Fill;
            this.wizard.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.wizard.Location = new Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.Pages.AddRange(new TzWizardPage[] {
            this.pageSelect,
            this.pageClient});
            this.wizard.Size = new Size(799, 341);
            this.wizard.TabIndex = 0;
            // 
            // pageSelect
            // 
            this.pageSelect.Controls.Add(this.gb_Select);
            this.pageSelect.Dock = DockStyle.Fill;
            this.pageSelect.IsFinishPage = false;
            this.pageSelect.Location = new Point(0, 0);
            this.pageSelect.Name = "pageSelect";
            this.pageSelect.Size = new Size(799, 293);
            this.pageSelect.TabIndex = 1;
            this.pageSelect.BeforeCloseFromNext += new PageEventHandler(this.pageSelect_BeforeCloseFromNext);
            // 
            // gb_Select
            // 
            this.gb_Select.Controls.Add(this.tb_URL);
            this.gb_Select.Controls.Add(this.btn_AddURL);
            this.gb_Select.Controls.Add(this.rb_Web);
            this.gb_Select.Controls.Add(this.line2);
            this.gb_Select.Controls.Add(this.lbl_URL);
            this.gb_Select.Controls.Add(this.tb_Path);
            this.gb_Select.Controls.Add(this.rb_File);
            this.gb_Select.Controls.Add(this.btn_SelectPath);
            this.gb_Select.Controls.Add(this.line1);
            this.gb_Select.Controls.Add(this.lbl_Path);
            this.gb_Select.Dock = DockStyle.Fill;
            this.gb_Select.Location = new Point(0, 0);
            this.gb_Select.Name = "gb_Select";
            this.gb_Select.Size = new Size(799, 293);
            this.gb_Select.TabIndex = 0;
            this.gb_Select.TabStop = false;
            this.gb_Select.Text = "Please Select Bank Synchronization Source ";
            // 
            // tb_URL
            // 
            this.tb_URL.AllowPaste = true;
            this.tb_URL.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tb_URL.Location = new Point(71, 50);
            this.tb_URL.Name = "tb_URL";
            this.tb_URL.ReadOnly = true;
            this.tb_URL.Size = new Size(664, 21);
            this.tb_URL.TabIndex = 17;
            this.tb_URL.TabStop = false;
            // 
            // btn_AddURL
            // 
            this.btn_AddURL.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_AddURL.BackColor = SystemColors.Control;
            this.btn_AddURL.Location = new Point(741, 49);
            this.btn_AddURL.Name = "btn_AddURL";
            this.btn_AddURL.Size = new Size(36, 21);
            this.btn_AddURL.TabIndex = 19;
            this.btn_AddURL.Text = "...";
            this.btn_AddURL.TextID = 0;
            this.btn_AddURL.TooltipText = "";
            this.btn_AddURL.UseVisualStyleBackColor = true;
            this.btn_AddURL.Click += new EventHandler(this.btn_AddURL_Click);
            // 
            // rb_Web
            // 
            this.rb_Web.AutoSize = true;
            this.rb_Web.Checked = true;
            this.rb_Web.Location = new Point(8, 20);
            this.rb_Web.Name = "rb_Web";
            this.rb_Web.Size = new Size(122, 17);
            this.rb_Web.TabIndex = 15;
            this.rb_Web.Text = "Download from WEB";
            this.rb_Web.TextID = 0;
            this.rb_Web.UseVisualStyleBackColor = true;
            this.rb_Web.CheckedChanged += new EventHandler(this.rb_Web_CheckedChanged);
            // 
            // line2
            // 
            this.line2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.line2.Caption = "";
            this.line2.LineColor = Color.LightGray;
            this.line2.LineOrientation = LineOrientation.Gorizontal;
            this.line2.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line2.LineWidth = 1;
            this.line2.Location = new Point(136, 20);
            this.line2.Name = "line2";
            this.line2.Size = new Size(653, 17);
            this.line2.TabIndex = 18;
            this.line2.TextID = 0;
            // 
            // lbl_URL
            // 
            this.lbl_URL.AutoEllipsis = true;
            this.lbl_URL.AutoSize = true;
            this.lbl_URL.Location = new Point(24, 53);
            this.lbl_URL.Name = "lbl_URL";
            this.lbl_URL.Size = new Size(30, 13);
            this.lbl_URL.TabIndex = 16;
            this.lbl_URL.Text = "URL:";
            this.lbl_URL.TextID = 0;
            this.lbl_URL.TooltipText = "";
            // 
            // tb_Path
            // 
            this.tb_Path.AllowPaste = true;
            this.tb_Path.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tb_Path.Location = new Point(72, 117);
            this.tb_Path.Name = "tb_Path";
            this.tb_Path.ReadOnly = true;
            this.tb_Path.Size = new Size(663, 21);
            this.tb_Path.TabIndex = 12;
            this.tb_Path.TabStop = false;
            // 
            // rb_File
            // 
            this.rb_File.AutoSize = true;
            this.rb_File.Location = new Point(8, 83);
            this.rb_File.Name = "rb_File";
            this.rb_File.Size = new Size(71, 17);
            this.rb_File.TabIndex = 10;
            this.rb_File.Text = "Select file";
            this.rb_File.TextID = 0;
            this.rb_File.UseVisualStyleBackColor = true;
            this.rb_File.CheckedChanged += new EventHandler(this.rb_Web_CheckedChanged);
            // 
            // btn_SelectPath
            // 
            this.btn_SelectPath.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btn_SelectPath.BackColor = SystemColors.Control;
            this.btn_SelectPath.Location = new Point(741, 116);
            this.btn_SelectPath.Name = "btn_SelectPath";
            this.btn_SelectPath.Size = new Size(36, 21);
            this.btn_SelectPath.TabIndex = 13;
            this.btn_SelectPath.Text = "...";
            this.btn_SelectPath.TextID = 0;
            this.btn_SelectPath.TooltipText = "";
            this.btn_SelectPath.UseVisualStyleBackColor = true;
            this.btn_SelectPath.Click += new EventHandler(this.btn_SelectPath_Click);
            // 
            // line1
            // 
            this.line1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.line1.Caption = "";
            this.line1.LineColor = Color.LightGray;
            this.line1.LineOrientation = LineOrientation.Gorizontal;
            this.line1.LineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            this.line1.LineWidth = 1;
            this.line1.Location = new Point(136, 85);
            this.line1.Name = "line1";
            this.line1.Size = new Size(653, 15);
            this.line1.TabIndex = 14;
            this.line1.TextID = 0;
            // 
            // lbl_Path
            // 
            this.lbl_Path.AutoEllipsis = true;
            this.lbl_Path.AutoSize = true;
            this.lbl_Path.Location = new Point(25, 120);
            this.lbl_Path.Name = "lbl_Path";
            this.lbl_Path.Size = new Size(33, 13);
            this.lbl_Path.TabIndex = 11;
            this.lbl_Path.Text = "Path:";
            this.lbl_Path.TextID = 0;
            this.lbl_Path.TooltipText = "";
            // 
            // pageClient
            // 
            this.pageClient.Controls.Add(this.gridClients);
            this.pageClient.Controls.Add(this.tzPanel1);
            this.pageClient.Dock = DockStyle.Fill;
            this.pageClient.IsFinishPage = false;
            this.pageClient.Location = new Point(0, 0);
            this.pageClient.Name = "pageClient";
            this.pageClient.Size = new Size(799, 293);
            this.pageClient.TabIndex = 2;
            this.pageClient.CloseFromNext += new PageEventHandler(this.pageClient_CloseFromNext);
            this.pageClient.ShowFromNext += new EventHandler(this.pageClient_ShowFromNext);
            // 
            // gridClients
            // 
            this.gridClients.ActivateFirstCellOnEnter = true;
            this.gridClients.AllowDelete = false;
            this.gridClients.AllowDrop = true;
            this.gridClients.AllowFiltering = true;
            this.gridClients.AllowMultiSelect = false;
            this.gridClients.BackColor = Color.White;
            this.gridClients.CanAddNewRow = false;
            this.gridClients.CanSearch = false;
            this.gridClients.ColumnBackColor = Color.LightGray;
            colProcess.AllowEdit = true;
            colProcess.AllowFiltering = true;
            colProcess.AllowResize = true;
            colProcess.AllowSort = true;
            colProcess.BackColor = Color.Empty;
            colProcess.Caption = "Synchronize";
            colProcess.Name = "process";
            colProcess.SortType = SortOrder.None;
            colProcess.TextAlign = HorizontalAlignment.Left;
            colProcess.Visible = true;
            colProcess.Width = 40;
            colCode.AllowEdit = false;
            colCode.AllowFiltering = true;
            colCode.AllowResize = true;
            colCode.AllowSort = true;
            colCode.BackColor = Color.Empty;
            colCode.Caption = "Client#";
            colCode.Name = "code";
            colCode.SortType = SortOrder.None;
            colCode.TextAlign = HorizontalAlignment.Left;
            colCode.Visible = true;
            colCode.Width = 45;
            colName.AllowEdit = false;
            colName.AllowFiltering = true;
            colName.AllowResize = true;
            colName.AllowSort = true;
            colName.BackColor = Color.Empty;
            colName.Caption = "Client Name";
            colName.Name = "name";
            colName.SortType = SortOrder.None;
            colName.TextAlign = HorizontalAlignment.Left;
            colName.Visible = true;
            colName.Width = 150;
            this.gridClients.Columns.AddRange(new TzColumn[] {
            colProcess,
            colCode,
            colName});
            this.gridClients.ConfigActive = true;
            this.gridClients.ConfirmDelete = false;
            this.gridClients.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
            this.gridClients.Dock = DockStyle.Fill;
            this.gridClients.FirstVisibleRowNumber = 0;
            this.gridClients.LineColor = Color.LightGray;
            this.gridClients.Location = new Point(0, 0);
            this.gridClients.Name = "gridClients";
            this.gridClients.ReadOnly = false;
            this.gridClients.RowsCount = 0;
            this.gridClients.RowsCountToSendRequest = 5;
            this.gridClients.Size = new Size(799, 259);
            this.gridClients.Sortable = true;
            this.gridClients.TabIndex = 4;
            this.gridClients.UnFocusedSelectedColor = Color.Gray;
            this.gridClients.VirtualSorting = false;
            // 
            // tzPanel1
            // 
            this.tzPanel1.Controls.Add(this.btn_deSelectAll);
            this.tzPanel1.Controls.Add(this.btn_SelectAll);
            this.tzPanel1.Dock = DockStyle.Bottom;
            this.tzPanel1.Location = new Point(0, 259);
            this.tzPanel1.Name = "tzPanel1";
            this.tzPanel1.Size = new Size(799, 34);
            this.tzPanel1.TabIndex = 5;
            // 
            // btn_deSelectAll
            // 
            this.btn_deSelectAll.BackColor = SystemColors.Control;
            this.btn_deSelectAll.Location = new Point(98, 6);
            this.btn_deSelectAll.Name = "btn_deSelectAll";
            this.btn_deSelectAll.Size = new Size(75, 23);
            this.btn_deSelectAll.TabIndex = 1;
            this.btn_deSelectAll.Text = "Deselect All";
            this.btn_deSelectAll.TextID = 0;
            this.btn_deSelectAll.TooltipText = "";
            this.btn_deSelectAll.UseVisualStyleBackColor = true;
            this.btn_deSelectAll.Click += new EventHandler(this.btn_deSelectAll_Click);
            // 
            // btn_SelectAll
            // 
            this.btn_SelectAll.BackColor = SystemColors.Control;
            this.btn_SelectAll.Location = new Point(3, 6);
            this.btn_SelectAll.Name = "btn_SelectAll";
            this.btn_SelectAll.Size = new Size(75, 23);
            this.btn_SelectAll.TabIndex = 0;
            this.btn_SelectAll.Text = "Select All";
            this.btn_SelectAll.TextID = 0;
            this.btn_SelectAll.TooltipText = "";
            this.btn_SelectAll.UseVisualStyleBackColor = true;
            this.btn_SelectAll.Click += new EventHandler(this.btn_SelectAll_Click);
            // 
            // TzBankSyncWizardControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.wizard);
            this.Controls.Add(this.statusStrip);
            this.MinimumSize = new Size(690, 225);
            this.Name = "TzBankSyncWizardControl";
            this.Size = new Size(799, 363);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.wizard.ResumeLayout(false);
            this.pageSelect.ResumeLayout(false);
            this.gb_Select.ResumeLayout(false);
            this.gb_Select.PerformLayout();
            this.pageClient.ResumeLayout(false);
            this.tzPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
