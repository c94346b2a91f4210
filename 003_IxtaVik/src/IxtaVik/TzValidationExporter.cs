/*
 * Collects rows from the source database into an export DataSet, starting from identifier rows the
 * caller puts there and following joins. The public Export swaps each filtered table's identifier
 * rows for full rows, read in chunked IN queries. It adds rows of tables that refer to them and
 * passes the result to MoveSet. MoveSet gathers referenced key values into stub tables named
 * table__field, moves its input into ExportDataSet and calls the private Export. That method reads
 * the stubs and calls MoveSet again until a pass yields no rows. Every query runs through the
 * inherited DBM object, and the filter and DataSet stored by the public Export are read
 * throughout.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    /// <summary>
    /// ცხრილების ჩანაწერების და მათზე მიმართული ჩანაწერების შეგროვება ექსპორტისთვის DataSet-ში
    /// </summary>
    public class TzValidationExporter: TzPreValidator
    {
        /// <summary>
        /// IN ოპერატორში ერთ მოთხოვნაში გადაცემული მნიშვნელობების მაქსიმალური რაოდენობა
        /// </summary>
        private const int maxValuesCount = 500;
        /// <summary>
        /// DataTable-ის სახელში ცხრილის სახელისა და საძიებო ველის სახელის გამყოფი
        /// </summary>
        private const string tableNameSeparator = "__";
        /// <summary>
        /// Target of all merges; it is replaced by the DataSet passed to the public Export, so the
        /// one built in the constructor serves only until that call.
        /// </summary>
        private DataSet m_exportDataSet;
        /// <summary>
        /// Tables the caller asked to export; set only by the public Export and read by
        /// ExportRefenceTables and IsAutoExprotable, so the private methods rely on that call
        /// having happened.
        /// </summary>
        private TzFilter m_exportFiler;
        public TzValidationExporter(IDBInfo dbInfo, int clientFID, int fiscalYearFID, int vatPeriodYearFID)
            : base(dbInfo, clientFID, fiscalYearFID, vatPeriodYearFID, new TzFilter(typeof(TzTable)).All)
        {

            this.m_exportDataSet = new DataSet();
        }
        /// <summary>
        /// ექსპორტის მისაღები DataSet
        /// </summary>
        public DataSet ExportDataSet { get { return this.m_exportDataSet; } }
        /// <summary>
        /// Client, fiscal year and VAT period all come from the first entry of the inherited
        /// Sources, and are passed to FillDbm for every query.
        /// </summary>
        private int ClientID
        {
            get
            {

                return this.Sources[0].clientFID;
            }
        }
        private int FiscalYearID
        {
            get
            {

                return this.Sources[0].fiscalYearFID;
            }
        }
        private int VatPeriodID
        {
            get
            {

                return this.Sources[0].vatPeriodFID;
            }
        }
        /// <summary>
        /// მონაცემების წაკითხვა წყარო ბაზიდან 
        /// </summary>
        public TzCommandError Export(TzFilter exportFilter, DataSet exportDataSet, TzFilter ignoreFilter)
        {
            TzCommandError error = TzCommandError.OK;

            // The caller's DataSet becomes the export target: its identifier tables are read here
            // and all gathered rows are merged back into it.
            this.m_exportDataSet = exportDataSet;
            this.m_exportFiler = exportFilter;
            DataSet dsNew;
            // dsNew collects the full rows and referring rows of this pass; they reach
            // ExportDataSet only through MoveSet.
            dsNew = new DataSet();
            foreach (Enum tableEnum in exportFilter)
            {
                TzValidationTable table;
                table = this[tableEnum];

                DataTable dt;
                // The caller's table for this enum, found by ValidationTableName, holds the
                // identifiers to export; a missing or empty table skips the enum.
                dt = this.ExportDataSet.Tables[table.ValidationTableName];
                if ((dt != null) && dt.Rows.Count > 0)
                {
                    // Removing the identifier table keeps it out of ExportDataSet; only rows read
                    // back from the database are merged in later.
                    this.ExportDataSet.Tables.Remove(dt);

                    List<IList> valuesList;
                    // Search-field values of the identifier rows, split by GetValuesList into
                    // chunks of at most maxValuesCount.
                    valuesList = this.GetValuesList(dt);
                    DataTable dtNewTable;
                    // Reads the full rows whose key is among those values; dtNewTable stays null
                    // when no chunk had values.
                    error = this.SelectTable(table.TableInfo.Settings.KeyEnum, valuesList, out dtNewTable);
                    if (error != TzCommandError.OK)
                    {
                        return error;
                    }
                    if (dtNewTable != null)
                    {
                        this.MergeTable(dtNewTable, dsNew);
                    }

                    // Adds rows of tables whose joins point at this table's key, using the same
                    // values.
                    error = this.ExportRefenceTables(dsNew, tableEnum, valuesList);
                    if (error != TzCommandError.OK)
                    {
                        return error;
                    }

                }

            }
            // ignoreFilter applies only to this first level, because later MoveSet calls pass
            // null.
            return this.MoveSet(dsNew, ignoreFilter);
        }
        /// <summary>
        /// exportDS-ის ცხრილებში მოცემული იდენტიფიკატორების მიხედვით ჩანაწერების წაკითხვა ბაზიდან
        /// </summary>
        /// <param name="exportDS">წყაროდან წარმოქმნილი DataSet</param>
        private TzCommandError Export(DataSet exportDS)
        {

            // Stops the chain MoveSet, Export, MoveSet once a pass produced no row in any table.
            if (!this.IsExprotable(exportDS))
            {
                return TzCommandError.OK;
            }

            TzCommandError error = TzCommandError.OK;
            DataSet dsNewSet;
            dsNewSet = new DataSet();

            foreach (DataTable currentTable in exportDS.Tables)
            {
                if (currentTable.Rows.Count == 0) continue;
                TzExportTable exportTable;
                // The table name decides what is read: a table__field stub from MoveSet is
                // searched by that field, a plain name by the table key.
                exportTable = new TzExportTable(currentTable);
                TzValidationTable table;
                table = this[exportTable.TableEnum];
                this.DBM.Reset();

                table.FillDbm(this.DBM, this.ClientID, this.FiscalYearID, this.VatPeriodID);
                this.DBM.FrnFlt = this.DBM.FrnFlt.Empty;
                List<IList> valuesList;
                valuesList = GetValuesList(exportTable);
                DataTable dtNewTable;
                error = this.SelectTable(exportTable.SearchFieldEnum, valuesList, out dtNewTable);
                if (error != TzCommandError.OK)
                {
                    return error;
                }
                // Merging into dsNewSet gives the rows the plain table name, so a T__F stub comes
                // out as a table T of full rows.
                this.MergeTable(dtNewTable, dsNewSet);
            }

            // No ignore filter past the first level, so every exportable reference is followed.
            return this.MoveSet(dsNewSet, null);
        }
        /// <summary>
        /// Reads rows of tables whose joins point at tableEnum, selecting by the join field IN
        /// values, and merges them into exportDS; values are key values of tableEnum rows already
        /// gathered.
        /// </summary>
        private TzCommandError ExportRefenceTables(DataSet exportDS, Enum tableEnum, List<IList> values)
        {
            List<TzValidationJOIN> lstJoins;
            // Joins held by ReferencedJOINs for this table; none means nothing to follow.
            lstJoins = this.ReferencedJOINs[tableEnum] as List<TzValidationJOIN>;
            if (lstJoins == null)
            {
                return TzCommandError.OK;
            }
            TzCommandError error = TzCommandError.OK;

            TzValidationTable table;
            table = this[tableEnum];

            string tableKeyName;
            tableKeyName = table.TableInfo.Settings.KeyEnumName;
            foreach (TzValidationJOIN join in lstJoins)
            {
                // Only joins that point at the table's key field are followed, because values
                // holds key values.
                if (join.ReferenceFieldName != tableKeyName)
                {
                    continue;
                }

                // A join is followed when it is AlwaysExportable, or AutoExportable while
                // tableEnum is in the caller's filter; an AutoExportable join to a table reached
                // only through a reference is skipped.
                if ((join.ExportKind != TzExportFieldKind.AlwaysExportable) && (!((join.ExportKind == TzExportFieldKind.AutoExportable) && this.m_exportFiler.Contains(tableEnum))))
                {
                    continue;
                }

                DataTable dtNewTable;
                // join.JoinEnum is the referring field, and SelectTable finds the table to read
                // from it.
                error = this.SelectTable(join.JoinEnum, values, out dtNewTable);
                if (error != TzCommandError.OK)
                {
                    return error;
                }

                if (dtNewTable != null)
                {
                    this.MergeTable(dtNewTable, exportDS);
                }

            }
            return TzCommandError.OK;
        }
        /// <summary>
        /// ds-ის ცხრილებიდან მიმართული ცხრილების ჩანაწერების შეგროვება
        /// და ds-ის ცხრილების ExportDataSet-ში გადატანა
        /// </summary>
        /// <param name="ds">წაკითხული ცხრილები</param>
        /// <param name="ignoreFilter">ცხრილები, რომლებზე მიმართვებიც არ გროვდება</param>
        private TzCommandError MoveSet(DataSet ds, TzFilter ignoreFilter)
        {
            DataSet dsNewSet;
            dsNewSet = new DataSet();
            TzCommandError error = TzCommandError.OK;

            // Each table in ds gets stub rows for what it references, then rows that reference it,
            // then its move into ExportDataSet.
            foreach (DataTable currentTable in ds.Tables)
            {
                Enum currentTableEnum;
                // Table names in ds are plain table names, as MergeTable writes them, so they map
                // back to a table enum.
                currentTableEnum = TzTableProvider.Instance.GetTableEnum(currentTable.TableName);
                TzValidationTable table;
                table = this[currentTableEnum];

                foreach (TzValidationJOIN join in table.ValidationJOINs)
                {
                    if ((ignoreFilter != null) && ignoreFilter.Contains(join.ReferenceTable))
                    {
                        continue;
                    }
                    // Client and FiscalYear are followed only when the caller asked for them (see
                    // IsAutoExprotable), and NotExportable joins never.
                    if (!this.IsAutoExprotable(join.ReferenceTable) || (join.ExportKind == TzExportFieldKind.NotExportable))
                    {
                        continue;
                    }
                    Enum joinedEnum;
                    joinedEnum = null;
                    // Picks the referenced field that belongs to the referenced table; without one
                    // the join has no key to look up.
                    foreach (Enum fieldEnum in join.ReferenceEnums)
                    {
                        if (TzTableProvider.Instance.FindTableInfoByFilter(fieldEnum).Table.Equals(join.ReferenceTable))
                        {
                            joinedEnum = fieldEnum;
                            break;
                        }
                    }
                    if (joinedEnum == null)
                    {
                        continue;
                    }
                    TzDataRow dr;
                    // One template row of the referenced table, reused for every source row; only
                    // its joinedEnum field is changed before being copied out.
                    dr = new TzDataRow(join.ReferenceTableInfo.Settings.Name);
                    string newTableName;
                    // The stub is named table__field, e.g. T__F, which tells TzExportTable to
                    // search T by F.
                    newTableName = join.ReferenceTableInfo.Settings.Name + tableNameSeparator + dr[joinedEnum].Name;
                    DataTable tableNew;
                    tableNew = dsNewSet.Tables[newTableName];
                    if (tableNew == null)
                    {
                        // A new stub takes the referenced table's schema from TzDataTable.Export.
                        tableNew = new TzDataTable(join.ReferenceTable).Export();
                        tableNew.TableName = newTableName;
                        dsNewSet.Tables.Add(tableNew);
                    }
                    foreach (DataRow currentRow in currentTable.Rows)
                    {
                        dr[joinedEnum].Value = currentRow[join.JoinFieldName];
                        // A field still at its default value holds no reference, so no row is
                        // added.
                        if (dr[joinedEnum].Value.Equals(dr[joinedEnum].DefValue))
                        {
                            continue;
                        }
                        // A key already in this pass's stubs, in ds or in ExportDataSet is
                        // skipped, which keeps keys from being requested again.
                        if (!this.IsRowPresneted(dr, dsNewSet, joinedEnum) && !this.IsRowPresneted(dr, ds, joinedEnum) && !this.IsRowPresneted(dr, this.ExportDataSet, joinedEnum))
                        {
                            DataRow newDataRow;
                            newDataRow = tableNew.NewRow();
                            tableNew.Rows.Add(newDataRow);
                            dr.ExportToDataRow(newDataRow);
                        }
                    }
                    // Empty stubs are dropped so that IsExprotable can recognize a pass that found
                    // nothing.
                    if (tableNew.Rows.Count == 0)
                    {
                        dsNewSet.Tables.Remove(tableNew);
                    }
                }
                // Rows referring to this table are read straight into dsNewSet as full rows, keyed
                // by the current table's key values.
                error = this.ExportRefenceTables(dsNewSet, currentTableEnum, this.GetValuesList(currentTable));
                if (error != TzCommandError.OK)
                {
                    return error;
                }
                // Only now does the table reach ExportDataSet; the presence checks above found it
                // in ds instead.
                this.MergeTable(currentTable);
            }

            // Reads the stubs and referring rows of this pass and repeats for them.
            return this.Export(dsNewSet);
        }
        /// <summary>
        /// ცხრილის საძიებო ველის მნიშვნელობებს ყოფს ჯგუფებად,
        /// თითოეულ ჯგუფში არაუმეტეს maxValuesCount მნიშვნელობა
        /// dt - ცხრილი, რომლიდანაც ვიღებთ მნიშვნელობებს
        /// </summary>
        private List<IList> GetValuesList(DataTable dt)
        {
            return this.GetValuesList(new TzExportTable(dt));
        }
        /// <summary>
        /// ცხრილის საძიებო ველის მნიშვნელობებს ყოფს ჯგუფებად,
        /// თითოეულ ჯგუფში არაუმეტეს maxValuesCount მნიშვნელობა
        /// dt - ცხრილი, რომლიდანაც ვიღებთ მნიშვნელობებს
        /// </summary>
        private List<IList> GetValuesList(TzExportTable dt)
        {
            // Always returns at least one list; it is empty when the table is null, has no rows or
            // lacks the search column.
            List<IList> retValue;
            retValue = new List<IList>();
            IList currentList;
            currentList = new ArrayList();
            retValue.Add(currentList);
            if ((dt == null) || dt.Table.Rows.Count == 0)
            {
                return retValue;
            }

            if ((dt != null) && dt.Table.Columns.Contains(dt.SearchFieldName))
            {
                foreach (DataRow currentRow in dt.Table.Rows)
                {
                    // A new chunk starts only when another row arrives after one is full: 1000
                    // values give 500+500, 1001 give 500+500+1.
                    if (currentList.Count >= maxValuesCount)
                    {
                        currentList = new ArrayList();
                        retValue.Add(currentList);
                    }
                    // Null search values are skipped, though their row still triggers the chunk
                    // check above.
                    if (!currentRow.IsNull(dt.SearchFieldName))
                    {
                        currentList.Add(currentRow[dt.SearchFieldName]);
                    }
                }
            }
            // A chunk opened for rows that all turned out null is dropped unless it is the only
            // one; 500 values followed by one null row give a single list.
            if ((retValue.Count > 1) && retValue[retValue.Count - 1].Count == 0)
            {
                retValue.RemoveAt(retValue.Count - 1);
            }
            return retValue;
        }
        /// <summary>
        /// searchField ველის ცხრილიდან კითხულობს ჩანაწერებს,
        /// რომელთა searchField ველის მნიშვნელობა values-შია
        /// values - IN ოპერატორის მნიშვნელობების ჯგუფები
        /// </summary>
        private TzCommandError SelectTable(Enum searchField, List<IList> values, out DataTable retTable)
        {
            Enum tableEnum;
            // The table to read is the one that owns searchField.
            tableEnum = TzTableProvider.Instance.FindTableInfoByFilter(searchField).Table;

            TzCommandError error = TzCommandError.OK;
            TzValidationTable table;
            table = this[tableEnum];
            // retTable stays null if every chunk is empty; on a failed select the error is
            // returned with whatever was gathered so far.
            retTable = null;
            DataTable dt;
            dt = null;
            foreach (IList valList in values)
            {
                if (valList.Count <= 0)
                {
                    continue;
                }
                // The shared DBM is reset and refilled for each chunk before this chunk's IN
                // criterion is added.
                this.DBM.Reset();

                table.FillDbm(this.DBM, this.ClientID, this.FiscalYearID, this.VatPeriodID);
                this.DBM.FrnFlt = this.DBM.FrnFlt.Empty;
                this.DBM.Criteria.Add(searchField, TzSQLOperator.IN, valList);
                error = this.DBM.dbSelect(ref dt);
                if (error != TzCommandError.OK)
                {
                    return error;
                }
                if (retTable == null)
                {
                    // The first result is copied because dt goes back to dbSelect by ref for the
                    // next chunk; later chunks are appended by ImportRow.
                    retTable = dt.Copy();
                }
                else
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        retTable.ImportRow(dr);
                    }
                }
            }
            return TzCommandError.OK;
        }

        /// <summary>
        /// მეთოდი ავსებს თავისი პარამეტრად გადაცემული ცხრილის რიგებს
        /// this.ExportDataSet-ის ცხრილის შესაბამის ცნობოებში
        /// </summary>
        private void MergeTable(DataTable dtNewTable)
        {
            this.MergeTable(dtNewTable, this.ExportDataSet);
        }
        /// <summary>
        /// Merges into the ds table named by the plain table name, so T__F rows go to T. A missing
        /// table is added as a copy of all rows; otherwise only rows whose primary key is not yet
        /// in ds are imported.
        /// </summary>
        private void MergeTable(DataTable dtNewTable, DataSet ds)
        {
            TzExportTable exportTable;
            exportTable = new TzExportTable(dtNewTable);

            DataTable dtCompModelTable;
            dtCompModelTable = ds.Tables[exportTable.TableName];
            if (dtCompModelTable == null)
            {
                DataTable dt;
                dt = dtNewTable.Copy();
                dt.TableName = exportTable.TableName;
                ds.Tables.Add(dt);
                return;
            }
            else
            {
                foreach (DataRow currentRow in dtNewTable.Rows)
                {
                    if (!this.IsRowPresneted(currentRow, ds))
                    {
                        dtCompModelTable.ImportRow(currentRow);
                    }
                }
            }
        }
        /// <summary>
        /// შემოწმდება ახალი მწკრივის იდენტიფიკატორი ნაპოვნია თუარა
        /// searchDataSet-ის მწკრივებში
        /// </summary>
        private bool IsRowPresneted(DataRow drNewRow, DataSet searchDataSet)
        {
            TzDataRow finder;
            finder = new TzDataRow(drNewRow);
            // Existing rows are matched by the new row's primary key.
            return this.IsRowPresneted(finder, searchDataSet, finder.PKeyEnum);
        }
        /// <summary>
        /// Looks for the key value first in the plain-named table, then in the table__field stub;
        /// false when neither exists or the table lacks the key column.
        /// </summary>
        private bool IsRowPresneted(TzDataRow drNewRow, DataSet searchDataSet, Enum key)
        {
            DataTable exportModelTable;
            exportModelTable = searchDataSet.Tables[drNewRow.TableName];
            if (exportModelTable == null)
            {
                exportModelTable = searchDataSet.Tables[drNewRow.TableName + tableNameSeparator + drNewRow[key].Name];
            }
            if ((exportModelTable != null) && exportModelTable.Columns.Contains(drNewRow[key].Name))
            {

                string searchFilter;

                searchFilter = drNewRow[key].Name + " = ";
                // int keys go unquoted; other values are quoted with single quotes doubled, so a'b
                // becomes 'a''b' in the Select expression.
                if (drNewRow[key].Type.Equals(typeof(int)))
                {
                    searchFilter += drNewRow[key].StringTrimValue;
                }
                else
                {
                    searchFilter = searchFilter + "'" + (drNewRow[key].StringTrimValue ?? string.Empty).Replace("'", "''") + "'";
                }
                DataRow[] rows;
                rows = exportModelTable.Select(searchFilter);
                return rows.Length > 0;
            }
            return false;
        }
        /// <summary>
        /// True for any table other than Client and FiscalYear, and for those two only when the
        /// caller's filter contains them.
        /// </summary>
        private bool IsAutoExprotable(Enum table)
        {
            return !table.Equals(TzTable.Client) && !table.Equals(TzTable.FiscalYear) || this.m_exportFiler.Contains(table);
        }
        /// <summary>
        /// True when at least one table has a row.
        /// </summary>
        private bool IsExprotable(DataSet ds)
        {

            foreach (DataTable exportTable in ds.Tables)
            {
                if (exportTable.Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ექსპორტის ცხრილი: სახელით დადგენილი ცხრილის ინფორმაცია და საძიებო ველი
        /// </summary>
        private class TzExportTable
        {
            /// <summary>
            /// საძიებო ველის სახელი
            /// </summary>
            public readonly string SearchFieldName;
            private TzTableInfo m_tableInfo;
            public readonly DataTable Table;
            /// <summary>
            /// A name that splits at the separator into exactly two parts, e.g. T__F, gives table T
            /// and search field F; any other name is a table name searched by its key field.
            /// </summary>
            public TzExportTable(DataTable dt)
            {
                this.Table = dt;
                string[] tableNames;
                tableNames = dt.TableName.Split(new string[] { tableNameSeparator }, StringSplitOptions.RemoveEmptyEntries);
                if (tableNames.Length == 2)
                {
                    this.m_tableInfo = TzTableProvider.Instance[tableNames[0]];
                    this.SearchFieldName = tableNames[1];
                }
                else
                {
                    this.m_tableInfo = TzTableProvider.Instance[dt.TableName];
                    this.SearchFieldName = this.m_tableInfo.Settings.KeyEnumName;
                }

            }
            public Enum TableEnum
            {
                get
                {
                    return this.m_tableInfo.Table;
                }
            }
            public string TableName
            {
                get
                {
                    return this.m_tableInfo.TableName;
                }
            }
            public Enum SearchFieldEnum
            {
                get
                {
                    // Turns the field name back into the table's field enum through AllStringEnum.
                    return this.m_tableInfo.AllStringEnum[this.SearchFieldName];
                }
            }
        }
    }
}
