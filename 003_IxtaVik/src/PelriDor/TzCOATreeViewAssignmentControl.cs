/*
 * User control that edits one assignment: a liquidity group, an interest, a depreciation, and a
 * capital and a private partner account, each picked from a drop-down list. FillData fills every
 * list from a DataSet with an empty placeholder first, then selects the entries whose IDs match
 * the single Assignment row. One shared SelectedIndexChanged handler copies the depreciation rate
 * and each partner's description and participation into read-only boxes. Save reads the selections
 * back into a new one-row Assignment table and uses -1 for any list with nothing selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
	public class TzCOATreeViewAssignmentControl : UserControl
	{
		#region members
		/// <summary>
		/// Read-only display boxes. At run time, cmb_SelectedIndexChanged sets their values from
		/// the selected items.
		/// </summary>
		private TzTextBox de_PrivateAccountParticipation;
		private TzTextBox de_CapitalAccountParticipation;
		private TzTextBox de_DepreciationRate;
		private TzTextBox tb_CapitalAccountDescription;
		private TzTextBox tb_PrivateAccountDescription;
		private TzComboBox cmb_interestRate;
		private TzComboBox cmb_privateAccount;
		private TzComboBox cmb_CapitalAccount;
		private TzComboBox cmb_Depreciation;
		private TzComboBox cmb_LiquidityGroup;
		private TzLabel lbl_interestRate;
		private TzLabel lbl_PrivateAccount;
		private TzLabel lbl_CapitalAccount;
		private TzLabel lbl_Depreciation;
		private TzLabel lbl_LiquidityGroup;
		#endregion
		#region Constructor
		public TzCOATreeViewAssignmentControl()
		{
			// This must run first, because it creates the controls that Localization and the next
			// lines use and it attaches the selection handler.
			InitializeComponent();
			Localization();

			this.de_PrivateAccountParticipation.InputType = TzInputType.Amount;
			this.de_CapitalAccountParticipation.InputType = TzInputType.Amount;
		}
		#endregion
		#region Localization
		private void Localization()
		{
			// Gives text IDs to the five labels only; the other controls get none.
			this.lbl_CapitalAccount.TextID = 23100;
			this.lbl_Depreciation.TextID = 23101;
			this.lbl_interestRate.TextID = 23102;
			this.lbl_LiquidityGroup.TextID = 23103;
			this.lbl_PrivateAccount.TextID = 23104;
		}
		#endregion
		#region private class TzLiquidityGroupInfo
		/// <summary>
		/// Combo item for a liquidity group. The list shows name through ToString, and
		/// LiquidityGroup is the value FillData matches and Save returns.
		/// </summary>
		private class TzLiquidityGroupInfo
		{
			public TzLiquidityGroup LiquidityGroup;
			public string name;
			public TzLiquidityGroupInfo()
			{
				// -1 marks the placeholder and matches the -1 that FillData and Save use for no
				// group.
				LiquidityGroup = (TzLiquidityGroup)(-1);
				name = string.Empty;
			}
			public TzLiquidityGroupInfo(int liquidityGroup, string name)
			{
				LiquidityGroup = (TzLiquidityGroup)liquidityGroup;
				this.name = name;
			}
			public override string ToString()
			{
				return name;
			}
		}
		#endregion
		#region public void FillData()
		/// <summary>
		/// The Depreciation, Interest, Partner and LiquidityGroupType tables must be present in ds,
		/// because each one is enumerated without a null check. Assignment is optional.
		/// </summary>
		public void FillData(DataSet ds)
		{
			int interestFID = -1;
			int capitalPartner = -1;
			int privatePartner = -1;
			int liquidityGroup = -1;
			int depreciationFID = -1;
			DataTable dtAssignment = ds.Tables["Assignment"];
			DataTable dtPartner = ds.Tables["Partner"];
			DataTable dtInterest = ds.Tables["Interest"];
			DataTable dtDepreciation = ds.Tables["Depreciation"];
			DataTable dtLiquidityGroupType = ds.Tables["LiquidityGroupType"];

			// IDs come only from exactly one Assignment row. A missing table or zero or several
			// rows leave every ID at -1, so nothing is preselected. A DBNull in an ID column makes
			// Convert.ToInt32 throw.
			if(dtAssignment != null && dtAssignment.Rows.Count == 1)
			{
				interestFID = Convert.ToInt32(dtAssignment.Rows[0]["interestFID"]);
				capitalPartner= Convert.ToInt32(dtAssignment.Rows[0]["capitalPartnerFID"]);
				privatePartner = Convert.ToInt32(dtAssignment.Rows[0]["privatePartnerFID"]);
				liquidityGroup = Convert.ToInt32(dtAssignment.Rows[0]["liquidityGroupFID"]);
				depreciationFID = Convert.ToInt32(dtAssignment.Rows[0]["depreciationFID"]);
			}

			#region fill with depreciation 
			this.cmb_Depreciation.Items.Clear();
			this.cmb_Depreciation.Items.Add(new TzDepreciationInfo());	//for the NULL value
			foreach(DataRow row in dtDepreciation.Rows)
			{
				TzDepreciationInfo depreciationInfo = new TzDepreciationInfo();
				depreciationInfo.Import(dtDepreciation, row);
				this.cmb_Depreciation.Items.Add(depreciationInfo);
				// Setting SelectedItem raises SelectedIndexChanged, so the rate box updates while
				// the list fills. If several rows match, the last one stays selected. With no
				// match the list stays unselected and does not fall back to the placeholder.
				if(depreciationInfo.ID.IntValue == depreciationFID)
				{
					this.cmb_Depreciation.SelectedItem = depreciationInfo;
				}
			}
			#endregion
			#region fill with interest 
			this.cmb_interestRate.Items.Clear();
			this.cmb_interestRate.Items.Add(new TzInterestInfo());	//for the NULL value

			foreach(DataRow row in dtInterest.Rows)
			{
				TzInterestInfo interestInfo = new TzInterestInfo();
				interestInfo.interestID = Convert.ToInt32(row["interestID"]);
				interestInfo.name = Convert.ToString(row["name"]).Trim();
				this.cmb_interestRate.Items.Add(interestInfo);
				if(interestInfo.interestID == interestFID)
				{
					this.cmb_interestRate.SelectedItem = interestInfo;
				}
			}
			#endregion
			#region fill with partner 
			this.cmb_CapitalAccount.Items.Clear();
			// The same partner object goes into both lists; each list keeps its own selection.
			this.cmb_CapitalAccount.Items.Add(new TzPartnerDataRow());
			this.cmb_privateAccount.Items.Clear();
			this.cmb_privateAccount.Items.Add(new TzPartnerDataRow());

			foreach(DataRow row in dtPartner.Rows)
			{
				TzPartnerDataRow partnerInfo = new TzPartnerDataRow(row);
				this.cmb_CapitalAccount.Items.Add(partnerInfo);
				this.cmb_privateAccount.Items.Add(partnerInfo);
				if(partnerInfo.ID == capitalPartner)
				{
					this.cmb_CapitalAccount.SelectedItem = partnerInfo;
				}
				if(partnerInfo.ID == privatePartner)
				{
					this.cmb_privateAccount.SelectedItem = partnerInfo;
				}
			}
			#endregion
			#region fill with LiquidityGroupType
			this.cmb_LiquidityGroup.Items.Clear();
			this.cmb_LiquidityGroup.Items.Add(new TzLiquidityGroupInfo());

			foreach(DataRow row in dtLiquidityGroupType.Rows)
			{
                // Direct casts: liquidityGroupTypeID must hold an int and locName a string, or the
                // cast throws.
                TzLiquidityGroupInfo liquidityGroupInfo = new TzLiquidityGroupInfo((int)row["liquidityGroupTypeID"], (string)row["locName"]);
				this.cmb_LiquidityGroup.Items.Add(liquidityGroupInfo);
				if((int)liquidityGroupInfo.LiquidityGroup == liquidityGroup)
				{
					this.cmb_LiquidityGroup.SelectedItem = liquidityGroupInfo;
				}
			}
			#endregion
			
		}
		#endregion
		#region public DataTable Save()
		/// <summary>
		/// A list with nothing selected leaves its ID at -1. A selected placeholder gives its
		/// default ID, which for the liquidity group is -1.
		/// </summary>
		public DataTable Save()
		{
			int interestFID = -1;
			int capitalPartner = -1;
			int privatePartner = -1;
			int liquidityGroup = -1;
			int depreciationFID = -1;

			#region private account
			if(cmb_privateAccount.SelectedItem != null)
			{
				TzPartnerDataRow row = (TzPartnerDataRow)cmb_privateAccount.SelectedItem;
				privatePartner = row.ID;
			}
			#endregion
			#region capital account
			if(cmb_CapitalAccount.SelectedItem != null)
			{
				TzPartnerDataRow row = (TzPartnerDataRow)cmb_CapitalAccount.SelectedItem;
				capitalPartner = row.ID;
			}
			#endregion
			#region interest rate
			if(cmb_interestRate.SelectedItem != null)
			{
				TzInterestInfo row = (TzInterestInfo)cmb_interestRate.SelectedItem;
				interestFID = row.interestID;
			}
			#endregion
			#region depreciation
			if(cmb_Depreciation.SelectedItem != null)
			{
				TzDepreciationInfo row = (TzDepreciationInfo)cmb_Depreciation.SelectedItem;
				depreciationFID = row.ID.IntValue;
			}
			#endregion
			#region liquidity group
			if(cmb_LiquidityGroup.SelectedItem != null)
			{
				TzLiquidityGroupInfo liquidityRow = (TzLiquidityGroupInfo)cmb_LiquidityGroup.SelectedItem;

				liquidityGroup = (int)liquidityRow.LiquidityGroup;
			}
			#endregion

			// The columns have the same names that FillData reads from the Assignment table.
			DataTable dataTable = new DataTable("Assignment");
			dataTable.Columns.Add("capitalPartnerFID", typeof(int));
			dataTable.Columns.Add("privatePartnerFID", typeof(int));
			dataTable.Columns.Add("liquidityGroupFID", typeof(int));
			dataTable.Columns.Add("depreciationFID", typeof(int));
			dataTable.Columns.Add("interestFID", typeof(int));
			
			DataRow dataRow = dataTable.NewRow();
			dataRow["capitalPartnerFID"] = capitalPartner;
			dataRow["privatePartnerFID"] = privatePartner;
			dataRow["liquidityGroupFID"] = liquidityGroup;
			dataRow["depreciationFID"] = depreciationFID;
			dataRow["interestFID"] = interestFID;
			dataTable.Rows.Add(dataRow);

			return dataTable;
		}
		#endregion


		#region private void InitializeComponent()
		/// <summary>
		/// Creates and places the controls. All five combo boxes are wired to
		/// cmb_SelectedIndexChanged, and their DropDownList style allows picking only from loaded
		/// items.
		/// </summary>
		private void InitializeComponent()
		{
			this.de_PrivateAccountParticipation = new PelriDor.TzTextBox();
			this.de_CapitalAccountParticipation = new PelriDor.TzTextBox();
			this.de_DepreciationRate = new PelriDor.TzTextBox();
			this.tb_CapitalAccountDescription = new PelriDor.TzTextBox();
			this.tb_PrivateAccountDescription = new PelriDor.TzTextBox();
			this.cmb_interestRate = new PelriDor.TzComboBox();
			this.cmb_privateAccount = new PelriDor.TzComboBox();
			this.cmb_CapitalAccount = new PelriDor.TzComboBox();
			this.cmb_Depreciation = new PelriDor.TzComboBox();
			this.cmb_LiquidityGroup = new PelriDor.TzComboBox();
			this.lbl_interestRate = new PelriDor.TzLabel();
			this.lbl_PrivateAccount = new PelriDor.TzLabel();
			this.lbl_CapitalAccount = new PelriDor.TzLabel();
			this.lbl_Depreciation = new PelriDor.TzLabel();
			this.lbl_LiquidityGroup = new PelriDor.TzLabel();
			this.SuspendLayout();
//
// de_PrivateAccountParticipation
//
			this.de_PrivateAccountParticipation.AllowPaste = true;
			this.de_PrivateAccountParticipation.InputType = IxtaVik.TzInputType.Amount;
			this.de_PrivateAccountParticipation.Location = new System.Drawing.Point(409, 68);
			this.de_PrivateAccountParticipation.Name = "de_PrivateAccountParticipation";
			this.de_PrivateAccountParticipation.ReadOnly = true;
			this.de_PrivateAccountParticipation.Size = new System.Drawing.Size(45, 20);
			this.de_PrivateAccountParticipation.TabIndex = 10;
			this.de_PrivateAccountParticipation.TabStop = false;
			this.de_PrivateAccountParticipation.Text = "0";
			this.de_PrivateAccountParticipation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
//
// de_CapitalAccountParticipation
//
			this.de_CapitalAccountParticipation.AllowPaste = true;
			this.de_CapitalAccountParticipation.InputType = IxtaVik.TzInputType.Amount;
			this.de_CapitalAccountParticipation.Location = new System.Drawing.Point(409, 14);
			this.de_CapitalAccountParticipation.Name = "de_CapitalAccountParticipation";
			this.de_CapitalAccountParticipation.ReadOnly = true;
			this.de_CapitalAccountParticipation.Size = new System.Drawing.Size(45, 20);
			this.de_CapitalAccountParticipation.TabIndex = 7;
			this.de_CapitalAccountParticipation.TabStop = false;
			this.de_CapitalAccountParticipation.Text = "0";
			this.de_CapitalAccountParticipation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
//
// de_DepreciationRate
//
			this.de_DepreciationRate.AllowPaste = true;
			this.de_DepreciationRate.InputType = IxtaVik.TzInputType.Amount;
			this.de_DepreciationRate.Location = new System.Drawing.Point(132, 95);
			this.de_DepreciationRate.Name = "de_DepreciationRate";
			this.de_DepreciationRate.ReadOnly = true;
			this.de_DepreciationRate.Size = new System.Drawing.Size(135, 20);
			this.de_DepreciationRate.TabIndex = 4;
			this.de_DepreciationRate.TabStop = false;
			this.de_DepreciationRate.Text = "0";
			this.de_DepreciationRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
//
// tb_CapitalAccountDescription
//
			this.tb_CapitalAccountDescription.Location = new System.Drawing.Point(410, 40);
			this.tb_CapitalAccountDescription.Name = "tb_CapitalAccountDescription";
			this.tb_CapitalAccountDescription.ReadOnly = true;
			this.tb_CapitalAccountDescription.Size = new System.Drawing.Size(135, 20);
			this.tb_CapitalAccountDescription.TabIndex = 6;
			this.tb_CapitalAccountDescription.TabStop = false;
//
// tb_PrivateAccountDescription
//
			this.tb_PrivateAccountDescription.Location = new System.Drawing.Point(410, 95);
			this.tb_PrivateAccountDescription.Name = "tb_PrivateAccountDescription";
			this.tb_PrivateAccountDescription.ReadOnly = true;
			this.tb_PrivateAccountDescription.Size = new System.Drawing.Size(135, 20);
			this.tb_PrivateAccountDescription.TabIndex = 9;
			this.tb_PrivateAccountDescription.TabStop = false;
//
// cmb_interestRate
//
			this.cmb_interestRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_interestRate.FormattingEnabled = true;
			this.cmb_interestRate.Location = new System.Drawing.Point(132, 40);
			this.cmb_interestRate.Name = "cmb_interestRate";
			this.cmb_interestRate.Size = new System.Drawing.Size(135, 21);
			this.cmb_interestRate.TabIndex = 2;
			this.cmb_interestRate.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
//
// cmb_privateAccount
//
			this.cmb_privateAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_privateAccount.FormattingEnabled = true;
			this.cmb_privateAccount.Location = new System.Drawing.Point(460, 68);
			this.cmb_privateAccount.Name = "cmb_privateAccount";
			this.cmb_privateAccount.Size = new System.Drawing.Size(85, 21);
			this.cmb_privateAccount.TabIndex = 8;
			this.cmb_privateAccount.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
//
// cmb_CapitalAccount
//
			this.cmb_CapitalAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_CapitalAccount.FormattingEnabled = true;
			this.cmb_CapitalAccount.Location = new System.Drawing.Point(460, 13);
			this.cmb_CapitalAccount.Name = "cmb_CapitalAccount";
			this.cmb_CapitalAccount.Size = new System.Drawing.Size(85, 21);
			this.cmb_CapitalAccount.TabIndex = 5;
			this.cmb_CapitalAccount.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
//
// cmb_Depreciation
//
			this.cmb_Depreciation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_Depreciation.FormattingEnabled = true;
			this.cmb_Depreciation.Location = new System.Drawing.Point(132, 68);
			this.cmb_Depreciation.Name = "cmb_Depreciation";
			this.cmb_Depreciation.Size = new System.Drawing.Size(135, 21);
			this.cmb_Depreciation.TabIndex = 3;
			this.cmb_Depreciation.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
//
// cmb_LiquidityGroup
//
			this.cmb_LiquidityGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_LiquidityGroup.FormattingEnabled = true;
			this.cmb_LiquidityGroup.Location = new System.Drawing.Point(132, 13);
			this.cmb_LiquidityGroup.Name = "cmb_LiquidityGroup";
			this.cmb_LiquidityGroup.Size = new System.Drawing.Size(135, 21);
			this.cmb_LiquidityGroup.TabIndex = 1;
			this.cmb_LiquidityGroup.SelectedIndexChanged += new System.EventHandler(this.cmb_SelectedIndexChanged);
//
// lbl_interestRate
//
			this.lbl_interestRate.Location = new System.Drawing.Point(4, 43);
			this.lbl_interestRate.Name = "lbl_interestRate";
			this.lbl_interestRate.Size = new System.Drawing.Size(122, 23);
			this.lbl_interestRate.TabIndex = 4;
			this.lbl_interestRate.Text = "Interest Rate";
			this.lbl_interestRate.TooltipText = "";
//
// lbl_PrivateAccount
//
			this.lbl_PrivateAccount.Location = new System.Drawing.Point(282, 71);
			this.lbl_PrivateAccount.Name = "lbl_PrivateAccount";
			this.lbl_PrivateAccount.Size = new System.Drawing.Size(122, 23);
			this.lbl_PrivateAccount.TabIndex = 3;
			this.lbl_PrivateAccount.Text = "Private Account";
			this.lbl_PrivateAccount.TooltipText = "";
//
// lbl_CapitalAccount
//
			this.lbl_CapitalAccount.Location = new System.Drawing.Point(282, 16);
			this.lbl_CapitalAccount.Name = "lbl_CapitalAccount";
			this.lbl_CapitalAccount.Size = new System.Drawing.Size(122, 23);
			this.lbl_CapitalAccount.TabIndex = 2;
			this.lbl_CapitalAccount.Text = "Capital Account";
			this.lbl_CapitalAccount.TooltipText = "";
//
// lbl_Depreciation
//
			this.lbl_Depreciation.Location = new System.Drawing.Point(4, 71);
			this.lbl_Depreciation.Name = "lbl_Depreciation";
			this.lbl_Depreciation.Size = new System.Drawing.Size(122, 23);
			this.lbl_Depreciation.TabIndex = 1;
			this.lbl_Depreciation.Text = "Depreciation";
			this.lbl_Depreciation.TooltipText = "";
//
// lbl_LiquidityGroup
//
			this.lbl_LiquidityGroup.Location = new System.Drawing.Point(4, 16);
			this.lbl_LiquidityGroup.Name = "lbl_LiquidityGroup";
			this.lbl_LiquidityGroup.Size = new System.Drawing.Size(122, 23);
			this.lbl_LiquidityGroup.TabIndex = 0;
			this.lbl_LiquidityGroup.Text = "Liquidity Group";
			this.lbl_LiquidityGroup.TooltipText = "";
//
// TzCOATreeViewAssignmentControl
//
			this.Controls.Add(this.de_PrivateAccountParticipation);
			this.Controls.Add(this.de_CapitalAccountParticipation);
			this.Controls.Add(this.de_DepreciationRate);
			this.Controls.Add(this.tb_CapitalAccountDescription);
			this.Controls.Add(this.tb_PrivateAccountDescription);
			this.Controls.Add(this.cmb_interestRate);
			this.Controls.Add(this.cmb_privateAccount);
			this.Controls.Add(this.cmb_CapitalAccount);
			this.Controls.Add(this.cmb_Depreciation);
			this.Controls.Add(this.cmb_LiquidityGroup);
			this.Controls.Add(this.lbl_interestRate);
			this.Controls.Add(this.lbl_PrivateAccount);
			this.Controls.Add(this.lbl_CapitalAccount);
			this.Controls.Add(this.lbl_Depreciation);
			this.Controls.Add(this.lbl_LiquidityGroup);
			this.Name = "TzCOATreeViewAssignmentControl";
			this.Size = new System.Drawing.Size(557, 126);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#region private void cmb_SelectedIndexChanged(object sender, EventArgs e)
		private void cmb_SelectedIndexChanged(object sender, EventArgs e)
		{
			TzComboBox cmbBox = sender as TzComboBox;
			// Chooses the action by sender. Changes in the liquidity group and interest lists
			// match no branch and change nothing.
			if(cmbBox == this.cmb_Depreciation)
			{
				// SelectedIndex -1 means nothing is selected, as after the lists are cleared; the
				// rate then goes back to zero.
				if(this.cmb_Depreciation.SelectedIndex != -1)
				{
					TzDepreciationInfo depreciationInfo = (TzDepreciationInfo)this.cmb_Depreciation.SelectedItem;
					this.de_DepreciationRate.DecimalValue = depreciationInfo["rate"].DecimalValue;
				}
				else
				{
					this.de_DepreciationRate.DecimalValue = 0;
				}

			}
			else if(cmbBox == this.cmb_CapitalAccount)
			{
				if(this.cmb_CapitalAccount.SelectedIndex != -1)
				{
					TzPartnerDataRow row = (TzPartnerDataRow)this.cmb_CapitalAccount.SelectedItem;
					// Description and participation come from fields of the selected partner row.
					// The private-account branch below does the same for the private boxes.
					this.tb_CapitalAccountDescription.Text = row[TzPartnerFilter.description].StringTrimValue;
					this.de_CapitalAccountParticipation.DecimalValue = row[TzPartnerFilter.participation].DecimalValue;
				}
				else
				{
					this.tb_CapitalAccountDescription.Text = string.Empty;
					this.de_CapitalAccountParticipation.DecimalValue = 0;
				}

			}
			else if(cmbBox == this.cmb_privateAccount)
			{
				if(this.cmb_privateAccount.SelectedIndex != -1)
				{
					TzPartnerDataRow row = (TzPartnerDataRow)this.cmb_privateAccount.SelectedItem;
					this.tb_PrivateAccountDescription.Text = row[TzPartnerFilter.description].StringTrimValue;
					this.de_PrivateAccountParticipation.DecimalValue = row[TzPartnerFilter.participation].DecimalValue;
				}
				else
				{
					this.tb_PrivateAccountDescription.Text = string.Empty;
					this.de_PrivateAccountParticipation.DecimalValue = 0;
				}
			}
		}
		#endregion

	}
}
