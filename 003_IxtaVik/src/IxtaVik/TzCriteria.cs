/*
 * Builds an SQL WHERE clause from a sequence of condition items plus parenthesis and
 * logical-operator markers. Markers are stored in hashBreckets keyed by item index: BeginGroup and
 * GroupOperator attach to the index of the next item to be added, and EndGroup attaches to the
 * last item added, so calls must come in reading order. The + operators wrap these calls and
 * return the mutated left operand. ToString walks the items, emitting for each its operator,
 * opening parentheses, item text and closing parentheses.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    public class TzCriteria : IEnumerable
    {
        public TzCriteria()
        {
            Init();
        }

        public TzCriteria(Enum enumValue, TzSQLOperator op, object objValue)
        {
            Init();
            Add(enumValue, op, objValue);
        }

        public TzCriteriaItem this[int index]
        {
            get
            {
                return items[index] as TzCriteriaItem;
            }
        }
        public int Count
        {
            get
            {
                return items.Count;
            }
        }

        void Init()
        {
            items = new ArrayList();
            hashBreckets = new Hashtable();
        }

        /// <summary>
        /// Returns a new instance on each read, so the + operators, which mutate their left
        /// operand, cannot affect other users of Empty.
        /// </summary>
        public static TzCriteria Empty
        {
            get
            {
                return new TzCriteria();
            }
        }

        public void Reset()
        {
            items.Clear();
            hashBreckets.Clear();
        }

        public void Add(Enum enumValue, TzSQLOperator op, object objValue)
        {
            Add(new TzCriteriaItem(enumValue, op, objValue));
        }

        public void Add(Enum enumValue)
        {
            Add(new TzCriteriaItem(enumValue, TzSQLOperator.NONE, null));
        }

        public void Add(TzCriteriaItem item)
        {
            items.Add(item);
        }

        /// <summary>
        /// Sets the operator that will join the next added item to the previous one; calling it
        /// twice before adding an item keeps the last value.
        /// </summary>
        public void GroupOperator(TzSQLGroupOperator gop)
        {
            int index = items.Count;
            GroupInfo gi = new GroupInfo();
            if (hashBreckets.ContainsKey(index))
            {
                // GroupInfo is a class, so changing the fetched instance updates the stored entry
                // without writing it back.
                gi = (GroupInfo)(hashBreckets[index]);
                gi.gop = gop;
            }
            else
            {
                gi.gop = gop;
                hashBreckets.Add(index, gi);
            }
        }

        public void BeginGroup()
        {
            // Opening parentheses belong to the item about to be added, so "((" before an item
            // gives openedCount 2 at that index.
            int index = items.Count;
            GroupInfo gi = new GroupInfo();
            if (hashBreckets.ContainsKey(index))
            {
                gi = (GroupInfo)(hashBreckets[index]);
                gi.openedCount++;
            }
            else
            {
                gi.openedCount++;
                hashBreckets.Add(index, gi);
            }
        }

        public void EndGroup()
        {
            // Closing parentheses belong to the most recently added item.
            int index = items.Count - 1;
            GroupInfo gi = new GroupInfo();
            if (hashBreckets.ContainsKey(index))
            {
                gi = (GroupInfo)(hashBreckets[index]);
                gi.closedCount++;
            }
            else
            {
                gi.closedCount++;
                hashBreckets.Add(index, gi);
            }
        }

        /// <summary>
        /// Returns count copies of "(" or ")" for the item at index, or an empty string when none
        /// are recorded.
        /// </summary>
        public string isBrecket(int index, bool opened)
        {
            if (hashBreckets.ContainsKey(index))
            {
                GroupInfo gi = (GroupInfo)(hashBreckets[index]);
                int count = opened ? gi.openedCount : gi.closedCount;
                if (count > 0)
                {
                    System.Text.StringBuilder text = new System.Text.StringBuilder();
                    for (int i = 0; i < count; i++)
                        text.Append(opened ? '(' : ')');
                    return text.ToString();
                }
            }
            return string.Empty;
        }

        public string GetOperator(int index)
        {
            // Items with no recorded operator are joined with AND.
            TzSQLGroupOperator gop = TzSQLGroupOperator.AND;

            if (hashBreckets.ContainsKey(index))
            {
                GroupInfo gi = (GroupInfo)(hashBreckets[index]);
                gop = gi.gop;
            }

            // Index 0 uses the operator's alternate name and every later index uses its plain
            // name, both taken from TzAttributProvider.
            if (index == 0)
            {
                return TzAttributProvider.GetAlternateName(gop).AlternateName;
            }
            else
            {
                return TzAttributProvider.GetName(gop);
            }
        }

        public override string ToString()
        {
            if (Count > 0)
            {
                // Example: c += "("; c += a; c += b; c += ")" records opened 1 at index 0 and
                // closed 1 at index 1, producing " WHERE X (a Y b) ", where X is AND's alternate
                // name and Y its plain name.
                System.Text.StringBuilder text = new System.Text.StringBuilder(" WHERE " + GetOperator(0) + ' ' + isBrecket(0, true) + this[0] + isBrecket(0, false));

                for (int i = 1; i < Count; i++)
                    text.Append(' ' + GetOperator(i) + ' ' + isBrecket(i, true) + this[i] + isBrecket(i, false) + ' ');

                return text.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Accepts only strings made of '(' and ')', calling BeginGroup or EndGroup for each
        /// character. Any other character, including a space, throws, although the parentheses
        /// before it are already recorded. An empty string changes nothing.
        /// </summary>
        public static TzCriteria operator +(TzCriteria criteria, string strValue)
        {
            bool emptyString = true;

            foreach (char item in strValue)
            {
                if (item == '(')
                    criteria.BeginGroup();
                else if (item == ')')
                    criteria.EndGroup();
                else
                {
                    emptyString = false;
                    break;
                }
            }

            if (!emptyString)
                throw new Exception("Bad string");

            return criteria;
        }

        public static TzCriteria operator +(TzCriteria criteria, TzSQLGroupOperator gop)
        {
            criteria.GroupOperator(gop);
            return criteria;
        }

        public static TzCriteria operator +(TzCriteria criteria, TzCriteriaItem item)
        {
            criteria.Add(item);
            return criteria;
        }

        /// <summary>
        /// Copies only the items of criteria2; its parentheses and operators are not carried over,
        /// and criteria1 itself is returned.
        /// </summary>
        public static TzCriteria operator +(TzCriteria criteria1, TzCriteria criteria2)
        {
            foreach (TzCriteriaItem item in criteria2)
                criteria1.Add(item);
            return criteria1;
        }

        ArrayList items;

        Hashtable hashBreckets;

        #region IEnumerable Members

        public System.Collections.IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        #endregion

        internal class GroupInfo
        {
            public int openedCount;
            public int closedCount;
            public TzSQLGroupOperator gop;
        }
    }

    public class TzCriteriaItem
    {
        public TzCriteriaItem(Enum enumValue, TzSQLOperator op, object objValue)
        {
            this.enumValue = enumValue;
            this.op = op;
            this.objValue = objValue;
        }

        public readonly Enum enumValue;
        public readonly TzSQLOperator op;
        public readonly object objValue;

        public override string ToString()
        {
            // Renders the field by its enum name, then the operator name and the value; values are
            // inserted through ToString without quoting.
            if (objValue != null)
            {
                // A string is not an IList, so only arrays and lists take this path; e.g. values
                // {1, 2} give "Field OP ( 1, 2 )".
                if (objValue is System.Collections.IList)
                {
                    string strValues = string.Empty;
                    foreach (var objItem in (objValue as System.Collections.IList))
                        strValues += strValues == string.Empty ? objItem.ToString() : ", " + objItem.ToString();
                    return enumValue.ToString() + ' ' + TzAttributProvider.GetName(op) + " ( " + strValues + " )";
                }
                return enumValue.ToString() + ' ' + TzAttributProvider.GetName(op) + ' ' + objValue.ToString();
            }
            // A null value, as used by Add(Enum), renders just the enum name.
            return enumValue.ToString();
        }
    }
}
