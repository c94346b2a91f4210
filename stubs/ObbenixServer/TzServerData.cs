// This is a small working replacement of the OBBENIX accounting server, which is not here.
// TzServerData is its database: one DataSet whose tables and columns are IxtaVik's own table
// definitions, loaded from and saved to one XML data file.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using IxtaVik;

namespace ObbenixSLIB
{
    /// <summary>
    /// The data of the server: the tables the clients read and write, kept in one XML file.
    /// </summary>
    public class TzServerData
    {
        /// <summary>Tables kept by the server</summary>
        private static readonly TzTable[] tables = new TzTable[]
        {
            TzTable.UserAccount, TzTable.Client, TzTable.FiscalYear, TzTable.VATPeriod,
            TzTable.Account, TzTable.CostCenter, TzTable.CostCenterMethod, TzTable.Currency,
            TzTable.Country, TzTable.Language, TzTable.Bank, TzTable.BankAccount, TzTable.NumRange,
            TzTable.PayTerm, TzTable.PayTermDetail, TzTable.PayType, TzTable.VAT,
            TzTable.Party, TzTable.Person, TzTable.Debtor, TzTable.Creditor, TzTable.PayMethod,
            TzTable.Transaction, TzTable.Posting, TzTable.Invoice
        };

        private readonly DataSet dataSet = new DataSet("ObbenixData");
        private readonly string fileName;

        /// <summary>Opens the data file; a missing file gives empty tables</summary>
        public TzServerData(string fileName)
        {
            this.fileName = fileName;
            foreach (TzTable table in tables)
            {
                dataSet.Tables.Add(new TzDataRow(table).CreateFullTableSchema());
            }
            if (File.Exists(fileName))
            {
                dataSet.ReadXml(fileName, XmlReadMode.IgnoreSchema);
            }
            dataSet.AcceptChanges();
        }

        public DataTable this[string tableName]
        {
            get { return dataSet.Tables[tableName]; }
        }

        /// <summary>Writes all tables back to the data file</summary>
        public void Save()
        {
            dataSet.AcceptChanges();
            dataSet.WriteXml(fileName, XmlWriteMode.IgnoreSchema);
        }

        /// <summary>Name of the key column of a table</summary>
        public static string KeyName(DataTable table)
        {
            return new TzDataRow(table.TableName).PKey.Column.Name;
        }

        /// <summary>A key that marks a new row: none, -1 (or less) or Guid.Empty</summary>
        public static bool IsNewKey(object key)
        {
            if (key == null || key == DBNull.Value)
                return true;
            if (key is Guid)
                return (Guid)key == Guid.Empty;
            return Convert.ToInt32(key) <= 0;
        }

        /// <summary>Rows of a table whose column holds the value</summary>
        public List<DataRow> Select(string tableName, string column, object value)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in this[tableName].Rows)
            {
                if (Equals(row[column], value))
                    rows.Add(row);
            }
            return rows;
        }

        /// <summary>The row with this key, null when there is none</summary>
        public DataRow Find(string tableName, object key)
        {
            DataTable table = this[tableName];
            List<DataRow> rows = Select(tableName, KeyName(table), key);
            return rows.Count > 0 ? rows[0] : null;
        }

        /// <summary>
        /// Stores a row the client sent under its own key or the given one: a new key inserts the
        /// row under a new key, a known key updates it, an unknown given key inserts it under that
        /// key; only columns the client filled are copied. Returns null for an unknown key of the
        /// client.
        /// </summary>
        public DataRow Store(string tableName, DataRow source, object key)
        {
            DataTable table = this[tableName];
            string keyName = KeyName(table);
            bool given = key != null;
            if (!given && source.Table.Columns.Contains(keyName))
                key = source[keyName];

            DataRow row = IsNewKey(key) ? null : Find(tableName, key);
            bool isNew = row == null;
            if (isNew)
            {
                if (!given && !IsNewKey(key))
                    return null;
                row = table.NewRow();
                row[keyName] = IsNewKey(key) ? NewKey(table, keyName) : key;
            }
            foreach (DataColumn column in source.Table.Columns)
            {
                if (column.ColumnName != keyName && table.Columns.Contains(column.ColumnName) && !source.IsNull(column))
                    row[column.ColumnName] = source[column];
            }
            if (isNew)
                table.Rows.Add(row);
            return row;
        }

        private static object NewKey(DataTable table, string keyName)
        {
            if (table.Columns[keyName].DataType == typeof(Guid))
                return Guid.NewGuid();
            int max = 0;
            foreach (DataRow row in table.Rows)
                max = Math.Max(max, (int)row[keyName]);
            return max + 1;
        }

        /// <summary>Deletes the rows of a table whose column holds the value</summary>
        public int Delete(string tableName, string column, object value)
        {
            List<DataRow> rows = Select(tableName, column, value);
            foreach (DataRow row in rows)
                this[tableName].Rows.Remove(row);
            return rows.Count;
        }

        /// <summary>Adds a copy of the rows to a DataSet as a table of the given name</summary>
        public void CopyTo(DataSet target, string tableName, IEnumerable<DataRow> rows, string targetName)
        {
            DataTable copy = this[tableName].Clone();
            copy.TableName = targetName;
            foreach (DataRow row in rows)
                copy.ImportRow(row);
            target.Tables.Add(copy);
        }
    }
}
