/*
 * Payment record subclass whose transaction type is always TA_890; its constructor adds nothing to
 * the base.
 */
using IxtaVik;

namespace IxtaVik.Impl
{
    public class TA890PaymentRecord : PaymentRecord
    {
        public override TRANSACTION_TYPE TransactionType
        {
            get { return TRANSACTION_TYPE.TA_890; }
        }

        public TA890PaymentRecord() 
            : base()
        {
        }
    }
}
