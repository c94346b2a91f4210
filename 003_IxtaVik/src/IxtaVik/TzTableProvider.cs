/*
 * Builds and indexes TzTableInfo metadata for every value of a table enum type and exposes one
 * shared provider. The static Instance is created for TzTable when the class is first used, and
 * CreateInstance replaces it with a provider for another enum type. Lookups go by table name or by
 * enum. FindTableInfoByFilter maps a field enum to the table whose filter types declare it and
 * caches each answer.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik
{
    public class TzTableProvider
    {
        public readonly Type tableEnumType;
        /// <summary>
        /// Replaced wholesale by CreateInstance; code still holding the old reference keeps using
        /// the old provider.
        /// </summary>
        public static TzTableProvider Instance = new TzTableProvider(typeof(TzTable));

        public readonly Dictionary<string, TzTableInfo> dictTablesByString;
        public readonly Dictionary<Enum, TzTableInfo> dictTablesByEnum;
        public readonly Dictionary<Enum, string> dictEnumString;
        public readonly Dictionary<Enum, TzTableInfo> dictFindByFilter;
        public readonly Dictionary<string, Enum> dictStringEnum;
        public readonly List<Enum> enumList;
        public readonly List<TzTableInfo> tableInfoList;

        /// <summary>
        /// Both indexers return null for an unknown table, whereas GetTableEnum and GetTableName
        /// throw KeyNotFoundException.
        /// </summary>
        public TzTableInfo this[string tableName]
        {
            get
            {
                if (dictTablesByString.ContainsKey(tableName))
                    return dictTablesByString[tableName];
                else
                    return null;
            }
        }

        public TzTableInfo this[Enum tableEnum]
        {
            get
            {
                if (dictTablesByEnum.ContainsKey(tableEnum))
                    return dictTablesByEnum[tableEnum];
                else
                    return null;
            }
        }

        protected TzTableProvider(Type tableEnumType)
        {
            this.tableEnumType = tableEnumType;
            this.enumList = TzAttributProvider.GetEnums(tableEnumType);
            int count = enumList.Count;
            this.tableInfoList = new List<TzTableInfo>(count);
            this.dictTablesByString = new Dictionary<string, TzTableInfo>(count);
            this.dictTablesByEnum = new Dictionary<Enum, TzTableInfo>(count);
            this.dictEnumString = new Dictionary<Enum, string>(count);
            this.dictStringEnum = new Dictionary<string, Enum>(count);
            this.dictFindByFilter = new Dictionary<Enum, TzTableInfo>();

            // One TzTableInfo per enum value. Two tables with the same TableName make Add throw
            // and stop construction.
            foreach (Enum enumValue in enumList)
            {
                TzTableInfo info = new TzTableInfo(enumValue);
                tableInfoList.Add(info);
                this.dictTablesByString.Add(info.TableName, info);
                this.dictTablesByEnum.Add(enumValue, info);
                this.dictEnumString.Add(enumValue, info.TableName);
                this.dictStringEnum.Add(info.TableName, enumValue);
            }
        }

        public static void CreateInstance(Type tableEnumType)
        {
            Instance = new TzTableProvider(tableEnumType);
        }

        public bool ContainTable(string tableName)
        {
            return dictTablesByString.ContainsKey(tableName);
        }

        public Enum GetTableEnum(string tableName)
        {
            return dictStringEnum[tableName];
        }

        public string GetTableName(Enum tableEnum)
        {
            return dictEnumString[tableEnum];
        }

        /// <summary>
        /// Compares the enum's runtime type with each table's FilterType and ForeignFilterType, and
        /// the first table in enum order wins. The cache is keyed by enum value, so each distinct
        /// value scans the tables once, and a miss is cached as null too.
        /// </summary>
        public TzTableInfo FindTableInfoByFilter(Enum refEnum)
        {
            TzTableInfo tableInfo = null;
            bool hasCustomFilterEnum = true; ;
            if (dictFindByFilter.ContainsKey(refEnum))
                tableInfo = dictFindByFilter[refEnum];
            else
                hasCustomFilterEnum = false;
            if (!hasCustomFilterEnum)
            {
                foreach (TzTableInfo table in this.tableInfoList)
                {
                    Type filterType = table.settingsAttribute.FilterType;
                    Type frnFilterType = table.settingsAttribute.ForeignFilterType;
                    if (refEnum.GetType() == filterType ||
                        refEnum.GetType() == frnFilterType)
                    {
                        tableInfo = table; break;
                    }
                }
                dictFindByFilter.Add(refEnum, tableInfo);
            }
            return tableInfo;
        }
    }
}
