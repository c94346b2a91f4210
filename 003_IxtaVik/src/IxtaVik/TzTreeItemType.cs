/*
 * Lists kinds of account tree item; every member except None carries a TzLocalizationAttribute
 * with a number and an English text.
 */
namespace IxtaVik
{
    /// <summary>
    /// Specify the type of account tree item
    /// </summary>
    public enum TzTreeItemType
    {
        /// <summary>
        /// none
        /// </summary>
        None = 0,
        /// <summary>
        /// The localization numbers run from 22001 to 22007 but not in member order: Account is
        /// 22001, AccountCopy is 22002 and Comment is 22004.
        /// </summary>
        [TzLocalizationAttribute(22001, "Account")]
        Account = 1,

        [TzLocalizationAttribute(22003, "Account Group")]
        AccountGroup = 2,

        [TzLocalizationAttribute(22005, "Counter")]
        Counter = 3,

        [TzLocalizationAttribute(22006, "Mirror Account")]
        AccountMirror = 4,

        [TzLocalizationAttribute(22002, "Account Copy")]
        AccountCopy = 5,

        [TzLocalizationAttribute(22007, "Result")]
        Result = 6,

        [TzLocalizationAttribute(22004, "Commentary Line")]
        Comment = 7,
    }
}
