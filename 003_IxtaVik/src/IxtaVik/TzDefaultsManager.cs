/*
 * Copies the rows marked as defaults from a source client into a DataSet and runs a prevalidation
 * of them for a destination client, with small TzValidationInfo subclasses that fill or adjust
 * rows during that validation. PrepareDefaults first calls SelectDefaults. SelectDefaults asks
 * FillDBMDefaultFieldsFilter to set up one shared TzDBManager for each table, selects the data,
 * and merges the result into the DataSet. CustomizeDataSet then derives Account.code, and
 * TzPreValidator validates the DataSet against the destination client and, if asked, the source
 * client. The tables that were loaded are passed on to the prevalidator in tableFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// Fills the VAT columns of each row it creates from the posting's VAT values and marks those
    /// rows to be committed.
    /// </summary>
    internal class TzPostingVATValidationInfo : TzValidationInfo
    {
        #region Constructors
        public TzPostingVATValidationInfo() : base()
        { }
        #endregion

        #region Methods, Protected

        /// -----------------------------------------------------------------------
        protected override bool OnCreateDataRow(TzDataRow dr)
        {//This rule result in a merge between VAT tables

            // Quote, rate and account code are copied before base.OnCreateDataRow runs, so the
            // base step sees the row with these values already set.
            dr[TzVATFrnFilter.quote].Value = this[TzPostingFilter.vatQuote];
            dr[TzVATFrnFilter.rate].Value = this[TzPostingFilter.vatPercent];
            dr[TzVATFrnFilter.accountCode].Value = this[TzPostingFrnFilter.vatAccountCode];
            return base.OnCreateDataRow(dr);
        }

        #endregion

        #region Properties, Protected
        /// <summary>
        /// Indicates if the created rows have to be commited.
        /// </summary>
        protected override bool Commitable
        {
            get { return true; }
        }
        #endregion


    }
    /// <summary>
    /// Gives the validation table a join column and fills in a pay type that was left unset, based
    /// on the person role.
    /// </summary>
    internal class TzPaytypePaymethodValidationInfo : TzValidationInfo
    {

        #region Methods, Protected
        /// -----------------------------------------------------------------------
        /// <summary>
        /// Allows user intervention after each DataRow initialization.
        /// </summary>
        protected override void OnAfterInit()
        {
            // DataColumnCollection.Add throws on a duplicate column name, so the join column is
            // added as an int column only when it is not already there.
            if (!ValidationRow.Table.Columns.Contains(JoinIntem.JoinFieldName))
            {
                ValidationRow.Table.Columns.Add(JoinIntem.JoinFieldName, typeof(int));
            }
            // A payTypeFID of -1 counts as unset. A debtor gets 5, a creditor gets 1, and any
            // other role keeps -1. Both values are cast straight to int, so they must already hold
            // boxed ints.
            if ((int)this[TzPayMethodFilter.payTypeFID] == -1)
            {
                switch ((TzPersonRole)((int)this[TzPayMethodFilter.personRole]))
                {
                    case TzPersonRole.DebtorPerson:
                        this[TzPayMethodFilter.payTypeFID] = 5;//Payment Debtor 
                        break;
                    case TzPersonRole.CreditorPerson:
                        this[TzPayMethodFilter.payTypeFID] = 1;//Payment Creditor    
                        break;
                }
            }
        }
        #endregion


    }
    /// <summary>
    /// Copies party numbers and person role from the invoice into pay-method rows, and reads the
    /// role back from the matched row when the invoice has none.
    /// </summary>
    internal class TzInvoicePaymethodValidationInfo : TzValidationInfo
    {
        #region Methods, Protected
        /// -----------------------------------------------------------------------
        protected override void OnCommitValidation(TzDataRow linkedRow)
        {
            // copy valid value from validation table
            if (IsDefault(TzInvoiceFilter.personRoleFID))
            {
                // Only a default role is overwritten, so a role set on the invoice wins over the
                // one in the validation table; the base commit runs afterwards.
                this[TzInvoiceFilter.personRoleFID] = linkedRow[TzPayMethodFilter.personRole].Value;
            }
            base.OnCommitValidation(linkedRow);
        }

        protected override bool OnCreateDataRow(TzDataRow dr)
        {
            // Each value is copied only when the invoice field is not default, otherwise the row
            // keeps its own value.
            if (!IsDefault(TzInvoiceFrnFilter.partyNum))
            {
                dr[TzPayMethodFrnFilter.partyNum].Value = this[TzInvoiceFrnFilter.partyNum];
            }
            if (!IsDefault(TzInvoiceFrnFilter.freePartyNum))
            {
                dr[TzPayMethodFrnFilter.freePartyNum].Value = this[TzInvoiceFrnFilter.freePartyNum];
            }
            if (!IsDefault(TzInvoiceFilter.personRoleFID))
            {
                dr[TzPayMethodFilter.personRole].Value = this[TzInvoiceFilter.personRoleFID];
            }
            return base.OnCreateDataRow(dr);
        }

        #endregion
        #region Properties, Protected
        /// <summary>
        /// Indicates if the created rows have to be commited.
        /// </summary>
        protected override bool Commitable
        {
            get { return true; }
        }
        #endregion


    }
    /// <summary>
    /// Uses the code as the description of each row it creates.
    /// </summary>
    internal class TzDebtorCreditorValidationInfo : TzValidationInfo
    {
        #region Methods, Protected
        protected override bool OnCreateDataRow(TzDataRow dr)
        {
            // Copies the code into the description before base.OnCreateDataRow runs.
            dr[TzPayTermFilter.description].Value = dr[TzPayTermFilter.code].Value;
            return base.OnCreateDataRow(dr);
        }
        #endregion


    }
    /// <summary>
    /// Same rule as TzDebtorCreditorValidationInfo: the description of each row it creates is set
    /// from its code.
    /// </summary>
    internal class TzInvoicePaytermValidationInfo : TzValidationInfo
    {
        #region Methods, Protected
        protected override bool OnCreateDataRow(TzDataRow dr)
        {
            dr[TzPayTermFilter.description].Value = dr[TzPayTermFilter.code].Value;
            return base.OnCreateDataRow(dr);
        }
        #endregion


    }
    /// <summary>
    /// Puts the invoice's party numbers into the debtor or creditor columns of the party row,
    /// depending on the invoice's person role.
    /// </summary>
    internal class TzInvoicePartyValidationInfo : TzValidationInfo
    {
        #region Methods, Protected
        /// <summary>
        /// Allows user intervention on the created DataRow.
        /// By default, this method does nothing.
        /// The transformation information are applied to the rows.
        /// </summary>
        /// <param name="dr">The row to set intelligent values.</param>
        /// <returns>True if the row must be validated, False to prevent the validation.</returns>
        protected override bool OnCreateDataRow(TzDataRow dr)
        {
            // Roles other than debtor and creditor leave the row as it is. For those two roles,
            // each number is written only when the invoice value is not default, and it goes to
            // the debtor column for a debtor and to the creditor column otherwise.
            if ((TzPersonRole)this[TzInvoiceFilter.personRoleFID] == TzPersonRole.DebtorPerson
                || (TzPersonRole)this[TzInvoiceFilter.personRoleFID] == TzPersonRole.CreditorPerson)
            {
                if (!IsDefault(TzInvoiceFrnFilter.partyNum))
                {
                    if ((TzPersonRole)this[TzInvoiceFilter.personRoleFID] == TzPersonRole.DebtorPerson)
                    {
                        dr[TzPartyFrnFilter.debtorPartyNum].Value = this[TzInvoiceFrnFilter.partyNum];
                    }
                    else
                    {
                        dr[TzPartyFrnFilter.creditorPartyNum].Value = this[TzInvoiceFrnFilter.partyNum];
                    }
                }
                if (!IsDefault(TzInvoiceFrnFilter.freePartyNum))
                {
                    if ((TzPersonRole)this[TzInvoiceFilter.personRoleFID] == TzPersonRole.DebtorPerson)
                    {
                        dr[TzPartyFrnFilter.debtorPartyFreeNum].Value = this[TzInvoiceFrnFilter.freePartyNum];
                    }
                    else
                    {
                        dr[TzPartyFrnFilter.creditorPartyFreeNum].Value = this[TzInvoiceFrnFilter.freePartyNum];
                    }
                }
            }
            return base.OnCreateDataRow(dr);
        }
        #endregion


    }
    /// <summary>
    /// Completes a user-account row from whichever of login and name is given and creates the
    /// account inactive.
    /// </summary>
    internal class TzTransactionUserValidationInfo : TzValidationInfo
    {
        #region Methods, Protected
        /// <summary>
        /// Allows user intervention on the created DataRow.
        /// By default, this method does nothing.
        /// The transformation information are applied to the rows.
        /// </summary>
        /// <param name="dr">The row to set intelligent values.</param>
        /// <returns>True if the row must be validated, False to prevent the validation.</returns>
        /// -----------------------------------------------------------------------
        protected override bool OnCreateDataRow(TzDataRow dr)
        {//!!! Attention: dr = ValidationRow !!!
            // When both login and name are blank after trimming, false is returned and
            // base.OnCreateDataRow is not called for this row.
            if (dr[TzUserAccountFilter.login].StringTrimValue == string.Empty
                && dr[TzUserAccountFilter.name].StringTrimValue == string.Empty)
            {
                return false;
            }
            if (dr[TzUserAccountFilter.login].StringTrimValue == string.Empty)
            {
                // The login is made from the trimmed name with its spaces removed; for example, "
                // Ann Lee " becomes "AnnLee".
                dr[TzUserAccountFilter.login].Value = dr[TzUserAccountFilter.name].StringTrimValue.Replace(" ", "");
            }
            if (dr[TzUserAccountFilter.name].StringTrimValue == string.Empty)
            {
                dr[TzUserAccountFilter.name].Value = dr[TzUserAccountFilter.login].StringTrimValue;
            }
            
            // Every new account is set inactive with userGroupFID -1, whatever it held before.
            dr[TzUserAccountFilter.isInactive].Value = true;
            dr[TzUserAccountFilter.userGroupFID].Value = -1;
            return base.OnCreateDataRow(dr);
        }
        #endregion


    }

#region Validation Step Manager
    public class TzDefaultsManager
    {
        private IDBInfo m_dbInfo;
        /// <summary>
        /// The stored IDBInfo is used both for the TzDBManager and for the TzPreValidator in
        /// PrepareDefaults.
        /// </summary>
        public TzDefaultsManager(IDBInfo dbInfo)
            : base()
        {
            m_dbInfo = dbInfo;
        }

        /// <summary>
        /// Uses a new DataSet and creates missing entries (createNonExisting = true).
        /// </summary>
        public TzCommandError PrepareDefaults(int sourceClientFID, int destClientFID) {
            return PrepareDefaults(sourceClientFID, destClientFID, null);
        }

        public TzCommandError PrepareDefaults(int sourceClientFID, int destClientFID, DataSet ds) {
            return PrepareDefaults(sourceClientFID, destClientFID, true, ds);
        }

        public TzCommandError PrepareDefaults(int sourceClientFID, int destClientFID, bool createNonExisting, DataSet ds)
        {
            TzCommandError commandError = TzCommandError.OK;

            // A DataSet passed in by the caller is changed in place: its tables are added,
            // replaced or merged by SelectDefaults.
            if (ds == null) {
                ds = new DataSet();
            }

            // 1 select defaults from source client into a dataset
            TzDBManager dbm = new TzDBManager(m_dbInfo);
            TzFilter tableFilter = new TzFilter(typeof(TzTable));
            // tableFilter is replaced through ref and comes back holding the flag of each table
            // that was loaded. The same filter later limits the prevalidator.
            commandError = SelectDefaults(dbm, sourceClientFID, ds, ref tableFilter);
            if (commandError != TzCommandError.OK) {
                return commandError;
            }

            // 2 customize the dataset according to the zeus database schema
            CustomizeDataSet(ds);

            // 3 prepare a prevalidation process for dest client
            List<TzValidationSource> validationSources = new List<TzValidationSource>();
            // The destination client is always a validation source; the source client is added as
            // a second one only when createNonExisting is true.
            validationSources.Add(new TzValidationSource(destClientFID,-1,-1));
            if (createNonExisting) {
                validationSources.Add(new TzValidationSource(sourceClientFID, -1, -1));
            }

            // 4 execute database validation using prevalidation rules
            TzPreValidator prevalidator = new TzPreValidator(m_dbInfo, validationSources, tableFilter);
            // Any error from the prevalidator is returned as is. When there is none,
            // TzCommandError.OK is returned.
            commandError = prevalidator.Validate(ds);
            if (commandError != TzCommandError.OK) {
                return commandError;
            }

            return TzCommandError.OK;
        }

        /// <summary>
        /// Selects the rows of each TzTable that has default fields for the given client and puts
        /// them into ds. On the first select error it returns that error, and ds keeps the tables
        /// loaded up to that point.
        /// </summary>
        public TzCommandError SelectDefaults(TzDBManager dbm, int sourceClientFID,
                                                DataSet ds, ref TzFilter tableFilter){
            TzCommandError commandError = TzCommandError.OK;
            // The filter is reset before flags are added, so no table from an earlier call stays
            // in it.
            tableFilter = tableFilter.Empty;

            foreach (TzTable fTable in Enum.GetValues(typeof(TzTable))) {
                if (this.FillDBMDefaultFieldsFilter(fTable, dbm, sourceClientFID)) {
                    DataTable dt = null;
                    // dt is created by dbSelect; the select settings come from
                    // FillDBMDefaultFieldsFilter just before.
                    commandError = dbm.dbSelect(ref dt);
                    if (commandError != TzCommandError.OK) {
                        return commandError;
                    }

                    // With exactly one row, columns that exist only in the old table are added to
                    // the new row with values from the old first row. For example, old (a=1, b=2)
                    // and new (b=5, c=6) give (b=5, c=6, a=1). With zero rows or several rows, the
                    // old table is simply replaced.
                    switch (dt.Rows.Count) {
                        case 1 :
                            if (ds.Tables.Contains(dt.TableName)) {
                                // merge with the row
                                // to avoid overwriting, primary key shoud have been add
                                DataTable oldDaTable = ds.Tables[dt.TableName];
                                // The old table is removed in both branches, so the Add below does
                                // not clash on the table name. If the old table was empty, its
                                // extra columns are dropped.
                                ds.Tables.Remove(oldDaTable);
                                if (oldDaTable.Rows.Count > 0) {
                                    foreach (DataColumn column in oldDaTable.Columns) {
                                        if (!dt.Columns.Contains(column.ColumnName)) {
                                            dt.Columns.Add(column.ColumnName, column.DataType);
                                            dt.Rows[0][column.ColumnName] = oldDaTable.Rows[0][column.ColumnName];
                                        }
                                    }
                                }
                            }
                            break;
                        default :
                            if (ds.Tables.Contains(dt.TableName)) {
                                ds.Tables.Remove(dt.TableName);
                            }
                            break;
                    }
                    ds.Tables.Add(dt);
                    // Only tables that had default fields are flagged, whatever number of rows
                    // they returned.
                    tableFilter = tableFilter | fTable;
                }
            }
            return TzCommandError.OK;
        }

        /// <summary>
        /// Sets up dbm to select the default fields of one table for the source client. Default
        /// fields of the primary filter go into SelFlt and those of the secondary filter into
        /// FrnFlt. It returns false, and resets dbm, when the table has no default field.
        /// </summary>
        private bool FillDBMDefaultFieldsFilter(TzTable table, TzDBManager dbm, int sourceClientFID) {
            TzTableInfo tableInfo = TzTableProvider.Instance[table];
            bool found = false;
            dbm.Reset();
            dbm.Table = table;
            Enum clientIDField = null;
            foreach (Enum field in tableInfo.FilterPrimary) {
                if (IsDefaultField(field)) {
                    found = true;
                    dbm.SelFlt = dbm.SelFlt | field;
                }
                // If several fields link to the client ID, the last one found wins, and a
                // secondary field beats a primary one.
                if (TzTableInfo.IsLinkedTo(field, TzClientFilter.clientID)) {
                    clientIDField = field;
                }
            }
            foreach (Enum field in tableInfo.FilterSecondary) {
                if (IsDefaultField(field)) {
                    found = true;
                    dbm.FrnFlt = dbm.FrnFlt | field;
                }
                if (TzTableInfo.IsLinkedTo(field, TzClientFilter.clientID)) {
                    clientIDField = field;
                }
            }
            if (clientIDField != null) {
                // The client criterion is added even when no default field is found; in that case
                // the Reset below removes it again.
                dbm.Criteria.Add(clientIDField, TzSQLOperator.EQUAL, sourceClientFID);
            }

            if (!found) {
                dbm.Reset();
            }
            return found;
        }

        /// <summary>
        /// A field counts as a default field when it carries TzDefaultFieldAttribute.
        /// </summary>
        private bool IsDefaultField(Enum field) {
            return (TzAttributProvider.GetAttribute(field, typeof(TzDefaultFieldAttribute)) != null);
        }

        /// <summary>
        /// Gives Account a code column taken from COATreeView. This happens only when Account has
        /// coaTreeViewFID but no code, and COATreeView has both coaTreeViewID and code.
        /// </summary>
        private void CustomizeDataSet(DataSet ds) {
            // fill Account.code if not already provided
            if (ds.Tables.Contains("Account") && !ds.Tables["Account"].Columns.Contains("code")
                        && ds.Tables.Contains("COATreeView") && ds.Tables["Account"].Columns.Contains("coaTreeViewFID")
                        && ds.Tables["COATreeView"].Columns.Contains("code") && ds.Tables["COATreeView"].Columns.Contains("coaTreeViewID")) {
                DataTable accounts = ds.Tables["Account"];
                accounts.Columns.Add("code", typeof(string));
                DataTable coaTreeViews = ds.Tables["COATreeView"];
                foreach (DataRow account in ds.Tables["Account"].Rows) {
                    // The filter is built as "coaTreeViewID = <value>"; accounts without a
                    // coaTreeViewFID are skipped and get no code.
                    if (account.IsNull("coaTreeViewFID")) {
                        continue;
                    }
                    // For coaTreeViewFID 12 the expression is "coaTreeViewID = 12". The first
                    // match gives the code; with no match, code stays DBNull.
                    DataRow[] foundRows = coaTreeViews.Select("coaTreeViewID = " + account["coaTreeViewFID"]);
                    if (foundRows.Length > 0) {
                        account["code"] = foundRows[0]["code"];
                    }
                }
            }
        }
    }
#endregion

}
