using PelriDor;

namespace IxtaVik
{
    partial class TzURLForm
    {
        private TzPanel panel1;
        private TzButton btn_OK;
        private TzPanel panel2;
        private TzButton btn_Cancel;
        private System.Windows.Forms.ListBox chlb_URL;
        private TzPanel tzPanel1;
        private TzButton btn_Add;
        private TzTextBox tb_addURL;
        private System.ComponentModel.IContainer components;
        private TzContextMenuStrip contextMenu;
        private TzMenuItem moveUpTzMenuItem;
        private TzMenuItem moveDownTzMenuItem;
        private TzMenuItem removeTzMenuItem;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzURLForm));
            this.panel1 = new TzPanel();
            this.btn_Cancel = new TzButton();
            this.btn_OK = new TzButton();
            this.panel2 = new TzPanel();
            this.chlb_URL = new System.Windows.Forms.ListBox();
            this.contextMenu = new TzContextMenuStrip();
            this.moveUpTzMenuItem = new TzMenuItem();
            this.moveDownTzMenuItem = new TzMenuItem();
            this.removeTzMenuItem = new TzMenuItem();
            this.tzPanel1 = new TzPanel();
            this.btn_Add = new TzButton();
            this.tb_addURL = new TzTextBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.contextMenu.SuspendLayout();
            this.tzPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn_Cancel);
            this.panel1.Controls.Add(this.btn_OK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 232);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(592, 49);
            this.panel1.TabIndex = 0;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Cancel.Location = new System.Drawing.Point(480, 14);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(100, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "Cancel";
            this.btn_Cancel.TextID = 0;
            this.btn_Cancel.TooltipText = "";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_OK
            // 
            this.btn_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btn_OK.BackColor = System.Drawing.SystemColors.Control;
            this.btn_OK.Location = new System.Drawing.Point(374, 14);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(100, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "Save";
            this.btn_OK.TextID = 0;
            this.btn_OK.TooltipText = "";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.chlb_URL);
            this.panel2.Controls.Add(this.tzPanel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(592, 232);
            this.panel2.TabIndex = 1;
            // 
            // chlb_URL
            // 
            this.chlb_URL.ContextMenuStrip = this.contextMenu;
            this.chlb_URL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chlb_URL.FormattingEnabled = true;
            this.chlb_URL.Items.AddRange(new object[] {
                "http://www.sic.ch/tkicch_extern/download/bcbankenstamm.zip",
                "http://www.sic.ch/tkicch_extern/download/bcbankenstamm_e.zip",
                "http://www.sic.ch/tkicch_extern/download/bcbankenstamm_d.zip",
                "http://www.sic.ch/tkicch_extern/download/bcbankenstamm_f.zip"});
            this.chlb_URL.Location = new System.Drawing.Point(0, 30);
            this.chlb_URL.Name = "chlb_URL";
            this.chlb_URL.Size = new System.Drawing.Size(592, 199);
            this.chlb_URL.TabIndex = 3;
            this.chlb_URL.SelectedIndexChanged += new System.EventHandler(this.chlb_URL_SelectedIndexChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.moveUpTzMenuItem,
                this.moveDownTzMenuItem,
                this.removeTzMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(142, 70);
            // 
            // moveUpTzMenuItem
            // 
            this.moveUpTzMenuItem.Name = "moveUpTzMenuItem";
            this.moveUpTzMenuItem.Size = new System.Drawing.Size(141, 22);
            this.moveUpTzMenuItem.Text = "Move Up";
            this.moveUpTzMenuItem.TextID = -1;
            this.moveUpTzMenuItem.Click += new System.EventHandler(this.moveUpTzMenuItem_Click);
            // 
            // moveDownTzMenuItem
            // 
            this.moveDownTzMenuItem.Name = "moveDownTzMenuItem";
            this.moveDownTzMenuItem.Size = new System.Drawing.Size(141, 22);
            this.moveDownTzMenuItem.Text = "Move Down";
            this.moveDownTzMenuItem.TextID = -1;
            this.moveDownTzMenuItem.Click += new System.EventHandler(this.moveDownTzMenuItem_Click);
            // 
            // removeTzMenuItem
            // 
            this.removeTzMenuItem.Name = "removeTzMenuItem";
            this.removeTzMenuItem.Size = new System.Drawing.Size(141, 22);
            this.removeTzMenuItem.Text = "Remove";
            this.removeTzMenuItem.TextID = -1;
            this.removeTzMenuItem.Click += new System.EventHandler(this.removeTzMenuItem_Click);
            // 
            // tzPanel1
            // 
            this.tzPanel1.Controls.Add(this.btn_Add);
            this.tzPanel1.Controls.Add(this.tb_addURL);
            this.tzPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tzPanel1.Location = new System.Drawing.Point(0, 0);
            this.tzPanel1.Name = "tzPanel1";
            this.tzPanel1.Size = new System.Drawing.Size(592, 30);
            this.tzPanel1.TabIndex = 2;
            // 
            // btn_Add
            // 
            this.btn_Add.BackColor = System.Drawing.SystemColors.Control;
            this.btn_Add.Enabled = false;
            this.btn_Add.Location = new System.Drawing.Point(500, 5);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(80, 23);
            this.btn_Add.TabIndex = 1;
            this.btn_Add.Text = "Add";
            this.btn_Add.TextID = 0;
            this.btn_Add.TooltipText = "";
            this.btn_Add.UseVisualStyleBackColor = true;
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // tb_addURL
            // 
            this.tb_addURL.AllowPaste = true;
            this.tb_addURL.Location = new System.Drawing.Point(3, 7);
            this.tb_addURL.Name = "tb_addURL";
            this.tb_addURL.Size = new System.Drawing.Size(491, 20);
            this.tb_addURL.TabIndex = 0;
            this.tb_addURL.TextChanged += new System.EventHandler(this.tb_addURL_TextChanged);
            // 
            // TzURLForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(592, 281);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(600, 315);
            this.Name = "TzURLForm";
            this.NormalLocation = new System.Drawing.Point(15, 15);
            this.NormalSize = new System.Drawing.Size(600, 315);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add/Remove URL for Bank Synchronization";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            this.tzPanel1.ResumeLayout(false);
            this.tzPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
