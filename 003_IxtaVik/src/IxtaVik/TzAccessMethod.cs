namespace IxtaVik
{
    /// <summary>
    /// Byte bit values that combine by OR: SELECT | UPDATE = 5, all four = 15.
    /// </summary>
    public enum TzAccessMethod : byte
    {
        NONE = 0,
        SELECT = 1,
        INSERT = 2,
        UPDATE = 4,
        DELETE = 8
    }
}
