/*
 * Binds row classes to the Bank, BankAccount and BankAccountType tables. The static methods take
 * any TzDataRow and return a trimmed column, so they can be passed wherever a function from a row
 * to its display text is wanted.
 */
using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.Bank)]
    public class TzBankDataRow : TzDataRow
    {
        /// <summary>
        /// Does not check the row's type; it reads the code column of whatever row it is given.
        /// </summary>
        public static string CodeStringMethod(TzDataRow row)
        {
            return row[TzBankFilter.code].StringTrimValue;
        }
        
        public static string NameStringMethod(TzDataRow row)
        {
            return row[TzBankFilter.name].StringTrimValue;
        }

    }

    [TzTableName(TzTable.BankAccount)]
    public class TzBankAccountDataRow : TzDataRow
    {
        /// <summary>
        /// Keeps any padding from the name column, while NameStringMethod below trims it.
        /// </summary>
        public override string ToString() 
        {
            return this[TzBankAccountFilter.name].StringValue;
        }
        
        public static string NameStringMethod(TzDataRow row)
        {
            return row[TzBankAccountFilter.name].StringTrimValue;
        }
    }
    
    [TzTableName(TzTable.BankAccountType)]
    public class TzBankAccountTypeDataRow : TzDataRow
    {
    }
}
