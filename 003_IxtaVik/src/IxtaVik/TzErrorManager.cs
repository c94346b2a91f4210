/*
 * Holds one main error code and a list of additional error items, each with named values, and
 * converts both to and from a flat DataTable. GetDataTable writes the main error as the row with
 * itemIndex 0. Each item then gets one or more rows sharing an itemIndex from 1 upward, one row
 * per value. SetDataTable reads such a table back, grouping rows by itemIndex through GetItem.
 * ErrorItems hands out the list itself, so callers can change it directly.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    public class TzErrorManager
    {
        private List<TzErrorItemAttribute> m_errors;
        private TzCommandError m_err;

        public TzErrorManager(TzCommandError error)
        {
            m_err = error;
            m_errors = new List<TzErrorItemAttribute>();
        }

        /// <summary>
        /// Leaves the main error at the enum's default value; Clear sets it to OK explicitly.
        /// </summary>
        public TzErrorManager()
        {
            m_errors = new List<TzErrorItemAttribute>();
        }

        /// <summary>
        /// Main error
        /// </summary>
        public TzCommandError Error
        {
            get
            {
                return m_err;
            }
            set
            {
                m_err = value;
            }
        }

        public void Clear()
        {
            this.m_err = TzCommandError.OK;
            m_errors.Clear();
        }

        public void AddError(TzErrorItemAttribute error)
        {
            m_errors.Add(error);
        }

        /// <summary>
        /// List with additional errors.
        /// </summary>
        public List<TzErrorItemAttribute> ErrorItems
        {
            get
            {
                return m_errors;
            }
        }

        public DataTable GetDataTable()
        {
            return this.GetDataTable("ErrorManager");
        }

        public DataTable GetDataTable(string tableName)
        {
            DataTable dt = new DataTable(tableName);            
            dt.Columns.Add("itemIndex", typeof(int));
            dt.Columns.Add("errorEnum", typeof(int));
            dt.Columns.Add("valueName", typeof(string));
            // value is typed object, so each error value keeps its own type in the table; the main
            // error row stores empty strings in valueName and value.
            dt.Columns.Add("value", typeof(object));

            // the main error            
            DataRow row = dt.NewRow();
            row["itemIndex"] = 0;
            row["errorEnum"] = (int)this.m_err;
            row["valueName"] = string.Empty;
            row["value"] = string.Empty;
            dt.Rows.Add(row);

            // add additional errors to new item
            int itemIndex = 1;
            foreach (TzErrorItemAttribute error in this.m_errors)
            {
                // Item n of the list becomes itemIndex n+1, and AddItem may write several rows
                // with that index.
                AddItem(itemIndex, error, dt);
                itemIndex++;
            }

            return dt;
        }

        public void SetDataTable(DataTable dtErrorTable)
        {
            // Only the item list is cleared. The main error keeps its old value unless the table
            // has a row with itemIndex below 1.
            this.m_errors.Clear();

            // get main error            
            int itemIndexTmp = 1;
            List<int> list = new List<int>();
            foreach (DataRow row in dtErrorTable.Rows)
            {
                // Any row with itemIndex below 1 sets the main error; if several do, the last one
                // read wins.
                if ((int)row["itemIndex"] < itemIndexTmp)
                {
                    this.m_err = (TzCommandError)((int)row["errorEnum"]);
                }
                else
                {
                    // Indexes are kept distinct in order of first appearance, so items come back
                    // in the order their rows appear, not sorted by index.
                    if (!list.Contains((int)row["itemIndex"]))
                        list.Add((int)row["itemIndex"]);
                }
            }

            // the rest of erros
            foreach (int item in list)
            {
                this.m_errors.Add(GetItem(item, dtErrorTable));
            }
        }

        #region private

        private TzErrorItemAttribute GetItem(int itemIndex, DataTable dtErrorTable)
        {
            TzErrorItemAttribute item = null;

            // Gets all rows of one item. The first row decides the error code, and every row adds
            // a name/value pair.
            DataRow[] rows = dtErrorTable.Select(" itemIndex = " + itemIndex);
            List<TzErrorValue> errorvalues = new List<TzErrorValue>();

            foreach (DataRow row in rows)
            {
                if (item == null)
                {
                    TzCommandError err = (TzCommandError)((int)row["errorEnum"]);
                    // Prefers an attribute that TzAttributProvider knows for this code and
                    // otherwise builds a bare TzErrorItemAttribute. In both cases its ErrorValues
                    // list is then replaced.
                    item = TzAttributProvider.GetAttribute(err, typeof(TzErrorItemAttribute)) as TzErrorItemAttribute;
                    if (item == null)
                        item = new TzErrorItemAttribute(err);                    
                }
                errorvalues.Add(new TzErrorValue((string)row["valueName"], row["value"]));
            }
            item.ErrorValues = errorvalues;
            return item;
        }

        private void AddItem(int itemIndex, TzErrorItemAttribute item, DataTable dtErrorTable)
        {
            List<TzErrorValue> errorvalues = item.ErrorValues;
            DataRow row;
            // An item with values writes one row per value. An item without values still writes
            // one row, so its error code is kept.
            if (errorvalues != null)
            {
                foreach (TzErrorValue errorValue in errorvalues)
                {
                    row = dtErrorTable.NewRow();
                    row["itemIndex"] = itemIndex;
                    row["errorEnum"] = (int)item.Error;
                    row["valueName"] = errorValue.ValueName;
                    row["value"] = errorValue.Value;
                    dtErrorTable.Rows.Add(row);
                }
            }
            else
            {
                // When GetItem reads this row back, it becomes one value with an empty name and an
                // empty value, so a round trip turns null ErrorValues into a one-element list.
                row = dtErrorTable.NewRow();
                row["itemIndex"] = itemIndex;
                row["errorEnum"] = (int)item.Error;
                row["valueName"] = string.Empty;
                row["value"] = string.Empty;
                dtErrorTable.Rows.Add(row);
            }
        }        
        #endregion private
    }
}
