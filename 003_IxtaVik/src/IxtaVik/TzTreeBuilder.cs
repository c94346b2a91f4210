/*
 * Turns a flat DataTable of tree rows into a new table whose rows are in depth-first order, with
 * each parent's totals including its descendants'. The constructor wraps each row in a TzTreeLeaf
 * and groups leaves into TzTreeFronds by groupID, each frond ordering its siblings. Build then
 * walks from frond 0. Process recurses into the frond keyed by each leaf's ID, adds child amounts
 * into the leaf through ref parameters, and records leaves in visit order. Build copies the
 * results into the rows and imports them in that order.
 */
using System;
using System.Collections;
using System.Data;

namespace IxtaVik
{
    public class TzTreeBuilder
    {
        /// <summary>
        /// One builder per call; Build removes fronds as it visits them, so a second Build on the
        /// same builder sees only fronds the first left unvisited.
        /// </summary>
        public static DataTable Sort(DataTable dt)
        {
            TzTreeBuilder tree = new TzTreeBuilder(dt);
            return tree.Build();
        }

        /// <summary>
        /// Clone copies only the schema, so dt_Tree starts empty and gets rows from Build in tree
        /// order; parentID and childID become the leaf's prevID and nextID, used to order siblings,
        /// and a DBNull in any of these columns makes Convert throw.
        /// </summary>
        public TzTreeBuilder(DataTable dt){dt_Tree = dt.Clone();m_Fronds = new Hashtable();
            foreach (DataRow dr in dt.Rows){AddLeaf(new TzTreeLeaf(Convert.ToInt32(dr["coaTreeViewID"]), Convert.ToInt32(dr["groupID"]), Convert.ToInt32(dr["parentID"]), Convert.ToInt32(dr["childID"]), Convert.ToDecimal(dr["balance"]), Convert.ToDecimal(dr["prevBalance"]), Convert.ToDecimal(dr["debitAmount"]), Convert.ToDecimal(dr["creditAmount"]), Convert.ToDecimal(dr["balanceCF"]), Convert.ToBoolean(dr["isInvisible"]), Convert.ToBoolean(dr["state"]), Convert.ToBoolean(dr["isEmpty"]),dr));}
        }

        /// <summary>
        /// All leaves sharing a groupID become siblings in one frond, and Process looks fronds up
        /// by a leaf's ID, so a frond keyed X holds the children of the leaf whose ID is X.
        /// </summary>
        private void AddLeaf(TzTreeLeaf leaf)
        {
            if(m_Fronds.ContainsKey(leaf.groupID)==false)
            {
                TzTreeFrond frond = new TzTreeFrond(leaf.groupID);
                m_Fronds.Add(leaf.groupID, frond);
            }
            TzTreeFrond f = m_Fronds[leaf.groupID] as TzTreeFrond;
            f.AddLeaf(leaf);

        }

        public DataTable Build()
        {
            m_Leaves = new ArrayList();

            if (m_Fronds.Count > 0)
            {
                // Group 0 holds the top-level leaves; a non-empty table without it cannot be
                // walked and is rejected.
                if (m_Fronds.ContainsKey(0) == false)
                {
                    throw new Exception("Error: Root frond");
                }

                decimal balance=0;
                decimal prevBalance=0;
                decimal debitAmount = 0;
                decimal creditAmount = 0;
                decimal balanceCF = 0;

                bool isEmpty = true;

                int accType = 0;
                
                Process(0, 1, ref balance, ref prevBalance, ref debitAmount,  ref creditAmount, ref balanceCF, false, ref isEmpty, ref accType);
            }

            // Values are written into the source rows before ImportRow copies them, so the input
            // table is changed as well as dt_Tree; the level column is optional.
            foreach (TzTreeLeaf leaf in m_Leaves)
            {
                DataRow dr = leaf.tag as DataRow;
                if (dt_Tree.Columns.Contains("level"))
                    dr["level"] = leaf.level;
                dr["balance"] = leaf.balance;
                dr["balanceCF"] = leaf.balanceCF;
                dr["prevBalance"] = leaf.prevBalance;
                dr["debitAmount"] = leaf.debitAmount;
                dr["creditAmount"] = leaf.creditAmount;
               
                dr["isInvisible"] = leaf.isInvisible;
                dr["isEmpty"] = leaf.isEmpty;
                dt_Tree.ImportRow(dr);
            }

            return dt_Tree; 
        }

        /// <summary>
        /// Depth-first walk of one group. Example: frond 0 holds A (ID 10, balance 5), frond 10
        /// holds B (balance 3) and C (balance 2); m_Leaves becomes A, B, C and A.balance ends as 5
        /// + 3 + 2 = 10.
        /// </summary>
        void Process(int key, int level, ref decimal balance, ref decimal prevBalance, ref decimal debitAmount, ref decimal creditAmount, ref decimal balanceCF, bool isInvisible, ref bool isEmpty,  ref int accType)
        {
            TzTreeFrond current_frond = m_Fronds[key] as TzTreeFrond;
            // Removing the frond first means each group is visited once; a group never reached
            // from group 0 stays in m_Fronds and its rows are not output.
            m_Fronds.Remove(key);
            // IsWrong means some sibling could not be placed by its prev/next links.
            if (current_frond.IsWrong)
            {
                throw new Exception("Error: frond wrong");
            }

            foreach(TzTreeLeaf leaf in current_frond.Leaves)
            {
                leaf.level = level;
                bool state = leaf.state;
                // Children are hidden when this leaf is already under a hidden ancestor or when
                // its own state is false, because the value passed down as isInvisible is true in
                // both cases.
                if (isInvisible)
                {
                    leaf.isInvisible = true;
                    state = true;
                }
                else
                {
                    state = !leaf.state;
                }
                // At the top level the combined account type restarts for every leaf.
                if (level == 1)
                {
                    accType =0;
                }

                m_Leaves.Add(leaf);

                int iAccountType = 0;

                if (m_Fronds.Contains(leaf.ID))
                {
                    // The leaf's own fields go by ref, so the children's sums are added on top of
                    // the leaf's row values.
                    Process(leaf.ID, level+1, ref leaf.balance, ref leaf.prevBalance, ref leaf.debitAmount, ref leaf.creditAmount, ref leaf.balanceCF, state, ref leaf.isEmpty, ref iAccountType);
                    DataRow dr = leaf.tag as DataRow;

                    // iAccountType comes back 0 if no child of type 1, 2, 4 or 5 set it, the first
                    // child's accountType, or -1 once a later one differed.
                    dr["accountType"] = iAccountType;
                }

                // The (byte) and (int) unboxing casts need the type column to hold byte values and
                // accountType int values; any other stored type throws InvalidCastException.
                if ((byte)((leaf.tag as DataRow)["type"]) == 1 || (byte)((leaf.tag as DataRow)["type"]) == 5 
                    || (byte)((leaf.tag as DataRow)["type"]) == 4
                    || (byte)((leaf.tag as DataRow)["type"]) == 2)
                {
                    if ((byte)((leaf.tag as DataRow)["type"]) != 0)
                    {
                        if (accType == 0)
                        {
                            accType = (int)((leaf.tag as DataRow)["accountType"]);

                        }

                        if (accType != -1 && accType != (int)((leaf.tag as DataRow)["accountType"]))
                        {
                            accType = -1;
                        }
                    }                   
                }

                // These ref totals are the parent leaf's fields, or Build's locals at the top
                // level.
                debitAmount += leaf.debitAmount;
                creditAmount += leaf.creditAmount;

                // isEmpty only ever flips to false: one non-empty child makes the parent
                // non-empty.
                if (!leaf.isEmpty)
                    isEmpty = leaf.isEmpty;

                balance += leaf.balance;
                prevBalance += leaf.prevBalance;
                balanceCF += leaf.balanceCF;

                // A type 2 leaf is listed a second time after its subtree, so its row is imported
                // twice, before and after its children.
                if ((byte)((leaf.tag as DataRow)["type"]) == 2)
                {
                    if (level == 0)
                    {
                        (leaf.tag as DataRow)["accountType"] = accType;
                    }
                    m_Leaves.Add(leaf);
                }
            }
      }
        
        #region variables
        DataTable dt_Tree;
        /// <summary>
        /// One frond per groupID, keyed by groupID; emptied by Process as groups are visited.
        /// </summary>
        Hashtable m_Fronds;
        ArrayList m_Leaves;
        #endregion

    }
}
