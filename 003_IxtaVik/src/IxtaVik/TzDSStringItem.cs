/*
 * Resolves one placeholder matched by TzDSStringBuilder to text. The constructor turns a
 * "[Table].[Column]" path, or an alias name looked up in the parent builder, into a table and
 * column. Value then reads row 0 of that table from the builder's DataSet on every access and
 * formats the result.
 */
using System;
using System.Data;

namespace IxtaVik
{
    public class TzDSStringItem 
    {
        public TzDSStringItem(string path, TzDSStringBuilder parent)
        {
            m_path = path;
            m_parentBuilder = parent;

            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(pathRegex);
            System.Text.RegularExpressions.Match m = reg.Match(path);
            if (m.Success)
            {
                TableName = m.Groups["TableName"].Value;
                ColumnName = m.Groups["ColumnName"].Value;
            }
            else
            {
                // An alias unknown to the builder leaves TableName and ColumnName null.
                reg = new System.Text.RegularExpressions.Regex(aliasRegex);
                m = reg.Match(path);
                if (m.Success)
                {
                    TzDSStringAlias alias = m_parentBuilder.Aliases[m.Groups["AliasName"].Value];
                    if (alias != null)
                    {
                        TableName = alias.TableName;
                        ColumnName = alias.ColumnName;
                    }
                }
            }
        }

        public string Value
        {
            get
            {
                return GetValue();  
            }
        }

        /// <summary>
        /// The character between the two bracketed names may be any single character, not only a
        /// dot.
        /// </summary>
        public const string pathRegex = @"\[(?<TableName>\w*)\].\[(?<ColumnName>\w*)\]"; //[path:table name].[path:column name]
        public const string aliasRegex = @"\[(?<AliasName>[\w#]*)\]"; //[alias:alias name]

        private TzDSStringBuilder m_parentBuilder;
        public readonly string TableName;
        public readonly string ColumnName;
        string m_path;

        private string GetValue()
        {
            // The "_Report_"-prefixed table is preferred; the chosen table needs at least one row,
            // since only Rows[0] is read.
            if (m_parentBuilder.DS.Tables.Contains("_Report_" + TableName) && m_parentBuilder.DS.Tables["_Report_" + TableName].Columns.Contains(ColumnName))
                return ConvertValue(m_parentBuilder.DS.Tables["_Report_" + TableName].Rows[0][ColumnName]);
            if (m_parentBuilder.DS.Tables.Contains(TableName) && m_parentBuilder.DS.Tables[TableName].Columns.Contains(ColumnName))
                return ConvertValue(m_parentBuilder.DS.Tables[TableName].Rows[0][ColumnName]);
            // An unresolved path or alias is returned as written, so it stays visible in the
            // parsed text.
            return m_path;
        }

        private string ConvertValue(object columnValue)
        {
            if(Convert.IsDBNull(columnValue) || columnValue == null)
                return string.Empty;
            if (columnValue is DateTime)
                return ((DateTime)columnValue).ToShortDateString();
            return columnValue.ToString();
        }
    }
}
