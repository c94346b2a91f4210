/*
 * Records validation errors and warnings for data rows and carries them through a flat DataTable
 * and back again. Each TzErrorItem holds an error code, a row, and the row's ident fields taken
 * from its table's settings. TzWarningItem and TzValidatorCreateItem only change the error flag or
 * fix the error code. TzErrorProtocol collects items and writes each one as one table row per
 * ident field, all sharing the item's id; RefreshFromTable regroups consecutive rows by id into
 * items. TzCommandErrorException wraps a single error code so it can be thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    /// <summary>
    /// Object describes current error of TzDataRow data validation
    /// </summary>
    public class TzErrorItem
    {
        /// <summary>
        /// Unique ID of Error
        /// </summary>
        protected Guid m_id;
        protected TzCommandError m_err;
        protected TzDataRow m_row;
        protected List<Enum> m_fields;
        /// <summary>
        /// Defaults to true. The DataTable constructor restores it from the stored row, and the
        /// warning constructors set it false after the base constructor has run.
        /// </summary>
        protected bool m_isError = true;

        public TzErrorItem(TzCommandError err, TzDataRow dr)
        {
            m_isError = true;
            m_id = Guid.NewGuid();
            m_err = err;
            // Keeps a new TzDataRow constructed from dr, not the caller's own reference.
            m_row = new TzDataRow(dr);
            InitFields();
        }

        /// <summary>
        /// Create TzErrorItem from DataTable
        /// </summary>
        /// <param name="dtItem">DataTable in format, created by AddToDataTable</param>
        public TzErrorItem(DataTable dtItem)
        {
            m_isError = true;
            // The header values id, err, tableEnum and isError are read from the first row only,
            // because AddToDataTable repeats them on every row of an item. The table must
            // therefore hold at least one row.
            m_id = (Guid)dtItem.Rows[0]["id"];
            m_err = (TzCommandError)(int)dtItem.Rows[0]["err"];
            m_row = new TzDataRow((TzTable)(int)dtItem.Rows[0]["tableEnum"]);
            m_isError = (bool)dtItem.Rows[0]["isError"];
            InitFields();

            // Each row carries one field value keyed by itemEnum, which is matched against the
            // ident fields by integer value. Rows that match no ident field are skipped. For
            // example, rows with itemEnum 3 and 7 fill the ident fields whose enum values are 3
            // and 7.
            foreach (DataRow drItem in dtItem.Rows)
            {
                foreach (Enum fld in m_fields)
                {
                    if ((int)drItem["itemEnum"] == Convert.ToInt32(fld))
                    {
                        m_row[fld].Value = drItem["value"];
                        break;
                    }
                }
            }
        }

        public bool IsError
        {
            get { return m_isError; }
        }

        public TzCommandError Error
        {
            get { return m_err; }
        }

        internal Guid ID
        {
            get { return m_id; }
        }

        public string ErrorMessage
        {
            get { return TzErrorProvider.ErrorMessage(m_err); }
        }

        /// <summary>
        /// Lists each ident field whose trimmed value differs from its default as name = 'value',
        /// with the localized table name as a one-time prefix. For example, table text Orders with
        /// Code='A1' and Qty at its default gives Orders: Code = 'A1'. If every field holds its
        /// default, the table name is returned instead, falling back to the enum name when the
        /// localized text is blank.
        /// </summary>
        public string ItemInfo
        {
            get
            {
                string info = string.Empty;
                string fullname = TzLocalization.GetEnumText(m_row.TableEnum);
                string last = fullname + ": ";


                if (fullname.Trim() == string.Empty) 
                {
                    fullname = m_row.TableEnum.ToString();
                }

                foreach (Enum fld in m_fields)
                {
                    // do not include default values in info
                    if (m_row[fld].StringTrimValue !=
                        m_row[fld].DefValue.ToString().Trim())
                    {
                        string localizedName = TzLocalization.GetEnumText(fld);
                        info += last + localizedName + " = '" +
                            m_row[fld].StringTrimValue + "'";
                        last = ", ";
                    }
                }

                if (info.Trim() != string.Empty) return info;

                return fullname;
            }
        }

        public TzDataRow Row
        {
            get { return m_row; }
        }

        /// <summary>
        /// Both constructors call this before touching any field, because ItemInfo, AddToDataTable
        /// and the field-matching loop all iterate m_fields.
        /// </summary>
        private void InitFields()
        {
            TzTableSettingsAttribute tableSettings = TzAttributProvider.GetTableSettingsAttribute(m_row.TableEnum);
            m_fields = new List<Enum>(tableSettings.IdentFields.Length);
            foreach (Enum field in tableSettings.IdentFields)
            {
                m_fields.Add(field);
            }
        }

        /// <summary>
        /// Add error item to DataTable 
        /// </summary>
        /// <param name="dtErrors">In\Out DataTable</param>
        internal virtual void AddToDataTable(ref DataTable dtErrors)
        {
            foreach (Enum fld in m_fields)
            {
                DataRow drItem = dtErrors.NewRow();
                drItem["id"] = m_id;
                drItem["err"] = (int)m_err;
                drItem["tableEnum"] = Convert.ToInt32(m_row.TableEnum);
                drItem["itemEnum"] = Convert.ToInt32(fld);
                drItem["value"] = m_row[fld].Value;
                drItem["isError"] = m_isError;
                dtErrors.Rows.Add(drItem);
            }
        }

        public override string ToString()
        {
            return (m_isError ? "Error" : "Warning") + 
                ": " + ErrorMessage + "-" + ItemInfo;
        }
    }

    /// <summary>
    /// Object describes current warning of TzDataRow data validation
    /// </summary>
    public class TzWarningItem : TzErrorItem
    {
        public TzWarningItem(TzCommandError err, TzDataRow dr) : base (err, dr)
        {
            // The base constructor has just set the flag to true; setting it false here marks the
            // item as a warning.
            m_isError = false;
        }

        /// <summary>
        /// Create TzWarningItem from DataTable
        /// </summary>
        /// <param name="dtItem">DataTable in format, created by AddToDataTable</param>
        public TzWarningItem(DataTable dtItem) : base (dtItem)
        {
            // Overrides the isError value just read from the table, so a warning stays a warning
            // whatever the stored flag says.
            m_isError = false;
        }
    }

    /// <summary>
    /// Used by validator to create item with revalidation
    /// </summary>
    public class TzValidatorCreateItem : TzWarningItem
    {
        /// <summary>
        /// Always a warning carrying VALIDATOR_CREATED_INSTANCE.
        /// </summary>
        public TzValidatorCreateItem(TzDataRow dr)
            : base(TzCommandError.VALIDATOR_CREATED_INSTANCE, dr)
        {
        }
    }

    /// <summary>
    /// List of errors
    /// </summary>
    public class TzErrorProtocol : System.Collections.CollectionBase
    {
        /// <summary>
        /// The Enum constructor casts its argument to this type, so that argument must be a TzTable
        /// value.
        /// </summary>
        public readonly TzTable TableEnum;
        public int counter = 0;

        /// <summary>
        /// constructor
        /// </summary>
        public TzErrorProtocol(TzTable tableEnum)
        {
            TableEnum = tableEnum;
        }

        /// <summary>
        /// constructor
        /// </summary>
        public TzErrorProtocol(Enum tableEnum)
        {
            TableEnum = (TzTable)tableEnum;
        }

        public TzErrorItem this[int index]
        {
            get { return List[index] as TzErrorItem; }
        }

        public int Add(TzErrorItem item)
        {
            return List.Add(item);
        }

        public DataTable ToDataTable()
        {
            return ToDataTable(false);
        }

        /// <summary>
        /// Builds a table whose columns match what AddToDataTable writes and what the DataTable
        /// constructor reads. When invert is true, items are written from last to first.
        /// </summary>
        public DataTable ToDataTable(bool invert)
        {
            DataTable dtErrors = new DataTable("ErrorProtocol");

            dtErrors.Columns.Add("id", typeof(Guid));
            dtErrors.Columns.Add("err", typeof(int));
            dtErrors.Columns.Add("tableEnum", typeof(int));
            dtErrors.Columns.Add("itemEnum", typeof(int));
            dtErrors.Columns.Add("isError", typeof(bool));
            dtErrors.Columns.Add("value", typeof(object));

            if (invert)
            {
                for (int i = List.Count - 1; i >= 0; i--)
                {
                    this[i].AddToDataTable(ref dtErrors);
                }
            }
            else
            {
                foreach (TzErrorItem err in this)
                {
                    err.AddToDataTable(ref dtErrors);
                }
            }

            return dtErrors;
        }

        /// <summary>
        /// Rebuilds the list from a table in ToDataTable format and empties that table in the
        /// process. Rows move one at a time into dtItem; when the next row has a different id, or
        /// no rows remain, dtItem becomes one item. Rows of the same item must therefore be
        /// contiguous. For example, ids A, A, B yield two items, built from two rows and one row.
        /// Items come back as TzErrorItem, carrying the stored isError flag.
        /// </summary>
        public void RefreshFromTable(DataTable dtErrors)
        {
            List.Clear();
            // Clone copies only the schema, so dtItem starts empty but with the same columns.
            DataTable dtItem = dtErrors.Clone();
            while (dtErrors.Rows.Count > 0)
            {
                DataRow drItem = dtErrors.Rows[0];
                dtItem.ImportRow(drItem);
                dtErrors.Rows.RemoveAt(0);
                if (dtErrors.Rows.Count == 0 || (Guid)dtItem.Rows[0]["id"] != (Guid)dtErrors.Rows[0]["id"])
                {
                    Add(new TzErrorItem(dtItem));
                    // Clearing dtItem makes the next group start at row 0, which is the row the id
                    // comparison reads.
                    dtItem.Clear();
                }
            }
        }
    }

    /// <summary>
    /// Transport class for own exception
    /// </summary>
    public class TzCommandErrorException : Exception
    {
        TzCommandError m_error;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="err">error</param>
        public TzCommandErrorException(TzCommandError err)
        {
            m_error = err;
        }

        public TzCommandError CommandError
        {
            get { return m_error; }
        }
    }
}
