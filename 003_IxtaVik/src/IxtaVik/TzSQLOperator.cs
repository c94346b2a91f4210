/*
 * Comparison operators, each paired with its SQL text; NONE has empty text.
 */
namespace IxtaVik
{
    public enum TzSQLOperator
    {
        [IxtaVik.Name("")]
        NONE = 0,

        [IxtaVik.Name("=")]
        EQUAL,

        [IxtaVik.Name("!=")]
        NOT_EQUAL,

        [IxtaVik.Name("<")]
        LESS,

        [IxtaVik.Name("<=")]
        LESS_EQUAL,

        [IxtaVik.Name(">")]
        MORE,

        [IxtaVik.Name(">=")]
        MORE_EQUAL,

        [IxtaVik.Name("IN")]
        IN,

        [IxtaVik.Name("NOT IN")]
        NOT_IN,

        [IxtaVik.Name("LIKE")]
        LIKE,

        /// <summary>
        /// LIKE_ESCAPE and LIKE_ESCAPE_CS share LIKE's text, so the text alone cannot tell these
        /// three apart and the enum value must.
        /// </summary>
        [IxtaVik.Name("LIKE")]
        LIKE_ESCAPE,

        [IxtaVik.Name("LIKE")]
        LIKE_ESCAPE_CS
    };
}
