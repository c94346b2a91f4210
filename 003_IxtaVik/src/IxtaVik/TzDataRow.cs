/*
 * Holds one record of a table described by TzTableInfo, with its values in an object array indexed
 * by column position. Fields are reached by position, by column name or by field enum. The name
 * and enum paths map to a position through the table's index dictionaries and return a fresh
 * TzDataCell, or null for an unknown field. Import and export move values to and from System.Data
 * rows and tables by column name. Filters choose which columns a schema contains. The primary key
 * helpers read the key column described by the table's settings attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Data;


namespace IxtaVik
{
    //==========================================================
    [ComVisibleAttribute(true), GuidAttribute("652250B9-E368-43a8-BF1E-4E5B29051008")]
    public class TzDataRow : IEnumerable, ICloneable
    {
        #region Member Variables

        // Standard Event Implementation ////
        private EventHandler updateHandlers;
        /// <summary>
        /// Handlers are added and removed under a lock on the row itself; InvokeUpdate raises them.
        /// </summary>
        public event EventHandler OnUpdate
        {
            add
            {
                lock (this)
                {
                    updateHandlers += value;
                }
            }
            remove
            {
                lock (this)
                {
                    updateHandlers -= value;
                }
            }
        }

        /// <summary>
        /// When set, ToString returns this delegate's result instead of the type name.
        /// </summary>
        public ToStringDelegate ToStringMethod = null;

        #endregion
        //==========================================================

        #region Properties

        public object this[int index]
        {
            // Position access goes straight to the backing array, with no lookup, so an
            // out-of-range index throws.
            get
            {
                return m_ItemArray[index];
            }
            set
            {
                m_ItemArray[index] = value;
            }
        }
        /// <summary>
        /// Returns null for a name that is not a column of this table; callers that dereference the
        /// cell must know the field exists.
        /// </summary>
        public TzDataCell this[string fieldName]
        {
            get
            {
                int index = GetIndex(fieldName);
                if (index == -1)
                    return null;
                else
                    return GetCell(index);
            }
        }
        /// <summary>
        /// Same lookup keyed by the field enum; an enum from another table gives null.
        /// </summary>
        public TzDataCell this[Enum fieldEnum]
        {
            get
            {
                int index = GetIndex(fieldEnum);
                if (index == -1)
                    return null;
                else
                    return GetCell(index);
            }
        }

        /// <summary>
        /// Привязанная таблица
        /// </summary>
        public readonly TzTableInfo TableInfo = null;

        /// <summary>
        /// TableInfo is null when a subclass has no TzTableName attribute, and then every member
        /// that reads it fails.
        /// </summary>
        public string TableName
        {
            get { return TableInfo.TableName; }
        }
        public Enum TableEnum
        {
            get { return TableInfo.Table; }
        }

        /// <summary>
        /// Пользовательская переменная. Внутри не используется.
        /// </summary>
        public object Tag;

        /// <summary>
        /// Ряд данных
        /// </summary>
        internal object[] m_ItemArray;

        /// <summary>
        /// The setter swaps the backing array as given; CopyTo uses it to hand the target a cloned
        /// array.
        /// </summary>
        public object[] ItemArray
        {
            get { return m_ItemArray; }
            set { m_ItemArray = value; }
        }
        /// <summary>
        /// Builds new cells on every call, in column order, so the list is a snapshot of wrappers
        /// rather than a stored collection.
        /// </summary>
        public List<TzDataCell> Cells
        {
            get
            {
                List<TzDataCell> list = new List<TzDataCell>(TableInfo.CountFields);
                for (int i = 0; i < TableInfo.CountFields; i++)
                {
                    list.Add(new TzDataCell(TableInfo.Columns[i], this));
                }
                return list;
            }
        }
        /// <summary>
        /// Same cells sorted by name through FieldComparer.
        /// </summary>
        public List<TzDataCell> CellsByName
        {
            get
            {
                List<TzDataCell> list = new List<TzDataCell>(TableInfo.CountFields);
                for (int i = 0; i < TableInfo.CountFields; i++)
                {
                    list.Add(new TzDataCell(TableInfo.Columns[i], this));
                }
                list.Sort(new FieldComparer());
                return list;
            }
        }

        // Стандартные поля //
        public TzDataCell PKey
        {
            get { return this[PKeyEnum]; }
        }
        /// <summary>
        /// Returns -1 for rows whose key is not an int, which IsNew also treats as the unsaved
        /// marker for int keys.
        /// </summary>
        public int ID
        {
            get
            {
                if (IsInt)
                    return this[PKeyEnum].IntValue;
                else
                    return -1;
            }
            set { this[PKeyEnum].Value = value; }
        }
        /// <summary>
        /// Returns Guid.Empty for rows whose key is not a Guid; Guid.Empty marks an unsaved
        /// Guid-keyed row.
        /// </summary>
        public Guid Guid
        {
            get
            {
                if (IsGuid)
                    return this[PKeyEnum].GuidValue;
                else
                    return Guid.Empty;
            }
            set { this[PKeyEnum].Value = value; }
        }
        public Enum PKeyEnum
        {
            get
            {
                return TableInfo.settingsAttribute.KeyEnum;
            }
        }
        public Type FilterType
        {
            get
            {
                return TableInfo.settingsAttribute.FilterType;
            }
        }
        public Type ForeignFilterType
        {
            get
            {
                return TableInfo.settingsAttribute.ForeignFilterType;
            }
        }

        /// <summary>
        /// A row counts as new when its key still holds the unsaved marker: -1 for int keys and
        /// Guid.Empty for Guid keys. Any other key type is never new.
        /// </summary>
        public bool IsNew
        {
            get
            {
                if (PKey.Type == typeof(int) && PKey.IntValue == -1)
                    return true;
                else if (PKey.Type == typeof(Guid) && PKey.GuidValue == Guid.Empty)
                    return true;
                else
                    return false;
            }
        }

        public bool IsInt
        {
            get { return PKey.Type == typeof(int); }
        }
        public bool IsGuid
        {
            get { return PKey.Type == typeof(Guid); }
        }

        #endregion
        //==========================================================

        #region Constructs

        protected TzDataRow()
        {
            // The attribute is read from the runtime type, so a subclass such as
            // TzRecurrentPostingDataRow binds to its own table. Without the attribute both
            // TableInfo and the value array stay null.
            TzTableNameAttribute tableNameAttr = TzAttributProvider.GetTableNameAttribute(GetType());
            if (tableNameAttr != null)
            {
                TableInfo = TzTableProvider.Instance[tableNameAttr.Table];
                Init();
            }
        }

        public TzDataRow(string tableName)
        {
            TableInfo = TzTableProvider.Instance[tableName];
            Init();
        }
        public TzDataRow(Enum tableEnum)
        {
            TableInfo = TzTableProvider.Instance[tableEnum];
            Init();
        }
        /// <summary>
        /// Init allocates an array, and Import then replaces it with a clone of dr's values, so the
        /// copy shares no array with the source.
        /// </summary>
        public TzDataRow(TzDataRow dr)
        {
            TableInfo = TzTableProvider.Instance[dr.TableEnum];
            Init();
            Import(dr);
        }

        /// <summary>
        /// The table is looked up by the DataTable's name, so the DataTable must be named after a
        /// known table.
        /// </summary>
        public TzDataRow(DataRow dr)
        {
            if (dr != null && dr.Table != null)
            {
                TableInfo = TzTableProvider.Instance[dr.Table.TableName];
                Init();
                Import(dr);
            }
            else
                throw new Exception("DataRow or DataTable is null");
        }
        public TzDataRow(Enum tableEnum, DataRow dr)
        {
            if (dr != null && dr.Table != null)
            {
                TableInfo = TzTableProvider.Instance[tableEnum];
                Init();
                Import(dr);
            }
            else
                throw new Exception("DataRow or DataTable is null");
        }
        /// <summary>
        /// Only the filter's columns are read, by name, so each of them must exist in dr.
        /// </summary>
        public TzDataRow(DataRow dr, TzFilter filter)
        {
            if (dr != null && dr.Table != null)
            {
                TableInfo = TzTableProvider.Instance[dr.Table.TableName];
                Init();
                FilterImport(dr, filter);
            }
            else
                throw new Exception("DataRow or DataTable is null");
        }

        /// <summary>
        /// Every value starts as null; CopyToDataRow later substitutes column defaults for nulls.
        /// </summary>
        protected virtual void Init()
        {
            m_ItemArray = new object[TableInfo.CountFields];
        }

        #endregion
        //==========================================================

        #region Methods

        public void SetValue(int index, object value)
        {
            m_ItemArray[index] = value;
        }
        public object GetValue(int index)
        {
            return m_ItemArray[index];
        }

        public int GetIndex(string fieldName)
        {
            if (TableInfo.FieldIndexByName.ContainsKey(fieldName))
                return TableInfo.FieldIndexByName[fieldName];
            else
                return -1;
        }
        public int GetIndex(Enum fieldEnum)
        {
            if (TableInfo.FieldIndexByEnum.ContainsKey(fieldEnum))
                return TableInfo.FieldIndexByEnum[fieldEnum];
            else
                return -1;
        }
        public TzDataCell GetCell(int index)
        {
            TzDataColumn column =  TableInfo.Columns[index];
            return new TzDataCell(column, this);
        }

        //////////////
        public virtual void Reset()
        {
            // Resets to a clone of the table's template values, so edits never touch the shared
            // template.
            m_ItemArray = (object[])TableInfo.ItemArray.Clone();
        }

        /// <summary>
        /// With no coincidence attribute on the table the result is OK and dt is left as passed.
        /// </summary>
        public TzCommandError CheckCoincedence(TzDBManager dbm, ref DataTable dt)
        {
            TzCommandError error = TzCommandError.OK;
            
            TzCoincedenceClassAttribute ca = TableInfo.coincedenceAttribute;

            if (ca != null)
            {
                error = ca.CheckCoincedence(dbm, this, ref dt);

                if (error != TzCommandError.OK)
                    return error;
            }


            return error;
        }
        /// <summary>
        /// On error dt is left unchanged; otherwise it is wrapped from the DataTable the check
        /// produced.
        /// </summary>
        public TzCommandError CheckCoincedence(TzDBManager dbm, ref TzDataTable dt)
        {
            DataTable datatable = null;
            TzCommandError error = CheckCoincedence(dbm, ref datatable);

            if (error != TzCommandError.OK)
                return error;

            dt = new TzDataTable(datatable);
            return error;
        }

        ////////////////
        public bool IsValidFilter(TzFilter filter)
        {
            // A filter is valid when it is the empty filter, or when it spans at most two enum
            // types and each one is this table's filter type or foreign filter type. A filter
            // built from three enum types is rejected.
            if (filter == null)
                return false;
            if (filter == TzFilter.EmptyFilter)
                return true;

            if (filter.EnumTypes.Count <= 2)
            {
                foreach (Type type in filter.EnumTypes)
                {
                    if (type != FilterType
                        && type != ForeignFilterType)
                        return false;
                }
                return true;
            }
            return false;
        }

        ////////////////
        public TzDataRow CopyTo(TzDataRow row)
        {
            // Copies values by position and clones only the array, not the objects in it, so both
            // rows must share a column layout.
            row.ItemArray = (object[])ItemArray.Clone();
            return row;
        }

        public bool Contains(string name)
        {
            return TableInfo.AllStringEnum.ContainsKey(name);
        }
        public bool Contains(Enum enumValue)
        {
            return TableInfo.AllEnumString.ContainsKey(enumValue);
        }

        public DataTable CreateTableSchema(TzFilter filter)
        {
            DataTable dt = new DataTable(TableName);

            // Each enum in the filter must belong to this table, since its index is used directly
            // to pick the column.
            foreach (Enum item in filter)
            {
                int index = GetIndex(item);

                TzDataColumn column = TableInfo.Columns[index];

                dt.Columns.Add(column.Name, column.Type);
            }

            return dt;
        }
        public DataTable CreateTableSchema()
        {
            return CreateTableSchema(TableInfo.Filter);
        }
        public DataTable CreateFullTableSchema()
        {
            // The full schema combines the primary and secondary filters, starting from the empty
            // filter.
            return CreateTableSchema(TzFilter.EmptyFilter
                                        | TableInfo.FilterPrimary
                                        | TableInfo.FilterSecondary);
        }

        public virtual void Import(TzDataRow row)
        {
            row.CopyTo(this);
        }
        /// <summary>
        /// Matches DataRow columns to fields by name, skipping DBNull cells and unknown names, so
        /// those fields keep their current values.
        /// </summary>
        public virtual void Import(DataRow row)
        {
            DataTable table = row.Table;
            DataColumnCollection columns = table.Columns;

            for (int i = 0; i < columns.Count; i++)
            {
                DataColumn column = columns[i];

                if (!row.IsNull(column.Ordinal))
                {
                    TzDataCell cell = this[column.ColumnName];
                    if (cell != null)
                        cell.Value = row[column.Ordinal];
                }
            }
        }

        public void FilterImport(DataRow row)
        {
            FilterImport(row, TableInfo.Filter);
        }
        /// <summary>
        /// Reads each filtered field from the DataRow by the column's name, copying DBNull as is.
        /// </summary>
        public void FilterImport(DataRow row, TzFilter filter)
        {
            foreach (Enum item in filter)
            {
                int index = GetIndex(item);
                TzDataColumn column = TableInfo.Columns[index];

                this[index] = row[column.Name];
            }
        }

        /// <summary>
        /// The result always has the filter's columns and exactly one row holding this row's
        /// values.
        /// </summary>
        public DataTable ExportToDataTable(TzFilter filter)
        {
            DataTable dt = CreateTableSchema(filter);

            ExportToDataRow(dt, filter);

            return dt;
        }
        public DataTable ExportToDataTable()
        {
            return ExportToDataTable(TableInfo.Filter);
        }
        public DataTable ExportToFullDataTable()
        {
            return ExportToDataTable(TzFilter.EmptyFilter
                                        | TableInfo.FilterPrimary
                                        | TableInfo.FilterSecondary);
        }

        public DataRow ExportToDataRow(DataTable dt, TzFilter filter)
        {
            if (dt == null)
                dt = CreateTableSchema();

            DataRow row = dt.NewRow();
            CopyToDataRow(row);
            dt.Rows.Add(row);

            return row;
        }
        public DataRow ExportToDataRow(DataTable dt)
        {
            return ExportToDataRow(dt, TableInfo.Filter);
        }
        public DataRow ExportToFullDataRow(DataTable dt)
        {
            return ExportToDataRow(dt, TzFilter.EmptyFilter
                                        | TableInfo.FilterPrimary
                                        | TableInfo.FilterSecondary);
        }
        public DataRow ExportToDataRow(DataRow dr)
        {
            CopyToDataRow(dr);
            return dr;
        }

        /// <summary>
        /// Fills every column whose name is a field of this table. A null value becomes the column
        /// default, and DBNull when that default is also null; columns with unknown names are left
        /// alone.
        /// </summary>
        public void CopyToDataRow(DataRow row)
        {
            DataColumnCollection columns = row.Table.Columns;

            for (int i = 0; i < columns.Count; i++)
            {
                DataColumn column = columns[i];
                int index = GetIndex(column.ColumnName);

                if (index != -1)
                {
                    object obj = this[index];

                    if (obj == null)
                       obj = TableInfo.Columns[index].DefValue;

                    if (obj == null)
                        row[column.Ordinal] = DBNull.Value;
                    else
                        row[column.Ordinal] = obj;
                }
            }
        }

        //////
        public void ImportFrnFields(TzDataRow row)
        {
            // For each secondary field with a reference attribute, copies the referenced field's
            // value from the other row when that row's table has that field.
            if (row == null)
                return;

            foreach (Enum item in TableInfo.FilterSecondary)
            {
                TzReferenceAttribute reference = TableInfo.ReferenceAttributes[item];

                if (reference != null)
                {
                    Enum refEnum = reference.ReferenceEnum;

                    if (row.TableInfo.AllEnumString.ContainsKey(refEnum))
                        this[item].Value = row[refEnum].Value;
                }
            }
        }

        /// <summary>
        /// Writes this row's values into the DataRow for each column name the table knows; nulls
        /// are written as they are, without the default substitution CopyToDataRow does.
        /// </summary>
        public virtual void Update(DataRow row)
        {
            DataTable table = row.Table;

            foreach (DataColumn column in table.Columns)
            {
                string name = column.ColumnName;

                if (TableInfo.AllStringEnum.ContainsKey(name))
                {
                    row[name] = this[name].Value;
                }
            }
        }

        //////
        public void InvokeUpdate()
        {
            // Raises OnUpdate synchronously on the calling thread with empty event args.
            if (updateHandlers != null)
                updateHandlers(this, EventArgs.Empty);
        }

        #endregion
        //==========================================================

        #region Overrides

        ///////////////
        public override string ToString()
        {
            if (ToStringMethod != null)
                return ToStringMethod(this);

            return base.ToString();
        }

        #endregion
        //==========================================================

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            // Enumerates the raw values in column order.
            return m_ItemArray.GetEnumerator();
        }

        #endregion
        //==========================================================

        #region ICloneable Members

        public object Clone()
        {
            // The clone is a plain TzDataRow for the same table, not an instance of the subclass,
            // and it holds a cloned value array.
            TzDataRow dr = new TzDataRow(this.TableEnum);
            this.CopyTo(dr);
            return dr;
        }

        #endregion
        //==========================================================

        //==========================================================
        public class FieldComparer : IComparer<TzDataCell>
        {
            #region IComparer<TzDataCell> Members

            /// <summary>
            /// Orders cells by name with culture-sensitive string comparison.
            /// </summary>
            public int Compare(TzDataCell x, TzDataCell y)
            {
                return string.Compare(x.Name, y.Name);
            }

            #endregion
        }
    }
}
