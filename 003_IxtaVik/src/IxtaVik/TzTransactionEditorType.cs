namespace IxtaVik
{
    /// <summary>
    /// Specified type of the transaction editor
    /// </summary>
    public enum TzTransactionEditorType
    {
        /// <summary>
        /// None
        /// </summary>
        None = 0,
        /// <summary>
        /// Simple transaction editor
        /// </summary>
        SimpleTransaction = 1,
        /// <summary>
        /// Compound transaction editor
        /// </summary>
        CompoundTransaction = 2,
        /// <summary>
        /// Money transaction editor
        /// </summary>
        MoneyTransaction = 3,
        /// <summary>
        /// Sales invoice editor
        /// </summary>
        SalesInvoice = 4,
        /// <summary>
        /// Purchase invoice editor 
        /// </summary>
        PurchaseInvoice = 5,
        /// <summary>
        /// Debit note editor
        /// </summary>
        DebitNote = 6,
        /// <summary>
        /// Credit note editor
        /// </summary>
        CreditNote = 7,
        /// <summary>
        /// Debtor payment 
        /// </summary>
        DebtorPayment = 8,
        /// <summary>
        /// Creditor payment
        /// </summary>
        CreditorPayment = 9,
        /// <summary>
        /// Debtor payment run
        /// </summary>
        DebtorPaymentRun = 10,
        /// <summary>
        /// Creditor payment run
        /// </summary>
        CreditorPaymentRun = 11,
        /// <summary>
        /// Payment ESR
        /// </summary>
        PaymentESR = 12,
    }
}
