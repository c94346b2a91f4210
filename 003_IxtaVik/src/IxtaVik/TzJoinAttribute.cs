/*
 * Declares join references to other tables as a list of key enums with optional table prefixes.
 * The constructors only fill the list; the getters read it in insertion order and resolve each
 * enum to its table through the table provider singleton. GetInfo returns a TzReferenceInfo record
 * for the entry that matches a requested table.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    public class TzJoinAttribute : Attribute
    {
        /// <summary>
        /// Holds one entry per key enum passed to a constructor, in the order passed.
        /// </summary>
        List<Data> dataList = new List<Data>();
        /// <summary>
        /// Stays Abort unless a constructor that takes a constraint overrides it; the params form
        /// always keeps Abort.
        /// </summary>
        public readonly TzRemoveConstraint Constraint = TzRemoveConstraint.Abort;

        /// <summary>
        /// Each Object argument is cast to Enum, so a non-enum value throws InvalidCastException
        /// when the attribute is instantiated.
        /// </summary>
        public TzJoinAttribute(Object keyEnum)
        {
            Add((Enum)keyEnum, string.Empty);
        }

        public TzJoinAttribute(Object keyEnum, TzRemoveConstraint constraint)
        {
            Add((Enum)keyEnum, string.Empty);            
            Constraint = constraint;
        }

        public TzJoinAttribute(Object keyEnum, string tablePreffix)
        {
            Add((Enum)keyEnum, tablePreffix);
        }

        public TzJoinAttribute(Object keyEnum, string tablePreffix, TzRemoveConstraint constraint)
        {
            Add((Enum)keyEnum, tablePreffix);
            Constraint = constraint;
        }

        /// <summary>
        /// Every element gets an empty prefix, and each one must be an Enum or the foreach cast
        /// throws.
        /// </summary>
        public TzJoinAttribute(params Object[] keyEnums)
        {
            foreach (Enum keyEnum in keyEnums)
            {
                Add(keyEnum, string.Empty);
            }
        }

        private void Add(Enum keyEnum, string tablePreffix)
        {
            dataList.Add(new Data(keyEnum, tablePreffix));
        }

        public Enum[] GetReferenceTables()
        {
            Enum[] rtn = new Enum[dataList.Count];
            for (int i = 0; i < dataList.Count; i++)
            {
                // Maps each key enum to its owning table, so the result lines up index by index
                // with GetReferenceEnums.
                rtn[i] = TzTableProvider.Instance.FindTableInfoByFilter(dataList[i].keyEnum).Table;
            }
            return rtn;
        }

        public Enum[] GetReferenceEnums()
        {
            Enum[] rtn = new Enum[dataList.Count];
            for (int i = 0; i < dataList.Count; i++)
            {
                rtn[i] = dataList[i].keyEnum;
            }
            return rtn;
        }

        public TzReferenceInfo GetInfo(Enum refEnum)
        {
            // Finds the requested enum's table and returns info for the first list entry on that
            // same table. If two entries share a table, only the first is reported; if none match,
            // the result is null.
            TzTableInfo info = TzTableProvider.Instance.FindTableInfoByFilter(refEnum);
            foreach (Data data in dataList)
            {
                TzTableInfo findInfo = TzTableProvider.Instance.FindTableInfoByFilter(data.keyEnum);             
                if (info.Table == findInfo.Table)
                {
                    // The entry counts as foreign when its enum type equals the ForeignFilterType
                    // declared in that table's settings.
                    bool isForeign = (data.keyEnum.GetType() == findInfo.settingsAttribute.ForeignFilterType);
                    return new TzReferenceInfo(data.keyEnum, findInfo.Table, TzTableProvider.Instance.GetTableName(findInfo.Table), data.tablePreffix, isForeign);
                }
            }

            return null;
        }

        internal class Data
        {
            public readonly Enum keyEnum;
            public readonly string tablePreffix;

            public Data(Enum keyEnum, string tablePreffix)
            {
                this.keyEnum = keyEnum;
                this.tablePreffix = tablePreffix;
            }
        }
    }

    /// <summary>
    /// Referenz Info
    /// </summary>
    public class TzReferenceInfo
    {
        public readonly Enum keyEnum;
        public readonly Enum keyTable;
        public readonly string tableName;
        public readonly string tablePreffix;
        public readonly bool isForeign;

        public TzReferenceInfo(Enum keyEnum, Enum keyTable, string tableName, string tablePreffix, bool isForeign)
        {
            this.keyEnum = keyEnum;
            this.keyTable = keyTable;
            this.tableName = tableName;
            this.tablePreffix = tablePreffix;
            this.isForeign = isForeign;
        }
    }
}
