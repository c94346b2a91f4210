/*
 * Attribute that names a table's modify-date and modify-user fields; both Object arguments are
 * cast to Enum, so a non-enum value throws.
 */
using System;

namespace IxtaVik
{
    public class TzModifyTableAttribute : Attribute
    {
        public readonly Enum ModifyDateField;
        public readonly Enum ModifyUserField;

        public TzModifyTableAttribute(Object modifyDateField, Object modifyUserField)
        {
            ModifyDateField = (Enum)modifyDateField;
            ModifyUserField = (Enum)modifyUserField;
        }
    }
}
