/*
 * Describes a field by a name and a TzFieldType, plus optional visibility, symbol limits or a
 * criteria value that supplies SQL. Each constructor asks TzDataColumn.Setup for the CLR type,
 * default value and trim flag that belong to the field type, so those three are never passed in
 * directly. Only the criteria constructor fills SQL and Parameters, taking them from a
 * TzSQLQueryAttribute, and it throws when none is found.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    public class TzFieldAttribute : Attribute
    {

        public readonly string Name;

        /// <summary>
        /// Every constructor reassigns these initial values: most set them again explicitly, and
        /// the criteria constructor either overwrites them with the query's values or throws.
        /// </summary>
        public readonly string SQL = string.Empty;
        public readonly bool SQLVisible = true;

        public readonly System.Type Type;
        public readonly TzFieldType FieldType;
        public readonly object DefValue;
        /// <summary>
        /// Stays null unless the attribute is built from a criteria value, in which case it holds
        /// the list from that value's TzSQLQueryAttribute.
        /// </summary>
        public readonly IList Parameters;

        /// <summary>
        /// Both stay at 0 in the constructors that take no limits, and are stored exactly as given
        /// in the ones that do.
        /// </summary>
        public readonly int MinSymbols;
        public readonly int MaxSymbols;
        public readonly bool UseTrim;

        public TzFieldAttribute(string name, TzFieldType fieldType)
        {
            this.FieldType = fieldType;
            this.Name = name;
            this.SQL = string.Empty;
            this.SQLVisible = true;

            Type type;
            object defValue;
            bool useTrim;
            // Setup derives the column's .NET type, default value and trim flag from FieldType
            // alone.
            TzDataColumn.Setup(this.FieldType, out type, out defValue, out useTrim);
            this.Type = type;
            this.DefValue = defValue;
            this.UseTrim = useTrim;
        }
        public TzFieldAttribute(string name, TzFieldType fieldType, bool sqlVisible)
        {
            this.FieldType = fieldType;
            this.Name = name;
            this.SQL = string.Empty;
            this.SQLVisible = sqlVisible;

            Type type;
            object defValue;
            bool useTrim;
            TzDataColumn.Setup(this.FieldType, out type, out defValue, out useTrim);
            this.Type = type;
            this.DefValue = defValue;
            this.UseTrim = useTrim;
        }

        public TzFieldAttribute(string name, TzFieldType fieldType, int minSymbols, int maxSymbols)
        {
            this.FieldType = fieldType;
            this.Name = name;
            this.SQL = string.Empty;
            this.SQLVisible = true;
            this.MinSymbols = minSymbols;
            this.MaxSymbols = maxSymbols;

            Type type;
            object defValue;
            bool useTrim;
            TzDataColumn.Setup(this.FieldType, out type, out defValue, out useTrim);
            this.Type = type;
            this.DefValue = defValue;
            this.UseTrim = useTrim;
        }
        public TzFieldAttribute(string name, TzFieldType fieldType, int minSymbols, int maxSymbols, bool sqlVisible)
        {
            this.FieldType = fieldType;
            this.Name = name;
            this.SQL = string.Empty;
            this.SQLVisible = sqlVisible;
            this.MinSymbols = minSymbols;
            this.MaxSymbols = maxSymbols;

            Type type;
            object defValue;
            bool useTrim;
            TzDataColumn.Setup(this.FieldType, out type, out defValue, out useTrim);
            this.Type = type;
            this.DefValue = defValue;
            this.UseTrim = useTrim;
        }

        public TzFieldAttribute(string name, TzFieldType fieldType, TzCriteriaFilter criteriaEnum)
        {
            this.FieldType = fieldType;
            this.Name = name;

            Type type;
            object defValue;
            bool useTrim;
            TzDataColumn.Setup(this.FieldType, out type, out defValue, out useTrim);
            this.Type = type;
            this.DefValue = defValue;
            this.UseTrim = useTrim;
            // The criteria value must carry a TzSQLQueryAttribute; its SQL text and parameter list
            // become this field's SQL and Parameters, and SQLVisible is forced to true.
            TzSQLQueryAttribute sqlAttribute = TzAttributProvider.GetSQLQueryAttribute(criteriaEnum);
            if (sqlAttribute != null)
            {
                this.SQL = sqlAttribute.SQL;
                this.SQLVisible = true;
                this.Parameters = sqlAttribute.Parameters;
                return;
            }
            // Reached only when the lookup returns null, so a criteria value without the query
            // attribute makes construction of this attribute fail.
            throw new Exception("TzSQLQueryAttribute");

        }

        /// <summary>
        /// Yields Name alone, so two attributes with the same name print alike.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }

    }
}
