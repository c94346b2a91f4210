/*
 * Lists VAT groups as None plus numbered g_ members, with values rising by one in declaration
 * order from 0.
 */
namespace IxtaVik
{
    /// <summary>
    /// Specifies the VAT group
    /// </summary>
    public enum TzVatGroup
    {
        None = 0,
        g_010 = 1,
        g_020 = 2,
        g_040 = 3,
        g_042 = 4,
        g_043 = 5,
        g_044 = 6,
        g_045 = 7,
        g_070 = 8,
        /// <summary>
        /// Each _SPEC member follows its base code with the next value; for example, g_070 is 8 and
        /// g_070_SPEC is 9.
        /// </summary>
        g_070_SPEC = 9,
        g_071 = 10,
        g_071_SPEC = 11,
        g_074 = 12,
        g_074_SPEC = 13,
        g_090 = 14,
        g_090_SPEC = 15,
        g_110 = 16,
        g_111 = 17,
        g_130 = 18,
    }
}
