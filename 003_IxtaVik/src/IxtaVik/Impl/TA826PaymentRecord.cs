/*
 * Holds the ESR reference number and check digit of a TA826 record as plain strings, stored and
 * returned without any validation or formatting.
 */
namespace IxtaVik.Impl
{
	/// <summary>
	/// an implementation of the TA826 record of an ESR file.
	/// </summary>
	public class TA826PaymentRecord : PaymentRecord
    {
	    #region fields 

	    private string referenceNumberESR;
	    private string checkDigitESR;
	    #endregion

        #region properties

        /// <summary>
        /// Constant for this class; it never depends on the stored ESR fields.
        /// </summary>
        public override TRANSACTION_TYPE TransactionType
        {
            get {return TRANSACTION_TYPE.TA_826;}
        }

	    public string ESRReferenceNumber
	    {
		    get { return referenceNumberESR; }
		    set { referenceNumberESR = value; }
	    }	
	
	    public string ESRCheckDigit
	    {
		    get { return checkDigitESR; }
		    set { checkDigitESR = value; }
	    }	
	
	    #endregion
    }
}
