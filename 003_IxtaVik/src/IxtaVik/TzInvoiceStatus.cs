namespace IxtaVik
{
    /// <summary>
    /// Перечисление флагов статуса инвойсов при проверке
    /// </summary>
    public enum TzInvoiceStatus : byte
    {
        /// <summary>
        /// The error values are single bits, so several can be ORed into one status.
        /// </summary>
        OK                     = 0x0,
        /// <summary>
        /// All bits set.
        /// </summary>
        INVALID                = 0xFF,
        INVALID_PARTY_NUM      = 0x1,
        INVALID_INVOICE_NUM    = 0x2,
        INVALID_FREE_PARTY_NUM = 0x4,
        INVALID_FREE_INVOICE_NUM = 0x8,
        INVALID_REFERENCE_NUM  = 0x10,
    }
}
