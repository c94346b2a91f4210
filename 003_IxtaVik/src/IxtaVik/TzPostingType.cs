/*
 * Numbers posting types from None = 0 to Difference = 7, matching the postingTypeFID description
 * in TzPostingFilter.
 */
namespace IxtaVik
{
    /// <summary>
    /// Summary description for TzPostingType.
    /// </summary>
    public enum TzPostingType
    {
        None = 0,
        Compound, // = 1
        Invoice, //= 2
        Payment, // = 3
        WriteOff, // = 4
        Discount, // = 5,
        Fee, // = 6,
        Difference, // = 7
    }
}
