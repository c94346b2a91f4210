/*
 * Standing-order periods, numbered 0 to 4, whose localization ids are 534600 plus the value, so
 * Yearly, 4, uses 534604.
 */
using System;

namespace IxtaVik
{
    public enum TzStandingOrderPeriod
    {
        [TzLocalization(534600, "Weekly")]
        Weekly = 0,

        [TzLocalization(534601, "Monthly")]
        Monthly = 1,

        [TzLocalization(534602, "Quarterly")]
        Quarterly = 2,

        [TzLocalization(534603, "Half-Yearly")]
        HalfYearly = 3,

        [TzLocalization(534604, "Yearly")]
        Yearly = 4,
    };
}
