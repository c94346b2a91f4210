/*
 * Typed rows for cost centers and the CostCenterMethodRow entries each one holds. A CostCenterRow
 * maps code, name, comment and the IsMethod flag, and keeps a list of method rows. Each method row
 * links a master and a child cost center with a percentage. The static NameStrMethod and
 * CodeStrMethod produce alternative display texts, and ToString defers to ToStringMethod when one
 * is set.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using IxtaVik;
using DradaVel;

namespace PelvaTor
{
    #region CostCenterRow

    [ComVisible(false)]
    public class CostCenterRow : TzDataRow, ICostCenter
    {
        /// <summary>
        /// Both helpers cast with as, so a row that is not a CostCenterRow becomes null and the
        /// property access throws NullReferenceException; pass only CostCenterRow instances.
        /// </summary>
        public static string NameStrMethod(TzDataRow row)
        {
            return (row as CostCenterRow).Name;
        }

        public static string CodeStrMethod(TzDataRow row)
        {
            return (row as CostCenterRow).Code;
        }

        #region Variables

        /// <summary>
        /// Cleared by Reset and exposed without copying through both Methods properties.
        /// </summary>
        private DataList<CostCenterMethodRow> methodList = new DataList<CostCenterMethodRow>();

        #endregion

        #region Constructor & Initializator

        public CostCenterRow() : base(TzTable.CostCenter) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // With no ToStringMethod the text is Code - Name, for example "200 - Marketing"; with
            // one set, its result is returned as is, so one that returns the Name yields just
            // "Marketing".
            if (ToStringMethod == null)
            {
                return Code + " - " + Name;
            }

            else
            {
                return ToStringMethod(this);
            }
        }

        public override void Reset()
        {
            base.Reset();
            methodList.Clear();
        }

        #endregion

        #region Properties

        // Code
        public string Code
        {
            get { return this[TzCostCenterFilter.code].StringValue; }
            set { this[TzCostCenterFilter.code].Value = value; }
        }

        // Name
        public string Name
        {
            get { return this[TzCostCenterFilter.name].StringValue; }
            set { this[TzCostCenterFilter.name].Value = value; }
        }

        // Comment
        public string Comment
        {
            get { return this[TzCostCenterFilter.comment].StringValue; }
            set { this[TzCostCenterFilter.comment].Value = value; }
        }

        // IsMethod
        public bool IsMethod
        {
            get { return this[TzCostCenterFrnFilter.isMethod].BooleanValue; }
            set { this[TzCostCenterFrnFilter.isMethod].Value = value; }
        }

        // Methods
        public List<CostCenterMethodRow> Methods
        {
            get { return methodList; }
        }

        /// <summary>
        /// COM view of the same methodList object, so the two Methods properties never disagree.
        /// </summary>
        IData ICostCenter.Methods
        {
            get { return methodList; }
        }

        #endregion
    }

    #endregion

    #region CostCenterMethodRow

    [ComVisible(false)]
    public class CostCenterMethodRow : TzDataRow, ICostCenterMethod
    {
        #region Constructor & Initializator

        public CostCenterMethodRow() : base(TzTable.CostCenterMethod) { }

        #endregion

        #region Methods

        public override string ToString()
        {
            // Percentage is concatenated using the current culture's decimal format: ChildCode
            // "300" and 25.5 give "300: 25.5%", or "300: 25,5%" where the decimal separator is a
            // comma.
            return ChildCode + ": " + Percentage + "%";
        }

        #endregion

        #region Properties

        // MasterFID
        public int MasterFID
        {
            // MasterFID and ChildFID hold the costCenterMasterFID and costCenterChildFID columns.
            // ChildCode and ChildName come from TzCostCenterMethodFrnFilter and, unlike most such
            // columns elsewhere, are settable.
            get { return this[TzCostCenterMethodFilter.costCenterMasterFID].IntValue; }
            set { this[TzCostCenterMethodFilter.costCenterMasterFID].Value = value; }
        }

        // ChildFID
        public int ChildFID
        {
            get { return this[TzCostCenterMethodFilter.costCenterChildFID].IntValue; }
            set { this[TzCostCenterMethodFilter.costCenterChildFID].Value = value; }
        }

        // Percentage
        public decimal Percentage
        {
            get { return this[TzCostCenterMethodFilter.percentage].DecimalValue; }
            set { this[TzCostCenterMethodFilter.percentage].Value = value; }
        }

        // ChildCode
        public string ChildCode
        {
            get { return this[TzCostCenterMethodFrnFilter.costCenterChildCode].StringValue; }
            set { this[TzCostCenterMethodFrnFilter.costCenterChildCode].Value = value; }
        }

        // ChildName
        public string ChildName
        {
            get { return this[TzCostCenterMethodFrnFilter.costCenterChildName].StringValue; }
            set { this[TzCostCenterMethodFrnFilter.costCenterChildName].Value = value; }
        }

        #endregion
    }

    #endregion
}
