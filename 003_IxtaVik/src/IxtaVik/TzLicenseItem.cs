/*
 * TzLicenseItemBase is an attribute that carries a license flag, an enum type, an optional code
 * and a restriction count; subclasses change behaviour only through the protected On hooks.
 * TzLicenseGroup stands for a group. A TzLicenseItem names its group through GroupType, so it
 * reports licensed only while that group is licensed. The concrete items fix their codes, header
 * lists and restriction rules. Each object reaches its owning TzLicenseInstance through
 * LicenseInstance, which TzLicenseInstance.Init sets.
 */
using System;

namespace IxtaVik
{
    [TzCustomConfigClass]
    public class TzLicenseItemBase : Attribute, ITzServerLicenseItem
    {
        private bool m_isLicensed;
        private Enum m_type;
        private int m_restrctionCount;
        private TzLicenseInstance m_licenseInstance;
        private Enum[] m_enums;
        private string m_code = string.Empty;

        public TzLicenseItemBase(bool isLicensed, Enum type)
        {
            m_isLicensed = isLicensed;
            m_type = type;
            m_enums = new Enum[] { type };
        }

        /// <summary>
        /// Items built with a code start unlicensed, and Compare looks up restrictions by that
        /// code.
        /// </summary>
        public TzLicenseItemBase(string code, Enum type)
        {
            m_isLicensed = false;
            m_type = type;
            m_code = code;
            m_enums = new Enum[] { type };
        }

        public Enum Type
        { get { return m_type; } }

        public string Code
        { get { return m_code; } }

        public string[] LicenseHeaders
        {
            // The base hook returns null, which Compare checks before looping over headers.
            get { return OnGetLicenseHeaders(); }
        }

        [TzConfigItem]
        public bool Licensed
        {
            // The stored flag passes through OnGetIsLicensed, so the value read back can differ
            // from the one set; the currency item always reads true.
            get { return OnGetIsLicensed(m_isLicensed); }
            set { m_isLicensed = value; }
        }

        public bool IsRestrictionLicense
        {
            get { return OnGetIsRestriction(); }
        }

        public void SetRestriction(string code, int restValue)
        {
            // The hook may replace the server's value, as the client item does.
            m_restrctionCount = OnSetRestriction(code, restValue);
        }

        public int RestrictionCount
        {
            get
            {
                // LicenseInstance must be set before this is read. In Demo status, the default
                // restriction wins over the stored count.
                if (LicenseInstance.Status == TzLicenseStatus.Demo)
                {
                    return OnGetDefaultRestriction();
                }
                return OnGetRestrictionCount(m_restrctionCount);
            }
        }

        protected virtual bool OnGetIsRestriction()
        {
            return false;
        }

        protected virtual int OnGetDefaultRestriction()
        {
            return 1;
        }

        protected virtual bool OnGetIsLicensed(bool licenseValue)
        {
            return licenseValue;
        }

        protected virtual int OnSetRestriction(string code, int restValue)
        {
            return restValue;
        }

        protected virtual string[] OnGetLicenseHeaders()
        {
            return null;
        }

        protected virtual int OnGetRestrictionCount(int licensedRestriction)
        {
            return licensedRestriction;
        }

        public TzLicenseInstance LicenseInstance
        {
            get { return m_licenseInstance; }
            set { m_licenseInstance = value; }
        }

        public override string ToString()
        {
            return Type.ToString();
        }

        public Enum[] ItemEnums
        {
            get { return m_enums; }
        }

        public bool Accessed
        {
            // Passes through IsLicesed, so it is true for every item in Demo status.
            get { return LicenseInstance.IsLicesed(m_type); }
        }
    }

    [TzCustomConfigClass]
    public class TzLicenseGroup : TzLicenseItemBase
    {
        public TzLicenseGroup(bool isLicensed, TzLicenseGroupType type)
            : base(isLicensed, type)
        { }

        public TzLicenseGroup(string code, TzLicenseGroupType type)
            : base(code, type)
        { }
    }

    [TzCustomConfigClass]
    public abstract class TzLicenseItem : TzLicenseItemBase
    {
        protected abstract TzLicenseGroupType GroupType { get; }

        /// <summary>
        /// Items built without a code start licensed.
        /// </summary>
        protected TzLicenseItem(TzLicenseItemType type)
            : base(true, type)
        { }

        protected TzLicenseItem(string code, TzLicenseItemType type)
            : base(code, type)
        { }

        public TzLicenseGroup Group
        {
            // Resolves the group from the owning instance's table, so it needs LicenseInstance to
            // be set.
            get { return LicenseInstance.Groups[GroupType] as TzLicenseGroup; }
        }

        protected override bool OnGetIsLicensed(bool licenseValue)
        {
            // An item is licensed only if its own flag and its group's flag are both set.
            return base.OnGetIsLicensed(licenseValue) && Group.Licensed;
        }
    }

    #region MasterData

    public class TzMDLicenseItem : TzLicenseItem
    {
        protected override TzLicenseGroupType GroupType
        {
            get { return TzLicenseGroupType.MasterData; }
        }

        public TzMDLicenseItem(TzLicenseItemType type)
            : base(type)
        { }

        public TzMDLicenseItem(string code, TzLicenseItemType type)
            : base(code, type)
        { }
    }

    public class TzCurrencyLicenseItem : TzMDLicenseItem
    {
        /// <summary>
        /// Code "1030" is the key Compare uses to fetch this item's restriction from the server.
        /// </summary>
        public TzCurrencyLicenseItem()
            : base("1030", TzLicenseItemType.Currency)
        { }

        protected override bool OnGetIsRestriction()
        {
            return true;
        }

        protected override int OnGetDefaultRestriction()
        {
            return -1;
        }

        protected override bool OnGetIsLicensed(bool liceseValue)
        {
            return true;
        }

        protected override int OnGetRestrictionCount(int licensedRestriction)
        {
            // A stored 0 gives 1 and any other value gives -1; a server value of 5 therefore reads
            // as -1, and Demo status reads as -1 through the default.
            if (licensedRestriction == 0)
            {
                return 1;
            }
            return -1;
        }

        protected override int OnSetRestriction(string code, int restValue)
        {
            return base.OnSetRestriction(code, restValue);
        }
    }

    #endregion

    #region Client

    public class TzClientModeLicenseItem: TzLicenseItem
    {
        protected override TzLicenseGroupType GroupType
        {
            get { return TzLicenseGroupType.Client; }
        }

        public TzClientModeLicenseItem(TzLicenseItemType type)
            : base(type)
        { }
    }
    
    public class TzClientLicenseItem : TzClientModeLicenseItem
    {
        public TzClientLicenseItem()
            : base(TzLicenseItemType.Client)
        { }

        protected override bool OnGetIsRestriction()
        {
            return true;
        }

        protected override int OnGetDefaultRestriction()
        {
            return 7;
        }

        protected override string[] OnGetLicenseHeaders()
        {
            // Compare tries these codes in this order.
            return new string[] { "1050", "1000", "1900" };
        }

        protected override int OnSetRestriction(string code, int restValue)
        {
            // "1050" gives -1; every other code gives the default of 7, whatever value the server
            // returned.
            switch (code)
            {
                case "1050":
                    return -1;

                default:
                    return OnGetDefaultRestriction();
            }
        }

        protected override bool OnGetIsLicensed(bool liceseValue)
        {
            return true;
        }
    }
    
    public class TzFiscalYearLicenseItem : TzClientModeLicenseItem
    {
        public TzFiscalYearLicenseItem()
            : base(TzLicenseItemType.FiscalYear)
        { }

        protected override bool OnGetIsLicensed(bool liceseValue)
        {
            return true;
        }

        protected override bool OnGetIsRestriction()
        {
            return true;
        }

        protected override int OnGetDefaultRestriction()
        {
            return 3;
        }

        /// <summary>
        /// Outside Demo the count is always -1; in Demo it is 3. With no code and no headers,
        /// Compare never sets a restriction for this item.
        /// </summary>
        protected override int OnGetRestrictionCount(int licensedRestriction)
        {
            return -1;
        }
    }

    #endregion
}
