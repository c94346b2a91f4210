/*
 * Keeps the children of one group in sibling order using each leaf's prevID and nextID links. A
 * leaf whose neighbours are not placed yet waits in a pending list. Each successful insert retries
 * the pending leaves until none fits. Any leaf left pending makes the frond count as wrong.
 */
using System;
using System.Collections;

namespace IxtaVik
{
    public class TzTreeFrond
    {
        public readonly int ID;
        
        public TzTreeFrond(int ID)
        {
            this.ID = ID;
            m_Leaves = new ArrayList();
            m_LeavesTemp = new ArrayList();
        }

        public ArrayList Leaves
        {
            get { return m_Leaves; }
        }

        public bool IsWrong
        {
            get { return m_LeavesTemp.Count!=0; }
        }

        /// <summary>
        /// Example: B with prevID = A and nextID = C added first goes pending; then A with prevID 0
        /// goes to index 0, and the retry loop finds A and inserts B at 1.
        /// </summary>
        public void AddLeaf(TzTreeLeaf leaf)
        {
            int index = GetIndex(leaf, m_Leaves);
            if (index == -1)
            {
                // Pending leaves are ordered by the same rule among themselves when a neighbour is
                // also pending.
                index = GetIndex(leaf,m_LeavesTemp);
                if (index == -1)
                {
                    m_LeavesTemp.Add(leaf);
                    return;
                }
                m_LeavesTemp.Insert(index, leaf);
                return ;
            }
            
            m_Leaves.Insert(index, leaf);
            
            bool isEnd;
            // The scan restarts after every move because the foreach cannot go on over a list it
            // just changed; it stops after a full pass that places nothing.
            do
            {
                isEnd = false;
                foreach (Object o in m_LeavesTemp)
                {
                    TzTreeLeaf l = o as TzTreeLeaf;
                
                    index = GetIndex(l, m_Leaves);
                    if (index != -1)
                    {
                        m_Leaves.Insert(index, l);
                        m_LeavesTemp.Remove(l);
                        isEnd = true;
                        break;
                    }
                }
            } while (isEnd);
        }

        /// <summary>
        /// A prevID of 0 means first and a nextID of 0 means last; otherwise the index just after
        /// the previous sibling or at the next sibling, whichever appears first, and -1 if neither
        /// is in the list.
        /// </summary>
        public int GetIndex(TzTreeLeaf leaf, ArrayList list)
        {
            int prevID = leaf.prevID;
            int nextID = leaf.nextID;
            if (prevID == 0)
            {
                return 0;
            }
            if (nextID == 0)
            {
                return list.Count;
            }

            int counter = 0;
            foreach (Object o in list)
            {
                TzTreeLeaf l = o as TzTreeLeaf;

                if (l.ID==prevID)
                {
                   return  counter+1;
                }
                if (l.ID==nextID)
                {
                   return counter;
                }
                counter++;
            }

            return -1;
        }

        #region variables
        ArrayList m_Leaves;
        ArrayList m_LeavesTemp;
        #endregion
    }
}
