/*
 * Binds the FRTree, FRTreeView, FRGroupItem and FRFormulaItem tables to TzDataRow subclasses.
 * TzFRTreeViewDataRow also implements ITzDBTreeNode. It exposes its ID, parent ID and order
 * columns as ints, makes fresh rows of its own type, and names its summary and parent fields. It
 * folds child values into itself through AddSummary. The formulaType merging state lives per
 * instance in isFirstAccessed, so a row object reused for another aggregation carries that state
 * over.
 */
using System;

using System.Windows.Forms;



using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.FRTree)]
    public class TzFRTreeDataRow : TzDataRow
    {
    }

    [TzTableName(TzTable.FRTreeView)]
    public class TzFRTreeViewDataRow : TzDataRow, ITzDBTreeNode
    {
        /// <summary>
        /// This becomes false once formulaType has been taken from a first value. It flips only in
        /// that branch of AddSummary and is never reset.
        /// </summary>
        private bool isFirstAccessed = true;

        public int ItemID
        {
            get
            {
                return this[TzFRTreeViewFilter.frTreeViewID].IntValue;
            }
            set
            {
                this[TzFRTreeViewFilter.frTreeViewID].Value = value;
            }
        }

        public int ParentItemFID
        {
            get
            {
                return this[TzFRTreeViewFilter.parentItemFID].IntValue;
            }
            set
            {
                this[TzFRTreeViewFilter.parentItemFID].Value = value;
            }
        }

        public int ItemOrder
        {
            get
            {
                return this[TzFRTreeViewFilter.itemOrder].IntValue;
            }
            set
            {
                this[TzFRTreeViewFilter.itemOrder].Value = value;
            }
        }

        /// <summary>
        /// Returns a new, empty TzFRTreeViewDataRow, not a copy of this row.
        /// </summary>
        public TzDataRow GetDataRow()
        {
            return new TzFRTreeViewDataRow();
        }

        /// <summary>
        /// These are the only fields AddSummary acts on; it ignores any other field passed to it.
        /// </summary>
        public System.Enum[] GetSummaryFields()
        {
            System.Enum[] fieldNames = new System.Enum[] { 
                TzFRTreeViewFrnFilter.result,
                TzFRTreeViewFrnFilter.formulaType
            };
            return fieldNames;
        }

        public void AddSummary(System.Enum field, object value)
        {
            if (field.Equals(TzFRTreeViewFrnFilter.result))
            {
                // Adds to the running total. The value must be a boxed decimal, because unboxing
                // any other numeric type throws InvalidCastException. Example: 100.50 followed by
                // 20 gives 120.50.
                this[TzFRTreeViewFrnFilter.result].Value = this[TzFRTreeViewFrnFilter.result].DecimalValue + (decimal)value;
            }
            if (field.Equals(TzFRTreeViewFrnFilter.formulaType))
            {
                // The first value seen while formulaType is 0 is adopted; for example, values 2, 2
                // and 3 leave 2, then 2, then 0. If the row already held a nonzero type,
                // isFirstAccessed stays true, so after a later reset to 0 the next value is
                // adopted again.
                if (this[TzFRTreeViewFrnFilter.formulaType].IntValue == 0 && isFirstAccessed)
                {
                    this[TzFRTreeViewFrnFilter.formulaType].Value = value;
                    isFirstAccessed = false;
                }
                // int.Equals(object) is true only for a boxed int of the same value, so a value
                // boxed as any other type also resets formulaType to 0. Once it is 0 after the
                // first value, it stays 0.
                if (!this[TzFRTreeViewFrnFilter.formulaType].IntValue.Equals(value))
                {
                    this[TzFRTreeViewFrnFilter.formulaType].Value = 0;
                }
            }
        }

        /// <summary>
        /// isFound is the only field listed as a parent field.
        /// </summary>
        public System.Enum[] GetParentFields()
        {
            System.Enum[] fieldNames = new System.Enum[] { 
                TzFRTreeViewFrnFilter.isFound,
            };
            return fieldNames;
        }
    }

    [TzTableName(TzTable.FRGroupItem)]
    public class TzFRGroupItemDataRow : TzDataRow
    {
    }

    [TzTableName(TzTable.FRFormulaItem)]
    public class TzFRFormulaItemDataRow : TzDataRow
    {
    }
}
