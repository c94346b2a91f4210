namespace IxtaVik
{
    /// <summary>
    /// Глобальные фильтры выбора инвойсов
    /// </summary>
    public enum TzInvoiceTypeFilter
    {
        /// <summary>
        /// Zero selects every invoice type.
        /// </summary>
        All = 0 ,
        Sales=1,
        CreditNote=2,
        Purchase=3,
        DebitNote=4,         
    } 
}
