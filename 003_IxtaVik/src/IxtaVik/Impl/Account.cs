/*
 * Carries bank account details (account number, clearing number, an IBAN flag and four address
 * lines) as plain get/set properties with no checks, plus a text form listing every value.
 */
namespace IxtaVik.Impl
{
    public class Account
    {
        private string accountNumber;
        private string clearingNumber;
        /// <summary>
        /// Set independently of AccountNumber; nothing here checks that the number actually matches
        /// the flag.
        /// </summary>
        private bool isIBAN;

        public string AccountNumber
        {
            get { return accountNumber; }
            set { accountNumber = value; }
        }

        public string ClearingNumber
        {
            get { return clearingNumber; }
            set { clearingNumber = value; }
        }
        public bool IsIBAN
        {
            get { return isIBAN; }
            set { isIBAN = value; }
        }

        private string addressLine1;
        private string addressLine2;
        private string addressLine3;
        private string addressLine4;

        public string AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }
        public string AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }
        public string AddressLine3
        {
            get { return addressLine3; }
            set { addressLine3 = value; }
        }
        public string AddressLine4
        {
            get { return addressLine4; }
            set { addressLine4 = value; }
        }

        public override string ToString()
        {
            // Fields print in a different order from their declarations, with isIBAN second; a
            // null string shows as empty brackets and the flag as True or False.
            return "[accountNumber=[" + accountNumber + "], isIBAN=[" + isIBAN + "], clearingNumber=[" + clearingNumber + "], addressLine1=[" + addressLine1 + "], addressLine2=[" + addressLine2 + "], addressLine3=[" + addressLine3 + "], addressLine4=[" + addressLine4 + "]";
        }

    }
}
