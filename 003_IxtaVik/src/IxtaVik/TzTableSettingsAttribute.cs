/*
 * Attribute that describes a table: its name, its filter and foreign filter types, its key enum, a
 * virtual flag and its ident fields. The key enum's short name is computed once at construction
 * through the attribute provider.
 */
using System;

namespace IxtaVik
{
    public class TzTableSettingsAttribute : Attribute
    {
        public readonly string Name;
        public readonly Type FilterType;
        public readonly Type ForeignFilterType;
        public readonly Enum KeyEnum;
        public readonly bool IsVirtual;
        public readonly object[] IdentFields;
        public readonly string KeyEnumName;

        public TzTableSettingsAttribute(bool isVirtual, string Name, Type FilterType, Type ForeignFilterType, Object KeyEnum)
        {
            this.Name = Name;
            this.FilterType = FilterType;
            this.ForeignFilterType = ForeignFilterType;
            this.KeyEnum = (Enum)KeyEnum;
            // Without explicit ident fields, the key enum becomes the only ident field.
            this.IdentFields = new object[] { this.KeyEnum };
            this.IsVirtual = isVirtual;
            KeyEnumName = TzAttributProvider.GetShortName(this.KeyEnum);
        }

        public TzTableSettingsAttribute(bool isVirtual, string Name, Type FilterType, Type ForeignFilterType, Object KeyEnum, params object[] identFields)
        {
            this.Name = Name;
            this.FilterType = FilterType;
            this.ForeignFilterType = ForeignFilterType;
            this.KeyEnum = (Enum)KeyEnum;
            // The array is stored as passed, so the key enum is an ident field only if it is
            // listed among them.
            this.IdentFields = identFields;
            this.IsVirtual = isVirtual;
            this.KeyEnumName = TzAttributProvider.GetShortName(this.KeyEnum);
        }

		public override string ToString()
		{
			return Name;
		}
    }
}
