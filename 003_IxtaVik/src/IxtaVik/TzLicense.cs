using System;

using System.Windows.Forms;

namespace IxtaVik
{
    #region license module

    /// <summary>
    /// license for module access
    /// </summary>
    public class TzLicenseAccessModule : Attribute, ITzLicenseItem
    {
        private Enum m_type;

        /// <summary>
        /// c'tor
        /// </summary>
        /// <param name="licenseType"></param>
        public TzLicenseAccessModule(Object licenseType)
        {
            // licenseType must be an enum value, otherwise this cast throws.
            this.m_type = (Enum)licenseType;
        }

        /// <summary>
        /// returns true if module is licensed
        /// </summary>
        protected virtual bool OnGetIsLicensed()
        {
            // A demo licence never unlocks a module, even when the item itself is licensed.
            return
                TzLicenseManager.IsLicensed(this) && TzLicenseManager.LicenseInstance.Status != TzLicenseStatus.Demo;
        }

        #region ITzLicenseItem Members

        public Enum Type
        {
            get { return this.m_type; }
        }

        public bool Licensed
        {
            get
            {
                return this.OnGetIsLicensed();
            }
            set
            {
                // Licensed is read-only, and assigning it always throws.
                throw new Exception("Value cannot be set");
            }
        }

        #endregion
    }

    /// <summary>
    /// license for currency module access
    /// </summary>
    public class TzCurrencyLicenseAccessModule : TzLicenseAccessModule
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public TzCurrencyLicenseAccessModule()
            : base(TzLicenseItemType.Currency)
        { }

        /// <summary>
        /// returns false if module is not be licensed
        /// </summary>
        protected override bool OnGetIsLicensed()
        {
            // Currency additionally counts as not licensed when its licence item has a
            // RestrictionCount of exactly 1.
            return 
                base.OnGetIsLicensed()
                && !((TzLicenseManager.LicenseInstance.AllLicenseItems[this.Type] as TzLicenseItem).RestrictionCount == 1);
        }
    }

    /// <summary>
    /// license for login module access
    /// </summary>
    public class TzBaseLicenseAccessModule : TzLicenseAccessModule
    {
        /// <summary>
        /// c'tor
        /// </summary>
        public TzBaseLicenseAccessModule()
            : base(TzLicenseGroupType.NONE)
        { }

        /// <summary>
        /// returns false if module is not be licensed
        /// </summary>
        protected override bool OnGetIsLicensed()
        {
            // The base module ignores the licence items and depends only on the licence not being
            // a demo.
            return TzLicenseManager.LicenseInstance.Status != TzLicenseStatus.Demo;
        }
    }

    #endregion
}
