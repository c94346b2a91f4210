/*
 * Builds the column layout and lookup tables for one table enum from attributes read through
 * TzAttributProvider. The table's settings attribute names two enum types. Each value of those
 * types that carries a field attribute becomes a column with a dense 0-based index, and that index
 * ties together Columns, Cells, ItemArray, fieldNameList and the name and enum maps. The filters
 * record which fields are primary, secondary, validated or coincedence fields. Once constructed
 * the object answers lookups by field, hands out negative temporary IDs, and resolves whether
 * fields are linked by walking join and reference attributes recursively.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace IxtaVik
{
    public class TzTableInfo : IComparable
    {
        /// <summary>
        /// Union, built with |=, of every field from both enum lists that has a field attribute and
        /// so a column. FilterPrimary holds those from the filter type, and FilterSecondary those
        /// from the foreign filter type.
        /// </summary>
        public readonly TzFilter Filter;
        public readonly TzFilter FilterPrimary;
        public readonly TzFilter FilterSecondary;
        /// <summary>
        /// Foreign-list fields that carry a validation attribute, whether or not they got a column.
        /// </summary>
        public readonly TzFilter FilterValidation;
        /// <summary>
        /// Fields from either list that carry a coincedence attribute, also independent of having a
        /// column.
        /// </summary>
        public readonly TzFilter FilterCoincedence;
        public readonly Enum Table;
        /// <summary>
        /// AllEnumString and AllStringEnum map both ways between field enum and column name for all
        /// columns; the four Hashtables below split the same pairs by list.
        /// </summary>
        public readonly Dictionary<Enum, string> AllEnumString;
        public readonly Dictionary<string, Enum> AllStringEnum;
        public readonly Hashtable filterEnumString;
        public readonly Hashtable filterStringEnum;
        public readonly Hashtable frnFilterEnumString;
        public readonly Hashtable frnFilterStringEnum;
        /// <summary>
        /// Source for NewID; it counts down from -2, so every ID handed out is negative.
        /// </summary>
        private int idCounter = -2;

        /// <summary>
        /// Columns, Cells and fieldNameList run in column order, and ItemArray[i] holds the default
        /// value of Columns[i]; the two FieldIndex maps give that index i.
        /// </summary>
        public readonly List<TzDataColumn> Columns;
        public readonly object[] ItemArray;
        public readonly List<TzDataCell> Cells;
        public readonly Dictionary<string, int> FieldIndexByName;
        public readonly Dictionary<Enum, int> FieldIndexByEnum;

        /// <summary>
        /// All values of the settings' FilterType and ForeignFilterType enums, including values
        /// that have no field attribute.
        /// </summary>
        public readonly List<Enum> filterEnumList;
        public readonly List<Enum> frnFlterEnumList;
        public readonly List<string> fieldNameList;

        /// <summary>
        /// Counts both enum lists, not the columns. It sizes ItemArray, so when some values lack a
        /// field attribute ItemArray has trailing null slots past Columns.Count. Example: six
        /// filter values, one of them without an attribute, plus two foreign values give
        /// CountFields 8 but only 7 columns.
        /// </summary>
        public readonly int CountFields;

        /// <summary>
        /// The field enums whose column name is clientFID or clientID, userFID, and modifyDate. If
        /// several match, the last one wins; each stays null when none matches.
        /// </summary>
        public readonly Enum enumClientFID;
        public readonly Enum enumUserFID;
        public readonly Enum enumModifyDate;

        /// <summary>
        /// Table-level attributes. settingsAttribute is dereferenced in the constructor and must
        /// exist; modifyTableAttribute may be null, which IsModifyTable reports.
        /// </summary>
        public readonly TzModifyTableAttribute modifyTableAttribute;
        public readonly TzTableSettingsAttribute settingsAttribute;
        public readonly TzTableLicenseAttribute licenseAttribute;
        public readonly TzCoincedenceClassAttribute coincedenceAttribute;

        /// <summary>
        /// Holds an entry for every enum of both lists, with a null value when no field attribute
        /// exists. For a foreign field with a recursive reference it holds the referenced field's
        /// attribute.
        /// </summary>
        public readonly Dictionary<Enum, TzFieldAttribute> FieldAttributes;
        /// <summary>
        /// One entry per foreign enum, null when that enum has no reference attribute.
        /// </summary>
        public readonly Dictionary<Enum, TzReferenceAttribute> ReferenceAttributes;

        /// <summary>
        /// Reads everything from attributes of the table enum and its two field enum types; any
        /// failure is rethrown unchanged.
        /// </summary>
        public TzTableInfo(Enum table)
        {
            try
            {
                // Starts at -1 because every column takes ++i, so the first column gets index 0
                // and the indexes stay dense even when fields are skipped.
                int i = -1;
                this.Table = table;
                this.Filter = TzFilter.EmptyFilter;
                this.FilterPrimary = TzFilter.EmptyFilter;
                this.FilterSecondary = TzFilter.EmptyFilter;
                this.FilterValidation = TzFilter.EmptyFilter;
                this.FilterCoincedence = TzFilter.EmptyFilter;

                settingsAttribute = TzAttributProvider.GetTableSettingsAttribute(table);
                licenseAttribute = TzAttributProvider.GetTableLicenseAttribute(table);
                modifyTableAttribute = TzAttributProvider.GetModifyTableAttribute(table);

                this.filterEnumList = TzAttributProvider.GetEnums(settingsAttribute.FilterType);
                this.frnFlterEnumList = TzAttributProvider.GetEnums(settingsAttribute.ForeignFilterType);
                this.CountFields = this.filterEnumList.Count + this.frnFlterEnumList.Count;
                this.fieldNameList = new List<string>(CountFields);
                this.AllEnumString = new Dictionary<Enum, string>(CountFields);
                this.AllStringEnum = new Dictionary<string, Enum>(CountFields);
                this.Columns = new List<TzDataColumn>(CountFields);
                this.Cells = new List<TzDataCell>(CountFields);
                this.ItemArray = new object[CountFields];
                this.FieldIndexByName = new Dictionary<string, int>(CountFields);
                this.FieldIndexByEnum = new Dictionary<Enum, int>(CountFields);
                this.filterEnumString = new Hashtable(filterEnumList.Count);
                this.filterStringEnum = new Hashtable(filterEnumList.Count);
                this.frnFilterEnumString = new Hashtable(frnFlterEnumList.Count);
                this.frnFilterStringEnum = new Hashtable(frnFlterEnumList.Count);
                FieldAttributes = new Dictionary<Enum, TzFieldAttribute>(this.CountFields);
                ReferenceAttributes = new Dictionary<Enum, TzReferenceAttribute>(this.CountFields);

                #region Filter Fields
                // Filter-list pass: each value with a field attribute becomes a primary column.
                foreach (Enum enumField in filterEnumList)
                {
                    TzFieldAttribute fieldAttribute = TzAttributProvider.GetFieldAttribute(enumField);
                    FieldAttributes.Add(enumField, fieldAttribute);
                    if (fieldAttribute != null)
                    {
                        Filter |= enumField;
                        FilterPrimary |= enumField;
                        TzDataColumn column = new TzDataColumn(enumField, fieldAttribute.Name,
                            fieldAttribute.FieldType, fieldAttribute.Type, fieldAttribute.DefValue,
                            fieldAttribute.MinSymbols, fieldAttribute.MaxSymbols,
                            fieldAttribute.UseTrim, ++i);
                        string strAttributeName = fieldAttribute.Name;
                        fieldNameList.Add(strAttributeName);
                        Columns.Add(column);
                        Cells.Add(new TzDataCell(column));
                        ItemArray[i] = column.DefValue;
                        // Add throws on a duplicate column name or field enum, which aborts the
                        // whole constructor.
                        FieldIndexByName.Add(strAttributeName, i);
                        FieldIndexByEnum.Add(enumField, i);
                        AllEnumString.Add(enumField, strAttributeName);
                        AllStringEnum.Add(strAttributeName, enumField);
                        filterEnumString.Add(enumField, strAttributeName);
                        filterStringEnum.Add(strAttributeName, enumField);
                        if (strAttributeName == "clientFID" || strAttributeName == "clientID")
                            enumClientFID = enumField;
                        if (strAttributeName == "userFID")
                            enumUserFID = enumField;
                        if (strAttributeName == "modifyDate")
                            enumModifyDate = enumField;
                    }
                    // Checked for every value, even for one without a column.
                    TzCoincedenceFieldAttribute coinsidenceAttribute = TzAttributProvider.GetCoincedenceFieldAttribute(enumField);
                    if (coinsidenceAttribute != null)
                        FilterCoincedence |= enumField;
                }
                #endregion

                #region Foreign Filter Fields
                // Foreign-list pass: the same steps as above, marking the fields as secondary.
                foreach (Enum enumForeignField in frnFlterEnumList)
                {
                    TzReferenceAttribute referenceAttribute = TzAttributProvider.GetReferenceAttribute(enumForeignField);
                    TzReferenceAttribute refRecursiveAttribute = TzAttributProvider.GetRecursiveReferenceAttribute(enumForeignField);
                    ReferenceAttributes.Add(enumForeignField, referenceAttribute);
                    // With a recursive reference, the type, default and length limits come from
                    // the referenced field, while the column name comes from the plain reference
                    // attribute.
                    if (refRecursiveAttribute != null)
                    {
                        TzFieldAttribute fieldAttribute = TzAttributProvider.GetFieldAttribute(refRecursiveAttribute.ReferenceEnum);
                        FieldAttributes.Add(enumForeignField, fieldAttribute);
                        if (fieldAttribute != null)
                        {
                            Filter |= enumForeignField;
                            FilterSecondary |= enumForeignField;
                            TzDataColumn column = new TzDataColumn(enumForeignField, referenceAttribute.Name,
                                fieldAttribute.FieldType, fieldAttribute.Type, fieldAttribute.DefValue,
                                fieldAttribute.MinSymbols, fieldAttribute.MaxSymbols,
                                fieldAttribute.UseTrim, ++i);
                            string strRowName = referenceAttribute.Name;
                            fieldNameList.Add(strRowName);
                            Columns.Add(column);
                            Cells.Add(new TzDataCell(column));
                            ItemArray[i] = column.DefValue;
                            FieldIndexByName.Add(strRowName, i);
                            FieldIndexByEnum.Add(enumForeignField, i);
                            AllEnumString.Add(enumForeignField, strRowName);
                            AllStringEnum.Add(strRowName, enumForeignField);
                            frnFilterEnumString.Add(enumForeignField, strRowName);
                            frnFilterStringEnum.Add(strRowName, enumForeignField);
                            if (strRowName == "clientFID" || strRowName == "clientID")
                                enumClientFID = enumForeignField;
                            if (strRowName == "userFID")
                                enumUserFID = enumForeignField;
                            if (strRowName == "modifyDate")
                                enumModifyDate = enumForeignField;
                        }
                    }
                    else
                    {
                        TzFieldAttribute fieldAttribute = TzAttributProvider.GetFieldAttribute(enumForeignField);
                        FieldAttributes.Add(enumForeignField, fieldAttribute);
                        if (fieldAttribute != null)
                        {
                            Filter |= enumForeignField;
                            FilterSecondary |= enumForeignField;
                            TzDataColumn column = new TzDataColumn(enumForeignField, fieldAttribute.Name,
                                fieldAttribute.FieldType, fieldAttribute.Type, fieldAttribute.DefValue,
                                fieldAttribute.MinSymbols, fieldAttribute.MaxSymbols,
                                fieldAttribute.UseTrim, ++i);
                            string strFieldName = fieldAttribute.Name;
                            fieldNameList.Add(strFieldName);
                            Columns.Add(column);
                            Cells.Add(new TzDataCell(column));
                            ItemArray[i] = column.DefValue;
                            FieldIndexByName.Add(strFieldName, i);
                            FieldIndexByEnum.Add(enumForeignField, i);
                            AllEnumString.Add(enumForeignField, strFieldName);
                            AllStringEnum.Add(strFieldName, enumForeignField);
                            frnFilterEnumString.Add(enumForeignField, strFieldName);
                            frnFilterStringEnum.Add(strFieldName, enumForeignField);
                            if (strFieldName == "clientFID" || strFieldName == "clientID")
                                enumClientFID = enumForeignField;
                            if (strFieldName == "userFID")
                                enumUserFID = enumForeignField;
                            if (strFieldName == "modifyDate")
                                enumModifyDate = enumForeignField;
                        }
                    }
                    // Checked for every foreign value, even for one without a column.
                    TzValidationFieldAttribute validationAttribute = TzAttributProvider.GetValidationFieldAttribute(enumForeignField);
                    if (validationAttribute != null)
                        FilterValidation |= enumForeignField;

                    TzCoincedenceFieldAttribute coinsidenceAttribute = TzAttributProvider.GetCoincedenceFieldAttribute(enumForeignField);
                    if (coinsidenceAttribute != null)
                        FilterCoincedence |= enumForeignField;
                }
                #endregion

                Filter.ReadOnly = true;
                FilterPrimary.ReadOnly = true;
                FilterSecondary.ReadOnly = true;
                FilterValidation.ReadOnly = true;
                FilterCoincedence.ReadOnly = true;

                coincedenceAttribute = TzAttributProvider.GetCoincedenceClassAttribute(table);
            }
            catch (Exception)
            {
                throw;
            }
        }

        public string TableName
        {
            get { return settingsAttribute.Name; }
        }

        public TzTableSettingsAttribute Settings
        {
            get { return settingsAttribute; }
        }

        public TzTableLicenseAttribute TableLicense
        {
            get { return licenseAttribute; }
        }

        /// <summary>
        /// Returns null rather than throwing when the field has no column in this table.
        /// </summary>
        public TzDataColumn this[Enum fieldEnum]
        {
            get
            {
                if (FieldIndexByEnum.ContainsKey(fieldEnum))
                    return Columns[FieldIndexByEnum[fieldEnum]];
                else
                    return null;
            }
        }

        /// <summary>
        /// Same lookup by column name, using the dictionary's default case-sensitive comparer.
        /// </summary>
        public TzDataColumn this[string fieldName]
        {
            get
            {
                if (FieldIndexByName.ContainsKey(fieldName))
                    return Columns[FieldIndexByName[fieldName]];
                else
                    return null;
            }
        }

        public bool IsModifyTable
        {
            get { return this.modifyTableAttribute != null; }
        }

        /// <summary>
        /// Returns the current counter, then decrements it: successive calls give -2, -3, -4,
        /// counted separately for each TzTableInfo instance.
        /// </summary>
        public int NewID()
        {
            int res = idCounter;
            idCounter--;
            return res;
        }

        /// <summary>
        /// Returns the first field, in Filter's enumeration order, that IsLinkedTo reports as
        /// linked to fieldEnum, or null when none is linked.
        /// </summary>
        public Enum GetLinkedField(Enum fieldEnum)
        {
            foreach (Enum enumField in Filter)
                if (IsLinkedTo(enumField, fieldEnum))
                    return enumField;
            return null;
        }

        public bool IsPrimaryField(Enum enumField)
        {
            return this.FilterPrimary.Contains(enumField);
        }

        public bool IsSecondaryField(Enum enumField)
        {
            return this.FilterSecondary.Contains(enumField);
        }

        #region IComparable Members

        /// <summary>
        /// Orders tables by TableName using string.CompareTo, which is culture-sensitive. Anything
        /// that is not a TzTableInfo, null included, gives -1.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            TzTableInfo table = obj as TzTableInfo;
            if (table != null)
                return this.TableName.CompareTo(table.TableName);
            else
                return -1;
        }

        /// <summary>
        /// Starts a fresh visited set for each query, so the recursive walk ends even when join or
        /// reference attributes form a cycle.
        /// </summary>
        public static bool IsLinkedTo(Enum enumFiled, Enum etalonFiled)
        {
            Hashtable htCheckedFields = new Hashtable();
            return IsLinkedTo(enumFiled, etalonFiled, htCheckedFields);
        }

        /// <summary>
        /// Depth-first walk over join and reference attributes. Reaching etalonFiled as a node is
        /// not enough: true comes only when a join attribute's info for etalonFiled has a keyEnum
        /// equal to it. A field already in the visited set returns false, so each field is expanded
        /// at most once per query.
        /// </summary>
        private static bool IsLinkedTo(Enum enumFiled, Enum etalonFiled, Hashtable htCheckedFields)
        {
            if (htCheckedFields.Contains(enumFiled))
                return false;
            htCheckedFields.Add(enumFiled, enumFiled);

            TzJoinAttribute joinAttribute = TzAttributProvider.GetJoinAttribute(enumFiled);

            if (joinAttribute != null)
            {
                // сначала проверяем, какой повем ключ в текущем классе, может связан с давно искомым ключем
                TzReferenceInfo refr = joinAttribute.GetInfo(etalonFiled);
                if (refr != null)
                {   // если ключ таки связан с давно искомым, выходим
                    if (refr.keyEnum.Equals(etalonFiled))
                        return true;
                }

                // рекурсивный спуск по ключам класса, с которым это поле связано;
                // если ключи того класса связаны с давно искомым, выходим
                if (refr != null
                    && IsLinkedTo(refr.keyEnum, etalonFiled, htCheckedFields))
                    return true;

                // если текущее поле связано и с другими классами по FK - смотрим и там
                Enum[] classKeys = joinAttribute.GetReferenceEnums();
                // After the info key, each reference enum of the join attribute is tried in turn,
                // and the first that links wins.
                foreach (Enum enumKey in classKeys)
                    if (IsLinkedTo(enumKey, etalonFiled, htCheckedFields))
                        return true;
            }
            // A plain reference attribute is followed last, into the field it references.
            TzReferenceAttribute referenceAttribute = TzAttributProvider.GetReferenceAttribute(enumFiled);
            if (referenceAttribute != null)
                return IsLinkedTo(referenceAttribute.ReferenceEnum, etalonFiled, htCheckedFields);
            return false;
        }
        #endregion
    }
}
