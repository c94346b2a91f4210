/*
 * Describes one named placeholder that report text can use, mapping one or more alias names to a
 * table and column of a DataSet. Constructors take the target as explicit names, as an enum field
 * resolved through TzTableProvider, or as a DataColumn. The constructors that also take an alias
 * enum make the alias public and read its localized name from a TzAliasLocName attribute on that
 * enum value. TzDSStringBuilder indexes instances by every entry of Aliases and by LocName.
 */
using System;
using System.Data;

namespace IxtaVik
{
    public class TzDSStringAlias : Attribute
    {
        public TzDSStringAlias(object aliasEnum, string tableName, string columnName, params string[] aliases) //loc localized
        {
            AliasEnum = (Enum)aliasEnum;
            m_tableName = tableName.Trim();
            ColumnName = columnName;
            Aliases = aliases;
            // LocName stays empty when the enum value has no TzAliasLocName attribute, because the
            // as-cast then yields null.
            m_locName = TzAttributProvider.GetAttribute(AliasEnum, typeof(TzAliasLocName)) as TzAliasLocName;
        }

        public TzDSStringAlias(string tableName, string columnName, params string[] aliases)
        {
            m_tableName = tableName.Trim();
            ColumnName = columnName;
            Aliases = aliases;
        }

        public TzDSStringAlias(object aliasEnum, object tableField, params string[] aliases)//loc localized
        {
            Enum field = (Enum)tableField;
            AliasEnum = (Enum)aliasEnum;
            TzTableInfo ti = TzTableProvider.Instance.FindTableInfoByFilter(field);
            m_tableName = ti.TableName;
            ColumnName = ti.AllEnumString[field];
            Aliases = aliases;
            m_locName = TzAttributProvider.GetAttribute(AliasEnum, typeof(TzAliasLocName)) as TzAliasLocName;
        }

        public TzDSStringAlias(object tableField, params string[] aliases) //singleton type alias
        {
            Enum field = (Enum)tableField;
            TzTableInfo ti = TzTableProvider.Instance.FindTableInfoByFilter(field);
            m_tableName = ti.TableName;
            ColumnName = ti.AllEnumString[field];
            Aliases = aliases;
        }

        public TzDSStringAlias(DataColumn column) //singleton type alias
        {
            ColumnName = column.ColumnName;
            m_tableName = column.Table.TableName;
            // The column's own name becomes the single alias, so "[Total]" in text resolves to a
            // column named Total.
            Aliases = new string[1] { ColumnName };
        }

        public readonly string[] Aliases;
        public readonly string ColumnName;
        public string TableName
        {
            get
            {
                // A table name that is empty, including one that was all spaces before Trim, falls
                // back to "ReportFilter".
                if (m_tableName != string.Empty)
                    return m_tableName;
                return "ReportFilter";
            }
        }

        public readonly Enum AliasEnum;

        public string Description
        {
            get
            {
                if (AliasEnum != null)
                    return TzLocalization.GetEnumText(AliasEnum);
                return string.Empty;
            }
        }

        public string LocName
        {
            get
            {
                if (m_locName != null)
                    return m_locName.Name;
                return string.Empty;
            }
        }

        public bool IsPublic
        {
            get
            {
                // Only the constructors taking an alias enum set AliasEnum, so only those aliases
                // are returned by GetPublicAliases.
                return AliasEnum != null;
            }
        }

        TzAliasLocName m_locName;
        public readonly string m_tableName = string.Empty;
    }
}
