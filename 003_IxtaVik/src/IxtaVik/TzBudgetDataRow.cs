/*
 * Binds row classes to the Budget and BudgetPeriod tables; a budget row displays as its trimmed
 * name.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Budget)]
    public class TzBudgetDataRow : TzDataRow
    {
        public override string ToString()
        {
            return this[TzBudgetFilter.name].StringTrimValue;
        }
    }

    [TzTableName(TzTable.BudgetPeriod)]
    public class TzBudgetPeriodDataRow : TzDataRow
    {
    }
}
