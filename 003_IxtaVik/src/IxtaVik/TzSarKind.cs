/*
 * Combinable rights-kind flags with localization ids; UserRights and ClientRights together equal
 * 3.
 */
using System;

namespace IxtaVik
{
    [Flags]
    public enum TzSarKind
    {
        [TzLocalization(534250, "None")]
        None = 0,

        [TzLocalization(534251, "User Rights")]
        UserRights = 1 << 0,

        [TzLocalization(534252, "Client Rights")]
        ClientRights = 1 << 1
    };
}
