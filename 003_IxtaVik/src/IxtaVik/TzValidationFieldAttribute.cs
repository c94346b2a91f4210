/*
 * Validation marker attributes: a plain field marker, a switch for inclusion in validation, and a
 * redirect that names another field to validate or sets a use-default flag.
 */
using System;

namespace IxtaVik
{
    public class TzValidationFieldAttribute : Attribute
    {
        public TzValidationFieldAttribute()
        {
        }
    }

    public class TzValidationSettingsAttribute : Attribute
    {
        /// <summary>
        /// Starts true but is always replaced by the constructor argument.
        /// </summary>
        public readonly bool UseInValidation = true;
        public TzValidationSettingsAttribute(bool useInValidation)
        {
            UseInValidation = useInValidation;
        }
    }

    public class TzValidationRedirectFieldAttribute : Attribute
    {
        public readonly Enum ValidateField;
        public readonly bool UseDefault;
        /// <summary>
        /// Stays true unless the two-flag constructor sets it.
        /// </summary>
        public readonly bool Validatable = true;
        public TzValidationRedirectFieldAttribute(Object valiadteField)
        {
            // The as-cast leaves ValidateField null for a non-enum argument instead of throwing.
            ValidateField = valiadteField as Enum;
            UseDefault = false;
        }

        public TzValidationRedirectFieldAttribute(bool useDefault)
        {
            ValidateField = null;
            UseDefault = useDefault;            
        }

        public TzValidationRedirectFieldAttribute(bool useDefault, bool validatable)
        {
            ValidateField = null;
            UseDefault = useDefault;
            Validatable = validatable;
        }
    }
}
