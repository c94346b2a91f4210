namespace IxtaVik
{
    /// <summary>
    /// Перечисление используемое при загрузке шаблона для идентификации загруженного файла(представляемых джокеров)
    /// </summary>
    public enum TzJokerType
    {
        /// <summary>
        /// Numbering starts at 1; the members after it count on from there.
        /// </summary>
        Invoice=1,
        Payment,
        PaymentRun,
        ESR,
        DTA,
        EZAG,
        LSV,
    }
}
