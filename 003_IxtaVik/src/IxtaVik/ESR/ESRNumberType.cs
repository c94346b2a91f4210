namespace IxtaVik.ESR
{
    /// <summary>
    /// ESR reference number kinds; the value is the length of the reference number.
    /// </summary>
    public enum ESRNumberType
    {
        ESR15 = 15,
        ESR16 = 16,
        ESR27 = 27
    }
}
