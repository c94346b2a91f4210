/*
 * Hands out unique integers kept in an ascending list, starting at an initial number. The checked
 * Add returns the requested number if it is free, otherwise the next free number above it, while
 * the unchecked overload appends the number as given.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik
{
    public class TzNumberArray
    {
        private int m_lastNum;
        private int m_initNum;
        private List<int> list = new List<int>();

        public TzNumberArray()
        {
            Init(1);
        }

        public TzNumberArray(int startNum)
        {
            Init(startNum);
        }

        private void Init(int initNum)
        {
            m_initNum = initNum;
            m_lastNum = initNum;
            list.Clear();
        }

        public bool Contains(int num)
        {
            return list.Contains(num);
        }

        /// <summary>
        /// Assumes the last element is the largest; for the list [1,2,3,5] it returns 6.
        /// </summary>
        public int MaxNum
        {
            get
            {
                if (list.Count > 0)
                    return list[list.Count - 1] + 1;
                return m_initNum;
            }
        }

        public int LastNum
        {
            get
            {
                return m_lastNum;
            }
        }

        public void Clear()
        {
            Init(m_initNum);
        }

        public int Add(int num, bool withCheck)
        {
            if (withCheck)  
                return Add(num);
            list.Add(num);
            m_lastNum = num;
            return num;
        }

        public int Add(int num)
        {
            int maxnum = MaxNum;
            // A number below the start is replaced by MaxNum and appended.
            if (num < m_initNum)
            {
                list.Add(maxnum); m_lastNum = maxnum; return maxnum;
            }
            if (num >= maxnum)
            {
                list.Add(num); m_lastNum = num; return num;
            }

            int pos = -1;
            // Each call that hits a taken number bumps num by one and tries again. Example: with
            // the list [1,2,3,5], Add(2) finds 2 and 3 taken. Then 4 falls between 3 and 5,
            // FindPos returns index 3, and the result is 4.
            while (pos == -1)
            {
                pos = FindPos(ref num, 0, list.Count);
            }
            list.Insert(pos, num);
            m_lastNum = num;                        
            return num;
        }

        /// <summary>
        /// Binary search over [startIndex, stopIndex) for the insertion index of num. When num is
        /// already present, it increments num through ref and returns -1.
        /// </summary>
        private int FindPos(ref int num, int startIndex, int stopIndex)
        {
            if (startIndex == stopIndex)
                return startIndex;
            int pos = (stopIndex + startIndex) / 2;
            int listVal = list[pos];
            if (num < listVal)
            {
                return FindPos(ref num, startIndex, pos);
            }
            if (num > listVal)
            {
                return FindPos(ref num, pos + 1, stopIndex);
            }
            //num == listVal
            num = num + 1;
            return -1;//search agian with new num value

            
        }
    


            
    
    }
}
