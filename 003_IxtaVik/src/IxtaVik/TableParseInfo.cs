/*
 * Holds parse statistics for one table. The row count starts at the constructor's value and grows
 * with AddRow. Each AddError call both increments the error count and appends the message to the
 * error list.
 */
namespace IxtaVik
{
    using System.Collections;

    public class TableParseInfo
    {
        public readonly TzTable TableEnum;
        public readonly string TableName;
        public readonly TzFilter Filter;
        

        private int countRows;
        private int countErrors;

        private ArrayList errors = new ArrayList();

        public TableParseInfo(TzTable tableEnum, TzFilter filter, string tableName, int countRows)
        {
            this.TableEnum = tableEnum;
            this.Filter = filter;
            this.TableName = tableName;
            this.countRows = countRows;
            this.countErrors = 0;
            
        }

        public int CountRows
        {
            get { return countRows; }
            set { countRows = value; }
        }
        
        public int CountErrors
        {
            get { return countErrors; }
        }

        /// <summary>
        /// Callers who add straight to this list do not change CountErrors, because only AddError
        /// increments it.
        /// </summary>
        public ArrayList Errors
        {
            get { return errors; }
        }

        public void AddError(string msg)
        {
            countErrors++;
            Errors.Add(msg);
        }

        public void AddRow()
        {
            countRows++;
        }

    }
}
