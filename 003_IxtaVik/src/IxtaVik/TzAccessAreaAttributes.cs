/*
 * Two attributes build a TzSarGroup or a TzSarInfo from their constructor arguments and expose it
 * as a readonly field, so code that reads the attribute by reflection gets that fixed value.
 */
using System;

namespace IxtaVik
{
    public class TzGroupAccessAreaAttribute : Attribute
    {
        public readonly TzSarGroup sarGroup;

        public TzGroupAccessAreaAttribute(TzGroupAccessArea groupArea, int imageIndex)
        {
            sarGroup = new TzSarGroup(groupArea, imageIndex);
        }

    }

    public class TzAccessAreaAttribute : Attribute
    {
        public readonly TzSarInfo sarInfo;

        public TzAccessAreaAttribute(TzGroupAccessArea groupAccessArea, TzAccessArea area, TzAccessModule module, TzSarKind kind)
        {
            sarInfo = new TzSarInfo(groupAccessArea, area, module, kind);
        }

    }
}
