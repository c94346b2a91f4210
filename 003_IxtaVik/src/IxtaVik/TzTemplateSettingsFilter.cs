using System;

namespace IxtaVik
{
    /// <summary>
    /// Contains containst for filter names of template settings table
    /// </summary>
    [TzSetupTable(TzTable.TemplateSettings)]
    public enum TzTemplateSettingsFilter
    {
        [TzField("templateSettingsID", TzFieldType.Guid)]
        templateSettingsID = 0,
        [TzField("typeFID", TzFieldType.Integer0)]
        typeFID = 1,
        [TzField("name", TzFieldType.String, 1, 128)]
        name = 2,
        [TzField("body", TzFieldType.String)]
        body = 3
    }

    /// <summary>
    /// Return name of template settings
    /// </summary>
    /// <param name="settings">Template settings object</param>
    /// <returns>Settings name</returns>
    public delegate string TzTemplateSettingsNameEventHandler(TzTemplateSettings settings);
    /// <summary>
    /// Specifies the type of template settings
    /// </summary>
    public enum TzTemplateSettingsType
    {
        /// <summary>
        /// None is -1, so default(TzTemplateSettingsType) and an unassigned field of this type
        /// equal Import, not None. Test for None explicitly.
        /// </summary>
        None = -1,
        Import = 0,
        Export = 1
    }
}
