namespace IxtaVik
{
    /// <summary>
    /// Перечисление полей по которым можно сортировать фактуры
    /// </summary>
    public enum TzInvoiceReportOrder
    {
        /// <summary>
        /// Zero means no sort order.
        /// </summary>
        None=0,
        PartyNum = 1,
        PartyShortName = 2,
        PartyFreeNum = 3       
    }
}
