using System;

namespace IxtaVik
{
    /// <summary>
    /// Licensed item of a given licence type.
    /// </summary>
    public interface ITzLicenseItem
    {
        Enum Type { get; }
        bool Licensed { get; }
    }

    /// <summary>
    /// Licence item as the licence server holds it: licence code, restriction count and headers.
    /// </summary>
    public interface ITzServerLicenseItem : ITzLicenseItem, ITzAccessItem
    {
        string Code { get; }
        new bool Licensed { get; set; }
        bool IsRestrictionLicense { get; }
        string[] LicenseHeaders { get; }
        int RestrictionCount { get; }
        void SetRestriction(string code, int restValue);
    }
}
