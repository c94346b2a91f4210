/*
 * Resolves references through a cache DataSet of reference-table rows. Validate looks for rows
 * matching a TzValidationInfo in the cache, first by its join criteria and then by its plain
 * criteria. On a miss it tries each validator source in turn, reloading a source's table from the
 * database when that table cannot serve, and optionally has the info create a new row. The row
 * found is copied into the cache with a fresh primary key and passed to the validator. Reads of
 * the cache and the sources go through GetTableFromDS, which adds a numbered key column to any
 * table that lacks one.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace IxtaVik
{
    //==========================================================
    public class TzValidationCache
    {
        //======================================================
        private DataSet m_validationDS;
        /// <summary>
        /// Supplies the sources, the per-table query builders and the database manager used on
        /// cache misses.
        /// </summary>
        private TzPreValidator m_validator;


        //======================================================
        public TzValidationCache(TzPreValidator validator, DataSet validationDS)
        {
            m_validationDS = validationDS;
            m_validator = validator;
        }


        //======================================================
        public DataTable this[Enum tableEnum]
        {
            get { return GetTableFromDS(tableEnum, m_validationDS); }
        }

        //======================================================
        public TzCommandError Validate(TzValidationInfo validationInfo
            , bool createNonExisting)
        {
            TzCommandError error = TzCommandError.OK;

            // Infos that are not validatable succeed at once without touching any cache.
            if (!validationInfo.Validatable)
                return TzCommandError.OK;

            /// DataRow из validationDS
            DataRow[] rows = GetRowsFromDataSet(m_validationDS, validationInfo, true);

            if (rows == null || rows.Length == 0)
            {
                // The join-based lookup failed, so the plain criteria are tried before falling
                // back to the sources.
                rows = GetRowsFromDataSet(m_validationDS, validationInfo, false);
                if (rows == null || rows.Length == 0)
                {
                    /// Для каждого источника проверяем есть ли нужный DataRow
                    foreach (TzValidationSource source in m_validator.Sources)
                    {
                        /// Если в кэше источника нет нужной таблицы
                        /// получаем ее из БД
                        error = CheckCacheRefrenceTable(validationInfo, source);
                        // A failed database reload stops validation and returns its error; later
                        // sources are not tried.
                        if (error != TzCommandError.OK)
                            return error;

                        rows = GetRowsFromDataSet(source.DS, validationInfo, false);
                        if (rows != null && rows.Length > 0)
                            break;    //break foreach
                    }

                    // A row is created only when neither the cache nor any source produced one.
                    if (createNonExisting)
                    {
                        if ((rows != null && rows.Length == 0) || rows == null)
                        {
                            DataRow row = validationInfo.CreateReferenceRow();
                            if (row != null)
                                rows = new DataRow[] { row };
                        }
                    }

                    if (rows != null && rows.Length > 0)
                    {
                        // MoveRow copies the row into the cache, and the cache is queried again so
                        // the row passed on is the cache's copy with its new key.
                        MoveRow(rows[0]);

                        rows = GetRowsFromDataSet(m_validationDS, validationInfo, false);
                        if (rows != null && rows.Length > 0)
                        {
                            m_validator.Validate(rows[0]);
                        }
                    }
                }
            }

            // rows can be an empty array here, and it is still passed to the info.
            if (rows != null)
            {
                validationInfo.Validate(rows);
            }

            // Every path that reaches here returns OK, even when no row was found.
            return TzCommandError.OK;
        }

        ////
        public void CommitValidation(TzValidationInfo validationInfo)
        {
            validationInfo.CommitValidation(this[validationInfo.ReferenceTable]);
        }

        //======================================================
        private void MoveRow(DataRow row)
        {
            // Copies one row into the cache table of the same name. The source row itself gets a
            // new primary key before it is copied.
            DataTable dt = m_validationDS.Tables[row.Table.TableName];

            // A missing or empty cache table is replaced by an empty clone of the source table's
            // schema.
            if (dt == null || dt.Rows.Count == 0)
            {
                if (dt != null)
                    m_validationDS.Tables.Remove(dt);

                dt = row.Table.Clone();
                m_validationDS.Tables.Add(dt);
            }

            TzDataRow tzdr = new TzDataRow(row);
            string pKey = TzAttributProvider.GetName(tzdr.PKeyEnum);

            //////
            if (dt.Rows.Count > 0)
            {
                if (tzdr.PKey.Type == typeof(Guid))
                    row[pKey] = Guid.NewGuid();
                else
                {
                    int i = 0;
                    // Sorting by key descending puts the highest key first; with keys 3 and 7 the
                    // new row gets 8. When that top key is null the row keeps the key it had.
                    DataRow[] selrows = dt.Select("", pKey + " DESC");

                    if (selrows.Length > 0 && !selrows[0].IsNull(pKey))
                    {
                        i = (int)selrows[0][pKey];
                        row[pKey] = ++i;
                    }
                }
            }
            else
            {
                // The first row in an empty table gets key 1, or a new Guid for Guid-keyed tables.
                if (tzdr.PKey.Type == typeof(Guid))
                    row[pKey] = Guid.NewGuid();
                else
                    row[pKey] = 1;
            }

            ///////
            foreach (DataColumn column in row.Table.Columns)
            {
                // Columns the cache table lacks are added first, so ImportRow keeps every value of
                // the row.
                if (!dt.Columns.Contains(column.ColumnName))
                    dt.Columns.Add(column.ColumnName, column.DataType);
            }

            dt.ImportRow(row);
        }
        
        /// <summary>
        /// Returns null when the table is not in the DataSet or the info yields empty criteria;
        /// callers treat null like an empty result.
        /// </summary>
        private DataRow[] GetRowsFromDataSet(DataSet ds, TzValidationInfo validationInfo, bool byJOIN)
        {
            DataTable dt = GetTableFromDS(validationInfo.ReferenceTable, ds);

            if (dt != null)
            {
                string criteria = validationInfo.GetCriteriaString(dt, byJOIN);

                if (criteria != string.Empty)
                {
                    return validationInfo.GetPreferedRows(dt.Select(criteria));
                }
            }
            return null;
        }

        ////
        private TzCommandError CheckCacheRefrenceTable(TzValidationInfo info, TzValidationSource source)
        {
            TzCommandError error = TzCommandError.OK;

            DataTable dt = GetTableFromDS(info.ReferenceTable, source.DS);

            // The source's table is reloaded only when the info says it cannot serve as a source,
            // for example when it is absent.
            if (!info.CanBesource(dt))
            {
                TzValidationTable validationTable = m_validator[info.ReferenceTable];

                // The manager is reset before the table builds its query into it, so no earlier
                // command leaks into this select.
                m_validator.DBM.Reset();
                validationTable.FillDbm(m_validator.DBM
                    , source.clientFID, source.fiscalYearFID, source.vatPeriodFID);

                DataTable newDT = null;
                error = m_validator.DBM.dbSelect(ref newDT);
                if (error != TzCommandError.OK)
                    return error;

                // The old table is removed before the new one is added, since a DataSet rejects
                // two tables with the same name.
                if (dt != null)
                    source.DS.Tables.Remove(dt);

                source.DS.Tables.Add(newDT);
            }

            return TzCommandError.OK;
        }
        private DataTable GetTableFromDS(Enum tableEnum, DataSet ds)
        {
            // DataTableCollection returns null for an unknown name, so callers must handle a null
            // table.
            DataTable dt = ds.Tables[GetTableName(tableEnum)];

            CheckTable(dt);
            return dt;
        }

        ////
        internal void ChangeValidationFieldsValue(Enum field, object prevValue, object newValue)
        {
            // Rewrites a field's old value to its new one in every cached row of the table owning
            // that field; key fields are skipped.
            TzTableInfo info = TzTableProvider.Instance.FindTableInfoByFilter(field);

            if (info.Settings.KeyEnum.Equals(field))
                return;

            DataTable dt = GetTableFromDS(info.Table, m_validationDS);

            if (dt != null)
            {
                string columnName = info.filterEnumString[field] as string;
                if (dt.Columns.Contains(columnName))
                {
                    bool isNull = true;
                    string prevStrValue = TzValidationInfo.GetValue(prevValue, ref isNull);

                    // The select string is built from the old value's text, so it runs only when
                    // GetValue reports isNull as true and returns non-empty text.
                    if (isNull && prevStrValue != string.Empty)
                    {
                        DataRow[] rows = dt.Select(columnName + " = " + prevStrValue);

                        if (rows.Length > 0)
                        {
                            foreach (DataRow row in rows)
                            {
                                row[columnName] = newValue;
                            }
                        }
                    }
                }
            }
        }

        private string GetTableName(Enum tableEnum)
        {
            // The DataSet table name is the settings name of the table enum.
            return TzTableProvider.Instance[tableEnum].Settings.Name;
        }

        ////
        private void CheckTable(DataTable dt)
        {
            // A table without its key column gets one, filled with new Guids or with 1, 2, 3 and
            // so on in row order. MoveRow then continues numbering from the highest key.
            if (dt != null)
            {
                TzDataRow dr = new TzDataRow(dt.TableName);

                TzFieldAttribute field = TzAttributProvider.GetFieldAttribute(dr.PKeyEnum);

                if (!dt.Columns.Contains(field.Name))
                {
                    dt.Columns.Add(field.Name, field.Type);

                    int i = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        if (field.Type.Equals(typeof(Guid)))
                            row[field.Name] = Guid.NewGuid();
                        else
                            row[field.Name] = i++;
                    }
                }
            }
        }
    }
}
