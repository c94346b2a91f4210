/*
 * A number array for one number range that also tracks a current number. IsUpdated turns true the
 * first time CurrNum is set to a different value, and nothing here resets it.
 */
namespace IxtaVik
{
    public class TzTransactionNumberArray : TzNumberArray
    {
        public readonly int NumRangeID = -1;
        public readonly int StartNum = -1;
        
        private int currNum = -1;
        private bool isUpdated;



        public TzTransactionNumberArray(int numRangeID, int initNum, int startNum, int currNum)
            : base(initNum)
        {
            this.NumRangeID = numRangeID;
            this.StartNum = startNum;
            // Set through the field, so the initial value does not mark the array as updated.
            this.currNum = currNum;    
        }

        public bool IsUpdated
        {
            get { return this.isUpdated; }
        }


        public int CurrNum
        {
            get { return this.currNum; }
            set
            {
                if (this.currNum != value)
                {
                    this.currNum = value;
                    this.isUpdated = true;
                }
            }
            
        }
    }


}
