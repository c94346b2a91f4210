using System;

namespace IxtaVik
{
    /// <summary>
    /// Zeigt an, dass gespeicherte Werte im Feld im DefaultFile gespeichert werden sollen
    /// </summary>
    public class TzDefaultFieldAttribute : Attribute
    {
        public TzDefaultFieldAttribute()
        {
        }
    }

    /// <summary>
    /// Zeigt an, ob der Wert im Field beim Exportieren verwendet wird.
    /// </summary>
    public class TzExportFieldAttribute : Attribute
    {
        public readonly TzExportFieldKind ExportKind;
        public TzExportFieldAttribute()
        {
            ExportKind = TzExportFieldKind.Exportable;
        }

        /// <summary>
        /// Throws InvalidCastException when the argument is not a TzExportFieldKind.
        /// </summary>
        public TzExportFieldAttribute(Object exportKind)
        {
            ExportKind = (TzExportFieldKind)exportKind;
        }
    }

    /// <summary>
    /// Zeigt an, das Feld bzw. der Inhalt im Feld Sicherheitsrelevant ist.
    /// </summary>
    public class TzSecurityFieldAttribute : Attribute
    {
        public TzSecurityFieldAttribute()
        {
        }
    }
}
