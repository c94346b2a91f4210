/*
 * Binds transaction-style data views (postings, receivable and payable invoices, payments) and the
 * reminder view to their tables, and defines how each reacts when the view switches into or out of
 * static mode. TzDataViewTransaction holds the shared logic and asks subclasses through abstract
 * properties which field drives ordering, which field is the entry key and whether the top-row
 * limit is managed. Invoice and reminder views additionally preset criteria when static mode is
 * entered, and in last-entries mode every transaction view restricts the query to a list of recent
 * entry keys.
 */
using System;
using IxtaVik;

namespace IxtaVik
{
    #region TzDataViewTransaction

    public abstract class TzDataViewTransaction : TzDataView
    {
        public TzDataViewTransaction(TzTable table, TzDataViewEnum dvEnum, System.Type enumType)
            : base(table, dvEnum, enumType)
        {
        }

        /// <summary>
        /// Subclasses supply enum members of their own data view; the base uses them as indexers
        /// into this view.
        /// </summary>
        protected abstract System.Enum StaticOrderField { get; }
        protected abstract System.Enum NotStaticOrderField { get; }
        protected abstract bool SetTopValue { get; }
        protected abstract System.Enum EntyPKEY { get; }

        /// <summary>
        /// Runs the base handling first, then adjusts top value and ordering for the new mode.
        /// </summary>
        protected override void OnBeforeStaticValueChanged(bool isStatic)
        {
            base.OnBeforeStaticValueChanged(isStatic);

            if (isStatic)
            {
                // A top value already set by the user is kept; only 0 is replaced by
                // DefaultTopValue.
                if (TopValue == 0 && SetTopValue)
                    TopValue = DefaultTopValue;

                // Static mode orders by StaticOrderField with false, where leaving static mode
                // passes true.
                SetOrdering(StaticOrderField, false);
            }
            else
            {
                // Leaving static mode removes the row limit again, but only for views that manage
                // it.
                if (SetTopValue)
                    TopValue = 0;

                // The ordering is only switched back when the static ordering is still active and
                // descending; an ordering the user changed is left alone.
                if (this[StaticOrderField].OrderField.IsOrdered && !this[StaticOrderField].OrderField.IsASC)
                    SetOrdering(NotStaticOrderField, true);
            }
        }

        /// <summary>
        /// In last-entries mode the base criteria are ANDed with an IN list on the entry key
        /// column, so only the entries returned by GetLastEntriesList are loaded.
        /// </summary>
        public override void SetCriteriaField(TzCriteria criteria, System.DateTime dateFrom, System.DateTime dateUntil)
        {
            base.SetCriteriaField(criteria, dateFrom, dateUntil);

            if (IsLastEntriesMode)
            {
                criteria.GroupOperator(TzSQLGroupOperator.AND);
                criteria.Add(this[EntyPKEY].TableEnum, TzSQLOperator.IN, GetLastEntriesList());
            }
        }
    }

    #endregion

    #region TzDataViewPosting

    public class TzDataViewPosting : TzDataViewTransaction
    {
        public TzDataViewPosting()
            : base(TzTable.Posting, TzDataViewEnum.Posting, typeof(TzPostingDataView))
        {
        }

        /// <summary>
        /// Posting is the one view here that manages the top value.
        /// </summary>
        protected override bool SetTopValue
        {
            get
            {
                return true;
            }
        }

        protected override System.Enum EntyPKEY
        {
            get
            {
                return TzPostingDataView.transactionFID;
            }
        }

        protected override System.Enum StaticOrderField
        {
            get
            {
                return TzPostingDataView.modifyDate;
            }
        }

        protected override System.Enum NotStaticOrderField
        {
            get
            {
                return TzPostingDataView.docDate;
            }
        }

        /// <summary>
        /// Postings use the transaction FID as the immediate field.
        /// </summary>
        protected override System.Enum OnGetImmediateField()
        {
            return TzPostingFilter.transactionFID;
        }
    }

    #endregion

    #region TzDataViewInvoice

    public abstract class TzDataViewInvoice : TzDataViewTransaction
    {
        public TzDataViewInvoice(TzTable table, TzDataViewEnum dvEnum, System.Type enumType)
            : base(table, dvEnum, enumType)
        {
        }

        protected override bool SetTopValue
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Entering static mode presets criteria on top of the base ordering changes: only open
        /// invoices, with a fixed expression written as the upper bound of the invoice date range.
        /// </summary>
        protected override void OnBeforeStaticValueChanged(bool isStatic)
        {
            base.OnBeforeStaticValueChanged(isStatic);

            if (isStatic)
            {
                this[IsOpenField].CriteriaField.SingleValue = true;
                // Setting LastValue also clears that field's single value; the field's criteria
                // attribute decides how this string is stored and converted.
                this[StaticDateField].CriteriaField.LastValue = ">/>/>";
            }
        }

        protected abstract System.Enum StaticDateField { get; }
        protected abstract System.Enum IsOpenField { get; }
    }

    #endregion

    #region TzDataViewReceivablesInvoice

    public class TzDataViewReceivablesInvoice : TzDataViewInvoice
    {
        public TzDataViewReceivablesInvoice()
            : base(TzTable.Invoice, TzDataViewEnum.ReceivablesInvoice, typeof(TzReceivablesInvoiceDataView))
        {
        }

        protected override System.Enum StaticOrderField
        {
            get
            {
                return TzReceivablesInvoiceDataView.modifyDate;
            }
        }

        protected override System.Enum StaticDateField
        {
            get
            {
                return TzReceivablesInvoiceDataView.invoiceDate;
            }
        }

        protected override System.Enum NotStaticOrderField
        {
            get
            {
                return TzReceivablesInvoiceDataView.partyShortName;
            }
        }

        protected override System.Enum IsOpenField
        {
            get
            {
                return TzReceivablesInvoiceDataView.isOpen;
            }
        }

        protected override System.Enum EntyPKEY
        {
            get
            {
                return TzReceivablesInvoiceDataView.invoiceID;
            }
        }
    }

    #endregion

    #region TzDataViewPayablesInvoice

    public class TzDataViewPayablesInvoice : TzDataViewInvoice
    {
        public TzDataViewPayablesInvoice()
            : base(TzTable.Invoice, TzDataViewEnum.PayablesInvoice, typeof(TzPayablesInvoiceDataView))
        {
        }

        protected override System.Enum StaticDateField
        {
            get
            {
                return TzPayablesInvoiceDataView.invoiceDate;
            }
        }

        protected override System.Enum StaticOrderField
        {
            get
            {
                return TzPayablesInvoiceDataView.modifyDate;
            }
        }

        protected override System.Enum NotStaticOrderField
        {
            get
            {
                return TzPayablesInvoiceDataView.partyShortName;
            }
        }

        protected override System.Enum IsOpenField
        {
            get
            {
                return TzPayablesInvoiceDataView.isOpen;
            }
        }

        protected override System.Enum EntyPKEY
        {
            get
            {
                return TzPayablesInvoiceDataView.invoiceID;
            }
        }
    }

    #endregion

    #region TzDataViewPayment

    public class TzDataViewPayment : TzDataViewTransaction
    {
        private System.Enum m_staticOrderFiled;
        private System.Enum m_nonStaticOrderFiled;
        private System.Enum m_entryPKEY;

        /// <summary>
        /// Fields are located by scanning the items the base constructor set up, so one class
        /// serves several payment views whose enums differ. A field not found leaves its member
        /// null.
        /// </summary>
        public TzDataViewPayment(TzTable table, TzDataViewEnum dvEnum, System.Type enumType)
            : base(table, dvEnum, enumType)
        {
            foreach (TzDataViewItem item in this)
            {
                // Foreign items are matched against TzPaymentFrnFilter, own-table items against
                // TzPaymentFilter.
                if (item.IsForeign && (TzPaymentFrnFilter)item.TableEnum == TzPaymentFrnFilter.docDate)
                    m_nonStaticOrderFiled = item.ItemEnum;
                if (item.IsForeign && (TzPaymentFrnFilter)item.TableEnum == TzPaymentFrnFilter.modifyDate)
                    m_staticOrderFiled = item.ItemEnum;
                if (!item.IsForeign && (TzPaymentFilter)item.TableEnum == TzPaymentFilter.paymentID)
                    m_entryPKEY = item.ItemEnum;
            }
        }

        protected override System.Enum StaticOrderField
        {
            get
            {
                return m_staticOrderFiled;
            }
        }

        protected override System.Enum NotStaticOrderField
        {
            get
            {
                return m_nonStaticOrderFiled;
            }
        }

        protected override System.Enum EntyPKEY
        {
            get
            {
                return m_entryPKEY;
            }
        }

        protected override bool SetTopValue
        {
            get
            {
                return false;
            }
        }
    }

    #endregion

    #region TzDataViewReminder

    /// <summary>
    /// Reminders are not a transaction view: no ordering or top value changes, only a criterion
    /// preset.
    /// </summary>
    public class TzDataViewReminder : TzDataView
    {
        public TzDataViewReminder()
            : base(TzTable.Reminder, TzDataViewEnum.Reminder, typeof(TzReminderDataView))
        {
        }

        protected override void OnBeforeStaticValueChanged(bool isStatic)
        {
            base.OnBeforeStaticValueChanged(isStatic);

            if (isStatic)
            {
                // Static mode shows only reminders that are not printed yet.
                this[TzReminderDataView.isPrinted].CriteriaField.SingleValue = false;
            }
        }
    }
}

#endregion
