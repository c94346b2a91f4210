/*
 * Wraps an already parsed list of DTA records as payment data whose Type always reports
 * PAYMENT_DATA_TYPE.DTA.
 */
using System.Collections;

namespace IxtaVik.Impl
{
    internal class DTAPaymentData : PaymentData
    {
        public DTAPaymentData(IList records)
        {
            Records = records;
        }

        public override PAYMENT_DATA_TYPE Type
        {
            get
            {
                return (PAYMENT_DATA_TYPE.DTA);
            }
        }
    }
}
