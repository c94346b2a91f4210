/*
 * One node of the tree, with a fixed identity and sibling links plus totals and flags that
 * TzTreeBuilder updates while walking. The builder adds the totals of child nodes into these
 * fields through ref parameters, so after a build they hold subtree sums, not the row's own
 * figures.
 */
namespace IxtaVik
{
    public class TzTreeLeaf
    {
        public readonly int ID;
        public readonly int groupID;
        public readonly int prevID;
        public readonly int nextID;
        /// <summary>
        /// The source DataRow; the builder reads type and accountType from it and writes results
        /// back into it.
        /// </summary>
        public readonly object tag;
       
        public int level;
        public decimal balance;
        public decimal prevBalance;  
        public decimal debitAmount;
        public decimal creditAmount;
        public decimal balanceCF;
        public bool isInvisible;
        public bool state;

        public bool isEmpty;

        public TzTreeLeaf(int ID, int groupID, int prevID, int nextID, decimal balance, decimal prevBalance, decimal debitAmount, decimal creditAmount, decimal balanceCF, bool isInvisible, bool state,  bool isEmpty, object tag)
        {
            this.ID = ID;
            this.groupID = groupID;
            this.prevID = prevID;
            this.nextID = nextID;
            this.tag = tag;
            this.balance = balance;
            this.prevBalance = prevBalance;
            this.debitAmount = debitAmount;
            this.creditAmount = creditAmount;
            this.balanceCF = balanceCF;
            this.isInvisible = isInvisible;
            this.state = state;
            this.isEmpty = isEmpty;
            
        }
     }
}
