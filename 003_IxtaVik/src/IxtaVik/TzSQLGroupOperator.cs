/*
 * SQL group operators; each keeps the full keyword text and, separately, only its NOT or EXISTS
 * part, which is left empty for plain AND and OR.
 */
namespace IxtaVik
{
    public enum TzSQLGroupOperator
    {
        [AlternateName("AND", "")]
        AND = 0,

        [AlternateName("OR", "")]
        OR,

        [AlternateName("NOT", "NOT")]
        NOT,

        [AlternateName("EXISTS", "EXISTS")]
        EXISTS,

        [AlternateName("AND NOT", "NOT")]
        AND_NOT,

        [AlternateName("OR NOT", "NOT")]
        OR_NOT,

        [AlternateName("AND EXISTS", "EXISTS")]
        AND_EXISTS,

        [AlternateName("OR EXISTS", "EXISTS")]
        OR_EXISTS
    };
}
