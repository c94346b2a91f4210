/*
 * Describes a database table as a DataTable with one row per field: name, description, type name,
 * required state, length limits, default, and whether the field has a description. Fields come
 * from a TzTableInfo and their texts from TzAttributProvider attributes. A second table,
 * TzValidationDescriptionTable, lists the fields used by the table's validation joins together
 * with the field each one joins to. Both classes fill rows the same way: a blank row is appended,
 * then the typed properties write into LastRow, so each property refers to whichever row was added
 * last.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using IxtaVik;
using PelriDor;



namespace TzTableDescriptor {
    public class TzDescriptionTable: DataTable {

        
        
        TzTableInfo m_table;
        private bool m_isDescribed;

        private TzValidationDescriptionTable m_valDescTable;

        string m_description = String.Empty;

        public TzDescriptionTable(TzTableInfo table) {
            // Init must run before FillTable, which writes into the columns Init creates; m_table
            // is stored in between because FillTable reads it.
            Init();
            m_table = table;
            FillTable();
        }

        public int Num {
            // All these properties read and write LastRow; with no rows, LastRow is null and any
            // access throws NullReferenceException.
            get { return (int)LastRow["num"]; }
        }
        public string FieldName {
            // ToString and Trim turn an unset DBNull cell into an empty string, while the casting
            // getters for required state, min and max throw InvalidCastException on DBNull.
            get { return LastRow["fieldName"].ToString().Trim(); }
            set { LastRow["fieldName"] = value; }
        }
        public string Description {
            get { return LastRow["description"].ToString().Trim(); }
            set { LastRow["description"] = value; }
        }
        public string Type {
            get { return LastRow["type"].ToString().Trim(); }
            private set { LastRow["type"] = value; }
        }
        public string RequieredState {
            get { return (string)LastRow["requieredState"]; }
            private set { LastRow["requieredState"] = value; }
        }
        public string Min {
            get { return (string)LastRow["min"]; }
            private set { LastRow["min"] = value; }
        }
        public string Max {
            get { return (string)LastRow["max"]; }
            private set { LastRow["max"] = value; }
        }


        public object Default {
            get { return LastRow["default"]; }
            set {
                // Turns the default into display text. An empty Guid, an empty string and any byte
                // array get fixed words, a DateTime falling on today's date reads as current date,
                // and a null value throws at GetType.
                if (value.GetType().Equals(typeof(System.Guid)) && (System.Guid)value == System.Guid.Empty) {
                    LastRow["default"] = "empty guid";
                } else if (value.GetType().Equals(typeof(string)) && (string)value == string.Empty) {
                    LastRow["default"] = "empty string";
                } else if (value.GetType().Equals(typeof(byte[]))) {
                    LastRow["default"] = "empty";
                } else if (value.GetType().Equals(typeof(System.DateTime))) {
                    System.DateTime dt = (System.DateTime)value;
                    // The date is compared with the clock when the row is filled, so a default
                    // created at run time as the current moment shows as current date.
                    if (dt.Date == System.DateTime.Now.Date) {
                        LastRow["default"] = "current date";
                    } else {
                        LastRow["default"] = value.ToString();
                    }
                } else {
                    LastRow["default"] = value.ToString();
                }
            }
        }

        public bool IsRowDescribed {
            get { return (bool)LastRow["isDescribed"]; }
            private set { LastRow["isDescribed"] = value; }
        }

        private void Init() {
            this.Columns.Add("num", typeof(int));
            this.Columns.Add("fieldName", typeof(string));
            this.Columns.Add("description", typeof(string));
            this.Columns.Add("type", typeof(string));
            this.Columns.Add("requieredState", typeof(string));
            this.Columns.Add("min", typeof(string));
            this.Columns.Add("max", typeof(string));
            this.Columns.Add("default", typeof(Object));
            this.Columns.Add("isDescribed", typeof(bool));
        }
        private void FillTable() {
            TableName = m_table.TableName;
            ArrayList fields = new ArrayList();
            // The table counts as described when its own enum has a description, or later when any
            // field has a description attribute, which GetFieldRequieredString checks.
            m_description = TzAttributProvider.GetDescription(TzTableProvider.Instance.GetTableEnum(m_table.TableName));
            if (m_description != String.Empty) {
                m_isDescribed = true;
            }
            foreach (TzDataCell fld in m_table.Cells) {
                // Cells whose name has an entry in frnFilterEnumString are left out of the
                // description.
                if (m_table.frnFilterEnumString[fld.Name] == null)
                    fields.Add(fld);
            }
            // Rows appear in the order this sort gives the cells.
            fields.Sort();

            foreach (TzDataCell fld in fields) {
                AddRow(fld);
            }
            // The validation table is built last, from the same TzTableInfo.
            m_valDescTable = new TzValidationDescriptionTable(m_table);
        }
        private string GetFieldTypeString(TzDataCell field) {
            string type = string.Empty;
            // Maps the cell's CLR type to a type name; decimal is reported as double.
            if (field.Type == typeof(bool))
                type = "bit";
            else if (field.Type == typeof(byte))
                type = "tinyint";
            else if (field.Type == typeof(int))
                type = "int";
            else if (field.Type == typeof(decimal))
                type = "double";
            else if (field.Type == typeof(string))
                type = "string";
            else if (field.Type == typeof(System.DateTime))
                type = "datetime";
            else if (field.Type == typeof(Byte[]))
                type = "image";
            else if (field.Type == typeof(System.Guid))
                type = "uniqueidentifier";
            // Any other type, for example long, throws here, which aborts building the whole
            // description table.
            if (type == string.Empty)
                throw new Exception("Unknown Type");
            return type;
        }
        private string GetFieldRequieredString(TzDataCell field) {

            // Sets m_isDescribed as a side effect, so a single field with a description attribute
            // marks the whole table as described.
            TzDescriptionAttribute atr = TzAttributProvider.GetDescriptionAttributte(field.Enum);
            if (atr != null) {
                m_isDescribed = true;
                return TzAttributProvider.ToText(atr.RequieredState);
            }
            return TzAttributProvider.ToText(TzRequieredState.none);
        }

        public void AddRow() {
            Rows.Add(NewRow());
        }
        public void AddRow(TzDataCell field) {
            // Appends a blank row first; every setter below writes into it through LastRow.
            AddRow();
            FieldName = field.Name;
            Type = GetFieldTypeString(field);
            RequieredState = GetFieldRequieredString(field);
            // Length limits are filled only for string fields; other types get empty strings.
            if (field.Type.Equals(typeof(string))) {

                Min = field.minSymbols.ToString();
                Max = field.maxSymbols.ToString();
            } else {
                Min = string.Empty;
                Max = string.Empty;

            }
            Default = field.Value;
            string description = TzAttributProvider.GetDescription(field.Enum);
            // An empty description leaves the description cell unset, which the getter reads as an
            // empty string.
            if (description != String.Empty) {
                Description = description;
                IsRowDescribed = true;
            } else {
                IsRowDescribed = false;
            }
        }
        protected override void OnRowChanged(DataRowChangeEventArgs e) {
            // Numbers rows from 1: on Add the new row is already counted, so the first row gets 1.
            // Writing num raises RowChanged again with Change rather than Add, so this does not
            // recurse.
            if (e.Action == DataRowAction.Add) {
                e.Row["num"] = this.Rows.Count;
            }
            base.OnRowChanged(e);
        }

        public DataRow LastRow {
            get {
                if (Rows.Count == 0)
                    return null;
                return Rows[Rows.Count - 1];
            }
        }

        public bool IsDescribed {
            get { return m_isDescribed; }
        }

        public string TableDescription {
            get { return m_description; }
        }

        public TzValidationDescriptionTable validationTable {
            get { return m_valDescTable; }
        }
    }



    public class TzValidationDescriptionTable : DataTable {

        TzTableInfo m_table;
        TzValidationTable m_validTable;
        bool m_isDescribed;

        public TzValidationDescriptionTable(TzTableInfo table) {

            Init(table);
        }
        /// <summary>
        /// m_table is stored before the validation table is built from m_table.Table, and the
        /// columns exist before AddField fills rows.
        /// </summary>
        private void Init(TzTableInfo table) {
            this.Columns.Add("fieldName", typeof(string));
            this.Columns.Add("description", typeof(string));
            this.Columns.Add("validationField", typeof(string));
            this.Columns.Add("referenceField", typeof(string));
            this.Columns.Add("default", typeof(Object));
            this.Columns.Add("isDescribed", typeof(bool));
            m_table = table;
            m_validTable = new TzValidationTable(m_table.Table);

            foreach (TzValidationJOIN join in m_validTable.ValidationJOINs) {
                AddField(join);
            }
        }

        public bool IsDescribed {
            get { return m_isDescribed; }
        }

        public string FieldName {
            get { return LastRow["fieldName"].ToString().Trim(); }
            set { LastRow["fieldName"] = value; }
        }
        public string Description {
            get { return LastRow["description"].ToString().Trim(); }
            set { LastRow["description"] = value; }
        }
        public string ValidationField {
            get { return LastRow["validationField"].ToString().Trim(); }
            set { LastRow["validationField"] = value; }
        }
        public string ReferenceField {
            get { return LastRow["referenceField"].ToString().Trim(); }
            set { LastRow["referenceField"] = value; }
        }

        public object Default {
            get { return LastRow["default"]; }
            set {
                if (value.GetType().Equals(typeof(System.Guid)) && (System.Guid)value == System.Guid.Empty) {
                    LastRow["default"] = "empty guid";
                } else if (value.GetType().Equals(typeof(string)) && (string)value == string.Empty) {
                    LastRow["default"] = "empty string";
                } else if (value.GetType().Equals(typeof(byte[]))) {
                    LastRow["default"] = "empty";
                } else if (value.GetType().Equals(typeof(System.DateTime))) {
                    System.DateTime dt = (System.DateTime)value;
                    if (dt.Date == System.DateTime.Now.Date) {
                        LastRow["default"] = "current date";
                    } else {
                        LastRow["default"] = value.ToString();
                    }
                } else {
                    LastRow["default"] = value.ToString();
                }
            }
        }

        public bool IsRowDescribed {
            get { return (bool)LastRow["isDescribed"]; }
            private set { LastRow["isDescribed"] = value; }
        }

        public DataRow LastRow {
            get {
                if (Rows.Count == 0)
                    return null;
                return Rows[Rows.Count - 1];
            }
        }

        private void AddRow() {
            Rows.Add(NewRow());

        }

        public void AddField(TzValidationJOIN join) {
            // Adds one row per field key of the join, finding the cell by mapping the key through
            // FieldIndexByEnum.
            foreach (System.Enum e in join.Fields.Keys) {
                AddRow();
                TzDataCell field = m_table.Cells[m_table.FieldIndexByEnum[e]];
                FieldName = field.Name;
                Default = field.Value;
                string description = TzAttributProvider.GetDescription(field.Enum);
                if (description != String.Empty) {
                    Description = description;
                    IsRowDescribed = true;
                    // Unlike TzDescriptionTable, this table counts as described as soon as any
                    // joined field has a description.
                    m_isDescribed = true;
                } else {
                    IsRowDescribed = false;
                }
                // Each value in join.Fields is expected to be a TzValidationReference; any other
                // type gives null here, and reading ReferenceEnum then throws.
                TzValidationReference validReferece = join.Fields[e] as TzValidationReference;
                // Every row of one join gets the same JoinFieldName, and ReferenceField holds the
                // full name of the referenced enum.
                ValidationField = join.JoinFieldName;
                ReferenceField = TzAttributProvider.GetFullName(validReferece.ReferenceEnum);
            }
        }
    }
}
