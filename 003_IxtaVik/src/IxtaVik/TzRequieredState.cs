/*
 * Required-state values with display text; both sets every bit, so it includes the optional and
 * requiered bits.
 */
using System;

namespace IxtaVik
{
    public enum TzRequieredState : uint
    {
        [TzText("none")]
        none = 0,

        [TzText("opt.")]
        optional = 1 << 0,

        [TzText("req.")]
        requiered = 1 << 1,

        [TzText("opt./req.")]
        both = UInt32.MaxValue
    }
}
