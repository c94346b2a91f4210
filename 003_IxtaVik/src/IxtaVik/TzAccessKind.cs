/*
 * Three kinds: NONE is 0, so default(TzAccessKind) is NONE; then GROUP, ITEM.
 */
namespace IxtaVik
{
    public enum TzAccessKind
    {
        NONE = 0,
        GROUP = 1,
        ITEM = 2
    }
}
