/*
 * Links a named reference to a join enum value and a referenced enum value, with optional SQL
 * text; ToString yields the name.
 */
using System;

namespace IxtaVik
{
    public class TzReferenceAttribute : Attribute 
    {
        public readonly string Name;
        public readonly string SQL;
        public readonly Enum JoinEnum;
        public readonly Enum ReferenceEnum;

        public TzReferenceAttribute(string name, object joinEnum,object refEnum)
        {
            Name=name;
            SQL = null;
            // Both arguments arrive as object and are cast to Enum, so a non-enum argument throws
            // InvalidCastException here; SQL stays null with this constructor.
            this.JoinEnum=(Enum)joinEnum;
            this.ReferenceEnum=(Enum)refEnum;
        }
        public TzReferenceAttribute(string name, string sql,object joinEnum,object refEnum)
        {
            Name=name;
            SQL=sql;
            this.JoinEnum=(Enum)joinEnum;
            this.ReferenceEnum=(Enum)refEnum;
        }

        public override string ToString()
        {
            return Name;
        }

    }
}
