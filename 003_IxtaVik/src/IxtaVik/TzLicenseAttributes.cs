/*
 * License attributes that mark enums and tables with license item or group types and steer the
 * database license check. The table attribute has virtual hooks. GetLicenseType picks the item.
 * IsCheckRequiered decides whether a check is needed and may add filters to the counting criteria.
 * OnBeforeCheckDBRestriction adjusts the criteria before counting, and OnCheckDBRestriction
 * compares a count with the item's restriction. IsLicensed compares the license count with the
 * real count. Subclasses for user accounts, currencies, invoices and payments override these
 * hooks. The invoice and payment subclasses derive the item from a person role found in the
 * criteria or the current data row.
 */
using System;

namespace IxtaVik
{
    public abstract class TzLicenseAttributeBase : Attribute
    {
        /// <summary>
        /// Defaults to NONE, but the only constructor overwrites it with the passed type.
        /// </summary>
        private Enum m_type = (Enum)TzLicenseItemType.NONE;

        public TzLicenseAttributeBase(Enum type)
        {
            m_type = type;
        }

        public Enum Type 
        {
            get
            {
                return m_type;
            }
        }
    }

    public class TzLicenseEnumAttribute : TzLicenseAttributeBase
    {
        /// <summary>
        /// Stays NONE unless the three-argument constructor sets it.
        /// </summary>
        public readonly TzAccessArea area = TzAccessArea.NONE;
        public TzLicenseEnumAttribute(TzLicenseGroupType type) : base((Enum)type)
        {
        }

        public TzLicenseEnumAttribute(TzLicenseItemType type) : base((Enum)type)
        {
        }

        public TzLicenseEnumAttribute(TzLicenseItemType type, TzAccessArea area) : base((Enum)type)
        {
            this.area = area;
        }
    }

    public class TzTableLicenseAttribute : Attribute
    {
        private Enum m_type = (Enum)TzLicenseItemType.NONE;
        /// <summary>
        /// True by default; only the two-argument constructor can turn it off.
        /// </summary>
        bool m_useInLicenseCheck = true;
        public TzTableLicenseAttribute(TzLicenseItemType type) 
		{
			m_type = (Enum)type;
		}

        public TzTableLicenseAttribute(TzLicenseItemType type, bool useInLicenseCheck)
        {
            m_type = (Enum)type;
            m_useInLicenseCheck = useInLicenseCheck;
        }

        public TzTableLicenseAttribute(TzLicenseGroupType type)
        {
            m_type = (Enum)type;
        }

        public TzTableLicenseAttribute()
        {
            m_type = (Enum)TzLicenseItemType.NONE;
        }

        internal virtual bool UseInLicenseCheck
        {
            get
            {
                return m_useInLicenseCheck;
            }
        }

        internal virtual bool GlobalLicense
        {
            get
            {
                return false;
            }
        }

        internal virtual Enum GetLicenseType(TzDBManager dbm)
        {
            return m_type;
        }

        /// <summary>
        /// A check is needed only when the instance lacks a license for the stored type; the base
        /// adds no criteria.
        /// </summary>
        internal virtual bool IsCheckRequiered(TzLicenseInstance instance, TzCriteria criteria)
        {
            return !instance.IsLicesed(m_type);
        }

        internal virtual void OnBeforeCheckDBRestriction(TzCriteria criteria, TzDataRow dr, bool isInsert) 
        { 
        }

        /// <summary>
        /// Passes when the item has no restriction, when its restriction count is negative, or when
        /// the count is below the limit. For example, a limit of 5 passes a count of 4 and fails a
        /// count of 5.
        /// </summary>
        internal virtual bool OnCheckDBRestriction(int count, TzDataRow dr, ITzServerLicenseItem item)
        {
            return !item.IsRestrictionLicense || item.RestrictionCount < 0 || count < item.RestrictionCount;
        }

        /// <summary>
        /// Base rule: the licenses must cover the real count, so 3 licenses cover 3 uses but not 4.
        /// </summary>
        internal virtual bool IsLicensed(int licenseCount, int realCount)
        {
            return licenseCount >= realCount;
        }
    }

    public class TzClientTableLicenseAttribute : TzTableLicenseAttribute 
	{
        public TzClientTableLicenseAttribute() : base(TzLicenseItemType.Client)
        {
        }

        /// <summary>
        /// Client and user-account tables report a global license, while the base returns false.
        /// </summary>
        internal override bool GlobalLicense
        {
            get
            {
                return true;
            }
        }
	}

    public class TzUserAccountTableLicenseAttribute : TzTableLicenseAttribute
    {
        public TzUserAccountTableLicenseAttribute() : base(TzLicenseItemType.UserAccount)
        {
        }

        internal override bool GlobalLicense
        {
            get
            {
                return true;
            }
        }

        internal override bool IsCheckRequiered(TzLicenseInstance instance, TzCriteria criteria)
        {
            // The UserAccount entry must exist and implement ITzServerLicenseItem; otherwise item
            // is null and the next line throws.
            ITzServerLicenseItem item = instance.AllLicenseItems[TzLicenseItemType.UserAccount] as ITzServerLicenseItem;
            // When a restriction applies (count zero or above), the criteria are narrowed to
            // active accounts whose useUserLicense flag is false, so only those are counted.
            if (item.RestrictionCount >= 0)
            {
                criteria.Add((Enum)TzUserAccountFilter.useUserLicense, TzSQLOperator.EQUAL, false);
                criteria.Add((Enum)TzUserAccountFilter.isInactive, TzSQLOperator.EQUAL, false);
            }
            return item.RestrictionCount >= 0; 
        }

        internal override void OnBeforeCheckDBRestriction(TzCriteria criteria, TzDataRow dr, bool isInsert)
        {
            // Applies the same narrowing as IsCheckRequiered. On an update, the row's own key is
            // excluded so the row is not counted against itself.
            criteria.Add((Enum)TzUserAccountFilter.useUserLicense, TzSQLOperator.EQUAL, false);
            criteria.Add((Enum)TzUserAccountFilter.isInactive, TzSQLOperator.EQUAL, false);
            if (!isInsert) criteria.Add(TzUserAccountFilter.userID, TzSQLOperator.NOT_EQUAL, dr.PKey.Value);
        }
        
        internal override bool OnCheckDBRestriction(int count, TzDataRow dr, ITzServerLicenseItem item)
        {
            // Rows flagged useUserLicense or inactive always pass; otherwise the row itself is
            // added to the count. For example, 4 others plus this one against a limit of 5 fails,
            // since 5 is not below 5.
            return
                dr[TzUserAccountFilter.useUserLicense].BooleanValue ||
                dr[TzUserAccountFilter.isInactive].BooleanValue ||
                base.OnCheckDBRestriction(count + 1, dr, item);
        }
    }

    public class TzCurrencyTableLicenseAttribute : TzTableLicenseAttribute
    {
        public TzCurrencyTableLicenseAttribute() : base(TzLicenseItemType.Currency)
        {
        }

        internal override bool IsCheckRequiered(TzLicenseInstance instance, TzCriteria criteria)
        {
            // The Currency entry must exist and implement ITzServerLicenseItem, or item is null.
            ITzServerLicenseItem item = instance.AllLicenseItems[TzLicenseItemType.Currency] as ITzServerLicenseItem;
            if (item.RestrictionCount >= 0)
            {   
                // Only non-default currencies that are in use are counted.
                criteria.Add((Enum)TzCurrencyFrnFilter.isDefault, TzSQLOperator.EQUAL, false);                
                criteria.Add((Enum)TzCurrencyFrnFilter.isUsed, TzSQLOperator.EQUAL, true);
            }            
            return item.RestrictionCount >= 0;
        }

        internal override bool IsLicensed(int licenseCount, int realCount)
        {
            // Fails whenever both counts are positive and passes otherwise. For example, 1 license
            // with 2 real fails, 0 licenses with 2 real passes, and 3 licenses with 0 real passes.
            if (licenseCount > 0 && realCount > 0) return false; 
            return true;
        }
    }

    public abstract class TzPersonRoleTableLicenseAttribute : TzTableLicenseAttribute
    {
        /// <summary>
        /// The filter enum under which the person role appears in both the criteria and the data
        /// rows.
        /// </summary>
        public abstract Enum PersonRoleField
        {
            get;
        }

        public abstract Enum OnGetLicenseType(TzDBManager dbm, TzPersonRole personRoleValue);
        
        /// <summary>
        /// The role defaults to PartyPerson, and the last criteria item on PersonRoleField wins.
        /// The data row's non-null value is used only if the role is still PartyPerson after that.
        /// </summary>
        internal override Enum GetLicenseType(TzDBManager dbm)
        {
            TzPersonRole personRole = TzPersonRole.PartyPerson;
            foreach (TzCriteriaItem sItem in dbm.Criteria)
            {
                if (sItem.enumValue.Equals(PersonRoleField))
                {
                    personRole = (TzPersonRole)sItem.objValue;
                }
            }

            if (personRole == TzPersonRole.PartyPerson && dbm.DataRow != null && dbm.DataRow.Contains(PersonRoleField) 
                 && dbm.DataRow[PersonRoleField].Value != null)
            {
                personRole = (TzPersonRole)dbm.DataRow[PersonRoleField].IntValue;
            }
            return OnGetLicenseType(dbm, personRole);
        }
    }

    public class TzInvoiceTableLicenseAttribute : TzPersonRoleTableLicenseAttribute
    {
        public override Enum PersonRoleField
        {
            get
            {
                return TzInvoiceFilter.personRoleFID;
            }
        }

        public override Enum OnGetLicenseType(TzDBManager dbm, TzPersonRole personRoleValue)
        {
            TzPersonRole personRole = personRoleValue;
            // Debtors map to sales invoices, creditors to purchase invoices, and any other role to
            // NONE.
            switch (personRole)
            {
                case TzPersonRole.DebtorPerson:
                    return TzLicenseItemType.SalesInvoice; 
                case TzPersonRole.CreditorPerson:
                    return TzLicenseItemType.PurchaseInvoice;
                default:
                    return TzLicenseItemType.NONE;
            }
        }

        internal override bool IsCheckRequiered(TzLicenseInstance instance, TzCriteria criteria)
        {
            // With neither invoice type licensed, an OR group matches both roles; otherwise each
            // unlicensed role gets its own equality filter.
            if (!instance.IsLicesed(TzLicenseItemType.PurchaseInvoice) && !instance.IsLicesed(TzLicenseItemType.SalesInvoice))
            {
                criteria.BeginGroup();
                criteria.Add(TzInvoiceFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.CreditorPerson);
                criteria.GroupOperator(TzSQLGroupOperator.OR);
                criteria.Add(TzInvoiceFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.DebtorPerson);
                criteria.EndGroup();
            }
            else 
            {
                if (!instance.IsLicesed(TzLicenseItemType.PurchaseInvoice))
                {
                    criteria.Add(TzInvoiceFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.CreditorPerson);
                }
                if (!instance.IsLicesed(TzLicenseItemType.SalesInvoice))
                {
                    criteria.Add(TzInvoiceFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.DebtorPerson);
                }
            }
            // A check is needed when at least one of the two invoice items is unlicensed.
            return !instance.IsLicesed(TzLicenseItemType.PurchaseInvoice) || !instance.IsLicesed(TzLicenseItemType.SalesInvoice); 
        }
    }

    public class TzPaymentTableLicenseAttribute : TzPersonRoleTableLicenseAttribute
    {
        public override Enum PersonRoleField
        {
            get
            {
                return TzPaymentFilter.personRoleFID;
            }
        }

        public override Enum OnGetLicenseType(TzDBManager dbm, TzPersonRole personRoleValue)
        {
            TzPaymentTransactionType paymentTransactionType = TzPaymentTransactionType.All;
            // The transaction type defaults to All, and the last matching criteria item wins;
            // unlike the role, it is never read from the data row.
            foreach (TzCriteriaItem sItem in dbm.Criteria)
            {
                if (sItem.enumValue.Equals(TzPaymentFilter.paymentTransactionTypeFID))
                {
                    paymentTransactionType = (TzPaymentTransactionType)sItem.objValue;
                }
            }

            TzPaymentTransactionType paymentType = paymentTransactionType;
            // Manual and PaymentRun map to the sales or purchase item by role. ESR maps debtors to
            // ESR and creditors to PurchaseManualPayment. All, other types and other roles give
            // NONE.
            switch (paymentType)
            {
                case TzPaymentTransactionType.Manual:
                    {
                        TzPersonRole personRole = personRoleValue;
                        switch (personRole)
                        {
                            case TzPersonRole.DebtorPerson:
                                return TzLicenseItemType.SalesManualPayment;
                            case TzPersonRole.CreditorPerson:
                                return TzLicenseItemType.PurchaseManualPayment;
                        }
                        break;
                    }
                case TzPaymentTransactionType.ESR:
                    {
                        TzPersonRole personRole = personRoleValue;
                        switch (personRole)
                        {
                            case TzPersonRole.DebtorPerson:
                                return TzLicenseItemType.ESR;
                            case TzPersonRole.CreditorPerson:
                                return TzLicenseItemType.PurchaseManualPayment;
                        }
                        break;
                    }
                case TzPaymentTransactionType.PaymentRun:
                    {
                        TzPersonRole personRole = personRoleValue;
                        switch (personRole)
                        {
                            case TzPersonRole.DebtorPerson:
                                return TzLicenseItemType.SalesPaymentRun;
                            case TzPersonRole.CreditorPerson:
                                return TzLicenseItemType.PurchasePaymentRun;
                        }
                        break;
                    }
            }
            return TzLicenseItemType.NONE;
        }

        internal override bool IsCheckRequiered(TzLicenseInstance instance, TzCriteria criteria)
        {
            // The flag is true when any of the five payment items is unlicensed; with all five
            // licensed, the method returns false and leaves the criteria untouched.
            bool IsLicensed = !instance.IsLicesed(TzLicenseItemType.SalesManualPayment) ||
                !instance.IsLicesed(TzLicenseItemType.PurchaseManualPayment) ||
                !instance.IsLicesed(TzLicenseItemType.ESR) ||
                !instance.IsLicesed(TzLicenseItemType.SalesPaymentRun) ||
                !instance.IsLicesed(TzLicenseItemType.PurchasePaymentRun);
            if (!IsLicensed) return IsLicensed;

            // Opens an outer AND group holding one OR-joined subgroup per unlicensed item, each
            // matching a role and a transaction type. For example, if only ESR and SalesPaymentRun
            // are unlicensed, it matches debtor-ESR or debtor-PaymentRun rows.
            criteria.GroupOperator(TzSQLGroupOperator.AND);
            criteria.BeginGroup();

            if (!instance.IsLicesed(TzLicenseItemType.SalesManualPayment))
            {
                criteria.GroupOperator(TzSQLGroupOperator.OR);
                criteria.BeginGroup();
                criteria.Add(TzPaymentFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.DebtorPerson);
                criteria.GroupOperator(TzSQLGroupOperator.AND);
                criteria.Add(TzPaymentFilter.paymentTransactionTypeFID, TzSQLOperator.EQUAL, TzPaymentTransactionType.Manual);
                criteria.EndGroup();
            }
            if (!instance.IsLicesed(TzLicenseItemType.PurchaseManualPayment))
            {
                criteria.GroupOperator(TzSQLGroupOperator.OR);
                criteria.BeginGroup();
                criteria.Add(TzPaymentFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.CreditorPerson);
                criteria.GroupOperator(TzSQLGroupOperator.AND);
                criteria.Add(TzPaymentFilter.paymentTransactionTypeFID, TzSQLOperator.EQUAL, TzPaymentTransactionType.Manual);
                criteria.EndGroup();
            }
            if (!instance.IsLicesed(TzLicenseItemType.ESR))
            {
                criteria.GroupOperator(TzSQLGroupOperator.OR);
                criteria.BeginGroup();
                criteria.Add(TzPaymentFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.DebtorPerson);
                criteria.GroupOperator(TzSQLGroupOperator.AND);
                criteria.Add(TzPaymentFilter.paymentTransactionTypeFID, TzSQLOperator.EQUAL, TzPaymentTransactionType.ESR);
                criteria.EndGroup();
            }
            if (!instance.IsLicesed(TzLicenseItemType.SalesPaymentRun))
            {
                criteria.GroupOperator(TzSQLGroupOperator.OR);
                criteria.BeginGroup();
                criteria.Add(TzPaymentFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.DebtorPerson);
                criteria.GroupOperator(TzSQLGroupOperator.AND);
                criteria.Add(TzPaymentFilter.paymentTransactionTypeFID, TzSQLOperator.EQUAL, TzPaymentTransactionType.PaymentRun);
                criteria.EndGroup();
            }
            if (!instance.IsLicesed(TzLicenseItemType.PurchasePaymentRun))
            {
                criteria.GroupOperator(TzSQLGroupOperator.OR);
                criteria.BeginGroup();
                criteria.Add(TzPaymentFilter.personRoleFID, TzSQLOperator.EQUAL, TzPersonRole.CreditorPerson);
                criteria.GroupOperator(TzSQLGroupOperator.AND);
                criteria.Add(TzPaymentFilter.paymentTransactionTypeFID, TzSQLOperator.EQUAL, TzPaymentTransactionType.PaymentRun);
                criteria.EndGroup();
            }
            // Closes the outer group opened above; the BeginGroup and EndGroup calls must stay
            // balanced.
            criteria.EndGroup();
            return IsLicensed;
        }
    }
}
