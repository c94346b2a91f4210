/*
 * Placeholder attributes that each produce a replacement string through GetValue. The base stores
 * an ID, a code and a description, and localizes the description on read. Callers fill the inputs
 * a subclass needs before calling GetValue: a search row or table, a search date, or a variable
 * list. Field placeholders read a column from the row, or join the distinct values from the whole
 * table. The date placeholder formats the current time, and the dynamic ones shift or set the day
 * of SearchDate using the first variable.
 */
using System;
using System.Data;

namespace IxtaVik
{
    public abstract class TzJokerAttribute : Attribute
    {
        private int m_stringID;
        private string m_code;
        private string m_description;
        private System.Collections.ArrayList m_alVariables;
        public System.Data.DataRow SearchDataRow;
        public System.Data.DataTable SearchDataTable;
        public System.DateTime SearchDate;

        public TzJokerAttribute(int stringID, string code, string description)
        {
            m_stringID = stringID;
            m_code = code;
            m_description = description;
        }

        public int StringID
        {
            get
            {
                return m_stringID;
            }
        }

        public string Code
        {
            get
            {
                return m_code;
            }
        }

        public string Description
        {
            get
            {
                // Every read passes the ID and the stored description to the localization lookup.
                return TzLocalization.CreateText(StringID, m_description);
            }
        }

        public System.Collections.ArrayList Variables
        {
            get
            {
                return m_alVariables;
            }
            set
            {
                m_alVariables = value;
            }
        }

        public abstract string GetValue();
    }

    public class TzFieldJokerAttribute : TzJokerAttribute
    {
        private string m_fieldName;

        public TzFieldJokerAttribute(int stringID, string code, string description, object enumField) : base(stringID, code, description)
        {
            // The enum is resolved to a column name once, here; the as-cast hands null to GetName
            // for a non-enum argument.
            m_fieldName = TzAttributProvider.GetName(enumField as System.Enum);
        }

        public TzFieldJokerAttribute(uint stringID, string code, string description, object enumField) : this((int)stringID, code, description, enumField)
        {
        }

        public TzFieldJokerAttribute(int stringID, string code, string description, string fieldName) : base(stringID, code, description)
        {
            m_fieldName = fieldName;
        }

        private string GetRowValue(DataRow dr)
        {
            // A missing row, table or column gives an empty string instead of an exception.
            if (dr == null || dr.Table == null || !dr.Table.Columns.Contains(m_fieldName))
            {
                return string.Empty;
            }
            if (dr.Table.Columns[m_fieldName].DataType == typeof(System.DateTime))
            {
                // A DBNull in a DateTime column yields an empty string.
                if (dr.IsNull(m_fieldName))
                {
                    return string.Empty;
                }
                // DateTime values are formatted as day.month.two-digit-year, separated by dots.
                return ((System.DateTime)dr[m_fieldName]).ToString("dd.MM.yy");
            }
            else
            {
                // Other types use their trimmed ToString; a DBNull value yields an empty string.
                return dr[m_fieldName].ToString().Trim();
            }
        }

        public override string GetValue()
        {
            // Without a table, only the single search row is read.
            if (SearchDataTable == null)
            {
                return GetRowValue(SearchDataRow);
            }
            // The set is seeded with the empty string, so empty values are never appended and
            // repeated values are skipped. For example, rows A, empty, B, A give "A,B".
            System.Collections.Hashtable table = new System.Collections.Hashtable();
            string sReturn = string.Empty;
            table.Add(sReturn, sReturn);
            foreach (System.Data.DataRow dr in SearchDataTable.Rows)
            {
                string tmp =  GetRowValue(dr);
                if (!table.ContainsKey(tmp))
                {
                    if (sReturn == string.Empty)
                    {
                        sReturn += tmp;
                    }
                    else
                    {
                        sReturn += "," +tmp;
                    }
                    table.Add(tmp, tmp);
                }
            }
            return sReturn;
        }
    }

    public class TzDateJokerAttribute : TzJokerAttribute
    {
        private string m_dateFormat = string.Empty;

        public TzDateJokerAttribute(int stringID, string code, string description, string dateFormat) : base(stringID, code, description)
        {
            m_dateFormat = dateFormat;
        }

        public override string GetValue()
        {
            // Uses the current local time, not SearchDate, formatted with the stored pattern.
            return System.DateTime.Now.ToString(m_dateFormat);
        }
    }

    public abstract class TzDinamicJokerAttribute : TzJokerAttribute
    {
        public TzDinamicJokerAttribute(int stringID, string code, string description) : base(stringID, code, description)
        {
        }
    }

    public class TzDaysAddJokerAttribute : TzDinamicJokerAttribute
    {
        public TzDaysAddJokerAttribute(int stringID, string code, string description) : base(stringID, code, description)
        {
        }

        /// <summary>
        /// Variables must be assigned before this call, since its Count is read directly.
        /// </summary>
        public override string GetValue()
        {
            string singleValue = "0";
            // Only the first variable is used; an empty list means an offset of zero.
            if (Variables.Count > 0)
            {
                singleValue = Variables[0].ToString().Trim();
            }
            int intValue = 0;
            try
            {
                // A non-numeric value leaves the offset at zero because the exception is
                // swallowed. For example, "7" adds seven days and "x" adds none.
                intValue = System.Convert.ToInt32(singleValue);
            }
            catch
            { 
            }
            return SearchDate.AddDays(intValue).ToString();
        }
    }

    public class TzStrongDayJokerAttribute : TzDinamicJokerAttribute
    {
        public TzStrongDayJokerAttribute(int stringID, string code, string description) : base(stringID, code, description)
        {
        }

        public override string GetValue()
        {
            string singleValue ="0";
            if (Variables.Count > 0)
            {
                singleValue = Variables[0].ToString().Trim();
            }
            System.DateTime date = SearchDate;
            string sTmp;
            try
            {
                // Sets the day within SearchDate's month and drops the time of day. For example,
                // "15" gives the 15th, while "31" in a 30-day month or a non-number falls back to
                // SearchDate unchanged, time included.
                sTmp = new System.DateTime(date.Year, date.Month, System.Convert.ToInt32(singleValue)).ToString();
            }
            catch
            {
                sTmp = date.ToString();
            }
            return sTmp;
        }
    }
}
