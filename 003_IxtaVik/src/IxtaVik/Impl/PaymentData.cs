/*
 * Base for payment data sets: each subclass reports a fixed PAYMENT_DATA_TYPE, and Records holds
 * whatever list reference is assigned, unchecked.
 */
using System.Collections;

namespace IxtaVik.Impl
{
    internal enum PAYMENT_DATA_TYPE
    {
        DTA,
        ESR,
        LSV
    }

    internal abstract class PaymentData
    {
        protected IList records;

        public abstract PAYMENT_DATA_TYPE Type
        {
            get;
        }

        public IList Records
        {
            set { records = value; }

            get { return records; }
        }
    }
}
