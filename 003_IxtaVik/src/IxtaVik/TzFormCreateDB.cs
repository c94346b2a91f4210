/*
 * A dialog that collects the settings for creating a database: its name, its folder, whether to
 * include data, and whether to build it from a script or a backup. The caller reads the results
 * through the read-only properties once the dialog closes. Create copies the location text into
 * path and sets DialogResult to OK. Cancel closes the dialog through that button's DialogResult.
 * The default-path checkbox clears and locks the location box, and unchecking it refills the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using PelriDor;

namespace IxtaVik
{
	public class TzFormCreateDB : TzForm
	{
		#region Controls

		private PelriDor.TzButton btn_Create;
		private PelriDor.TzTextBox tb_DataBase;
		private PelriDor.TzLabel lbl_DataBase;
		private PelriDor.TzButton btn_ChoicePath;
		private PelriDor.TzTextBox tb_Location;
		private PelriDor.TzCheckBox chb_DefPath;
		private PelriDor.TzLabel lbl_Location;
		private PelriDor.TzCheckBox chb_WithData;
		private PelriDor.TzGroupBox gb_Options;
		private PelriDor.TzRadioButton rb_Backup;
		private PelriDor.TzRadioButton rb_Script;
		private PelriDor.TzButton btn_Cancel;

		#endregion

		#region Constructors

		public TzFormCreateDB() :	base()	{}
		
		/// <param name="isLocal"></param>
		public TzFormCreateDB(bool isLocal) : base(false, true)
		{ 
			// Controls only exist after InitForm, so the checkbox lines below must follow it.
			InitForm();
			// The designer leaves this box unchecked, so setting it to true fires
			// chb_DefPath_CheckedChanged, which empties and disables the location box.
			chb_DefPath.Checked = true;
			// When not local, the box stays checked and locked, so the default path is forced.
			chb_DefPath.Enabled = isLocal;
		}

		#endregion


		#region Properties

		private string path = string.Empty;
		public string Path {get {return path;}}

		/// <summary>
		/// Trimmed, so surrounding spaces are dropped. An empty name is passed through unchecked.
		/// </summary>
		public string DB {get {return tb_DataBase.Text.Trim();}}
		public bool IsDefPath {get {return chb_DefPath.Checked;}}
		public bool WithData {get {return chb_WithData.Checked;}}
		public bool FromScript {get {return rb_Script.Checked;}} 

		#endregion

		#region Build-in Handlers

		protected override void InitForm()
		{
			base.InitForm();
			InitializeComponent();
		}

		protected override void Localization()
		{
			base.Localization();
			this.TextID = 265000;
			lbl_DataBase.TextID = 265001;
			lbl_Location.TextID = 265002;
			chb_DefPath.TextID = 265003;
			btn_Create.TextID = 265004;
			chb_WithData.TextID = 266015;
			btn_Cancel.TextID = 520001;
			gb_Options.TextID = 266010;
			rb_Script.TextID = 266011;
			rb_Backup.TextID = 266012;
		}

		#endregion

		#region Handlers

		private void chb_WithData_CheckedChanged(object sender, System.EventArgs e)
		{
			// Hiding the radio buttons leaves their state unchanged, so FromScript still reports
			// the last choice even when WithData is false.
			rb_Backup.Visible = rb_Script.Visible = WithData;

		}


		private void btn_ChoicePath_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fd = new FolderBrowserDialog();	
			if(fd.ShowDialog() == DialogResult.OK) 
			{
				tb_Location.Text = fd.SelectedPath;
				// Path is also copied from tb_Location when Create is clicked, so text typed there
				// or set on unchecking the box is kept too.
				path = tb_Location.Text;
			}
			fd.Dispose();
		}

		private void chb_DefPath_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chb_DefPath.Checked)
			{
				tb_Location.Text	= string.Empty;
				tb_Location.Enabled = false;
				btn_ChoicePath.Enabled = false;
			}
			else
			{
				tb_Location.Text = TzTypesSettings.AppPath;
				tb_Location.Enabled = true;
				btn_ChoicePath.Enabled = true;
			}
		}

		private void btn_Create_Click(object sender, System.EventArgs e)
		{
			// With the default path checked the box is empty, so Path becomes an empty string.
			path = tb_Location.Text;
			this.DialogResult = DialogResult.OK;
		}

		#endregion


		#region TzTable Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TzFormCreateDB));
			this.btn_Create = new PelriDor.TzButton();
			this.tb_DataBase = new PelriDor.TzTextBox();
			this.lbl_DataBase = new PelriDor.TzLabel();
			this.btn_ChoicePath = new PelriDor.TzButton();
			this.tb_Location = new PelriDor.TzTextBox();
			this.lbl_Location = new PelriDor.TzLabel();
			this.chb_DefPath = new PelriDor.TzCheckBox();
			this.chb_WithData = new PelriDor.TzCheckBox();
			this.gb_Options = new PelriDor.TzGroupBox();
			this.rb_Backup = new PelriDor.TzRadioButton();
			this.rb_Script = new PelriDor.TzRadioButton();
			this.btn_Cancel = new PelriDor.TzButton();
			this.gb_Options.SuspendLayout();
			this.SuspendLayout();
			// 
			// btn_Create
			// 
			this.btn_Create.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Create.Location = new System.Drawing.Point(51, 158);
			this.btn_Create.Name = "btn_Create";
			this.btn_Create.Size = new System.Drawing.Size(128, 24);
			this.btn_Create.TabIndex = 12;
			this.btn_Create.Text = "Create";
			this.btn_Create.TextID = 0;
			this.btn_Create.TooltipText = "";
			this.btn_Create.UseVisualStyleBackColor = false;
			this.btn_Create.Click += new System.EventHandler(this.btn_Create_Click);
			// 
			// tb_DataBase
			// 
			this.tb_DataBase.AllowPaste = true;
			this.tb_DataBase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tb_DataBase.Location = new System.Drawing.Point(120, 8);
			this.tb_DataBase.Name = "tb_DataBase";
			this.tb_DataBase.Size = new System.Drawing.Size(253, 20);
			this.tb_DataBase.TabIndex = 11;
			this.tb_DataBase.Text = "Obbenix";
			// 
			// lbl_DataBase
			// 
			this.lbl_DataBase.AutoEllipsis = true;
			this.lbl_DataBase.Location = new System.Drawing.Point(8, 8);
			this.lbl_DataBase.Name = "lbl_DataBase";
			this.lbl_DataBase.Size = new System.Drawing.Size(104, 19);
			this.lbl_DataBase.TabIndex = 10;
			this.lbl_DataBase.Text = "Create Database";
			this.lbl_DataBase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_DataBase.TextID = 0;
			this.lbl_DataBase.TooltipText = "";
			// 
			// btn_ChoicePath
			// 
			this.btn_ChoicePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_ChoicePath.BackColor = System.Drawing.SystemColors.Control;
			this.btn_ChoicePath.Location = new System.Drawing.Point(347, 35);
			this.btn_ChoicePath.Name = "btn_ChoicePath";
			this.btn_ChoicePath.Size = new System.Drawing.Size(26, 19);
			this.btn_ChoicePath.TabIndex = 14;
			this.btn_ChoicePath.Text = "...";
			this.btn_ChoicePath.TextID = 0;
			this.btn_ChoicePath.TooltipText = "";
			this.btn_ChoicePath.UseVisualStyleBackColor = false;
			this.btn_ChoicePath.Click += new System.EventHandler(this.btn_ChoicePath_Click);
			// 
			// tb_Location
			// 
			this.tb_Location.AllowPaste = true;
			this.tb_Location.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tb_Location.Location = new System.Drawing.Point(120, 34);
			this.tb_Location.Name = "tb_Location";
			this.tb_Location.Size = new System.Drawing.Size(221, 20);
			this.tb_Location.TabIndex = 13;
			// 
			// lbl_Location
			// 
			this.lbl_Location.AutoEllipsis = true;
			this.lbl_Location.Location = new System.Drawing.Point(8, 34);
			this.lbl_Location.Name = "lbl_Location";
			this.lbl_Location.Size = new System.Drawing.Size(104, 19);
			this.lbl_Location.TabIndex = 15;
			this.lbl_Location.Text = "DataBase Path";
			this.lbl_Location.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lbl_Location.TextID = 0;
			this.lbl_Location.TooltipText = "";
			// 
			// chb_DefPath
			// 
			this.chb_DefPath.AutoSize = true;
			this.chb_DefPath.Location = new System.Drawing.Point(16, 19);
			this.chb_DefPath.Name = "chb_DefPath";
			this.chb_DefPath.Size = new System.Drawing.Size(85, 17);
			this.chb_DefPath.TabIndex = 16;
			this.chb_DefPath.TabStop = false;
			this.chb_DefPath.Text = "Default Path";
			this.chb_DefPath.TextID = 0;
			this.chb_DefPath.UseVisualStyleBackColor = true;
			this.chb_DefPath.CheckedChanged += new System.EventHandler(this.chb_DefPath_CheckedChanged);
			// 
			// chb_WithData
			// 
			this.chb_WithData.AutoSize = true;
			this.chb_WithData.Checked = true;
			this.chb_WithData.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chb_WithData.Location = new System.Drawing.Point(16, 42);
			this.chb_WithData.Name = "chb_WithData";
			this.chb_WithData.Size = new System.Drawing.Size(119, 17);
			this.chb_WithData.TabIndex = 17;
			this.chb_WithData.TabStop = false;
			this.chb_WithData.Text = "With Data";
			this.chb_WithData.TextID = 0;
			this.chb_WithData.UseVisualStyleBackColor = true;
			this.chb_WithData.CheckedChanged += new System.EventHandler(this.chb_WithData_CheckedChanged);
			// 
			// gb_Options
			// 
			this.gb_Options.Controls.Add(this.rb_Backup);
			this.gb_Options.Controls.Add(this.chb_WithData);
			this.gb_Options.Controls.Add(this.rb_Script);
			this.gb_Options.Controls.Add(this.chb_DefPath);
			this.gb_Options.Location = new System.Drawing.Point(12, 60);
			this.gb_Options.Name = "gb_Options";
			this.gb_Options.Size = new System.Drawing.Size(360, 75);
			this.gb_Options.TabIndex = 18;
			this.gb_Options.TabStop = false;
			this.gb_Options.Text = "Creation Database Options";
			// 
			// rb_Backup
			// 
			this.rb_Backup.Checked = true;
			this.rb_Backup.Location = new System.Drawing.Point(194, 42);
			this.rb_Backup.Name = "rb_Backup";
			this.rb_Backup.Size = new System.Drawing.Size(117, 24);
			this.rb_Backup.TabIndex = 18;
			this.rb_Backup.Text = "From Backup";
			this.rb_Backup.TextID = 0;
			this.rb_Backup.UseVisualStyleBackColor = true;
			// 
			// rb_Script
			// 
			this.rb_Script.Location = new System.Drawing.Point(194, 19);
			this.rb_Script.Name = "rb_Script";
			this.rb_Script.Size = new System.Drawing.Size(111, 24);
			this.rb_Script.TabIndex = 17;
			this.rb_Script.TabStop = true;
			this.rb_Script.Text = "From SQL Script";
			this.rb_Script.TextID = 0;
			this.rb_Script.UseVisualStyleBackColor = true;
			// 
			// btn_Cancel
			// 
			this.btn_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_Cancel.Location = new System.Drawing.Point(206, 158);
			this.btn_Cancel.Name = "btn_Cancel";
			this.btn_Cancel.Size = new System.Drawing.Size(128, 24);
			this.btn_Cancel.TabIndex = 19;
			this.btn_Cancel.Text = "Cancel";
			this.btn_Cancel.TextID = 0;
			this.btn_Cancel.TooltipText = "";
			this.btn_Cancel.UseVisualStyleBackColor = false;
			// 
			// TzFormCreateDB
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(385, 194);
			this.Controls.Add(this.btn_Cancel);
			this.Controls.Add(this.gb_Options);
			this.Controls.Add(this.btn_ChoicePath);
			this.Controls.Add(this.tb_Location);
			this.Controls.Add(this.lbl_Location);
			this.Controls.Add(this.btn_Create);
			this.Controls.Add(this.tb_DataBase);
			this.Controls.Add(this.lbl_DataBase);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TzFormCreateDB";
			this.NormalLocation = new System.Drawing.Point(15, 15);
			this.NormalSize = new System.Drawing.Size(391, 218);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Create Database";
			this.gb_Options.ResumeLayout(false);
			this.gb_Options.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
