using System;

using System.Collections;

namespace IxtaVik.Impl
{
	internal class LSVPaymentData : PaymentData
	{
		/// <summary>
		/// Keeps the given list as is.
		/// </summary>
		public LSVPaymentData(IList records)
		{
			Records = records;
		}

	    public override PAYMENT_DATA_TYPE Type
	    {
		    get { return PAYMENT_DATA_TYPE.LSV; }
	    }
    }
}
