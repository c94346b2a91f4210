namespace IxtaVik
{
    /// <summary>
    /// Варианты выбора инвойсов
    /// </summary>
    public enum TzInvoiceSelectEnum
    {
        /// <summary>
        /// Все инвойсы
        /// </summary>
        All=0,
        /// <summary>
        /// не подтвержденные, открытые инвойсы
        /// </summary>
        NotConfirmedOpen=1,
        /// <summary>
        /// подтвержденные, открытые инвойсы
        /// </summary>
        ConfirmedOpen=2,
        /// <summary>
        /// не подтвержденные + подтвержденные + не открытые инвойсы
        /// </summary>
        WholeClient=3,
    }
}
