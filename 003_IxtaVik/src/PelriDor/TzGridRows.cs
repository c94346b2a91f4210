/*
 * Keeps a TzGrid's rows in a CollectionBase list and shows them through hashIndex, a map from
 * visible position to storage position, so sorting never moves the rows themselves. The indexer
 * and IndexOf work in visible positions, while RealIndex works in storage positions. The
 * CollectionBase hooks keep the map in step after inserts, removals and clears, and tell the grid
 * through Rows_CountChanged and Rows_Sorted. isSingleAdd holds back count notices during batch
 * calls, so only the last row of a batch triggers one. TzRows is a plain ArrayList with a
 * TzRow-typed indexer.
 */
using System;
using System.Collections;

namespace PelriDor
{
    public class TzRowCollection : CollectionBase
    {
        #region Atributes
        private TzGrid grid = null;
        internal TzGrid Grid
        {
            get { return this.grid; }
        }
        #endregion

        #region Constructor
        internal TzRowCollection(TzGrid grid)
        {
            this.grid = grid;
        }
        #endregion

        #region Functions      
      
        #region public

        public TzRow this[int index]
        {
            get
            {
                // index is a visible position. hashIndex turns it into a storage index, so after a
                // sort the row returned can differ from List[index].
                return ((TzRow)(List[hashIndex[index]]));
            }
        }

        /// <summary>
        /// Return index of row in the collection.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal int RealIndex(TzRow value)
        {
            return List.IndexOf(value);
        }

        internal void Sort(TzColumn column)
        {            
            // None leaves the current order unchanged and only tells the grid.
            if(column.SortType == System.Windows.Forms.SortOrder.None)
            {
                if (Grid != null)
                {
                    Grid.Rows_Sorted();
                }
                return;
            }
            
            ArrayList rowValues = new ArrayList();
            Hashtable hashTable = new Hashtable();

            IComparer comparer = Comparer.Default;
            for (int i = 0; i < this.Count; i++)
            {
                rowValues.Add(((TzRow)List[i])[column].Value);
            }
            bool rowValueCanSort = true;
            // A null value, or any exception from the sort, switches to comparing the ToString
            // text of each value, with null read as an empty string.
            if (rowValues.Contains(null))
            {
                rowValueCanSort = false;
            }                

            if (rowValueCanSort)
            {
                try
                {
                    rowValues.Sort(comparer);
                }
                catch
                {
                    rowValueCanSort = false;
                }
            }
            if (!rowValueCanSort)
            {
                //sorteren kan niet gebeuren, als Boolean -> probeer het dan als De tekst 
                rowValues.Clear();
                for (int i = 0; i < this.Count; i++)
                {
                    object value = ((TzRow)List[i])[column].Value;
                    if (value == null) value = "";
                    rowValues.Add(value.ToString());
                }

                rowValues.Sort(comparer);
            }

            // Descending order is the ascending list read backwards, so duplicates still stand
            // next to each other.
            if (column.SortType == System.Windows.Forms.SortOrder.Descending)
            {
                ArrayList valuesReverse = new ArrayList();
                for (int i = rowValues.Count - 1; i > -1; i--)
                {
                    valuesReverse.Add(rowValues[i]);
                }
                rowValues = valuesReverse;
            }

            hashIndex.Clear();
            for (int i = 0; i < this.Count; i++)
            {
                TzRow row = (TzRow)List[i];
                int helpIndexer = 0;

                object val = row[column].Value;

                object value;
                if (rowValueCanSort)
                {
                    value = val;
                }
                else
                {
                    if (val != null)
                        value = val.ToString();
                    else
                        value = "";
                }


                // Handles duplicates: IndexOf finds a value's first slot in the sorted list, and
                // hashTable counts how many rows with that value were already placed, so each next
                // duplicate takes the following slot. Example, ascending with values B, A, B: the
                // sorted list is A, B, B, so row 0 gets view 1, row 1 gets view 0 and row 2 gets
                // view 1 + 1 = 2. Equal values keep their storage order.
                if (hashTable.ContainsKey(value))
                {
                    helpIndexer = (int)hashTable[value] + 1;
                    hashTable[value] = helpIndexer;
                }
                else
                {
                    hashTable.Add(value, 0);
                }
                hashIndex.Add(rowValues.IndexOf(value) + helpIndexer, i);
            }  
            if (Grid != null)
            {
                Grid.Rows_Sorted();
            }
        }

        public void Add(TzRow row)
        {
            // Only this overload refuses a row already held; AddRange and InsertAt add without
            // this check.
            if(Contains(row))
                throw new System.Exception("You insert row which already exists !");

            // A single add always sends its count notice.
            isSingleAdd = true;
            List.Add(row);
        }

        public void AddRange(TzRow[] rows)
        {
            isSingleAdd = false;
            foreach (TzRow row in rows)
            {
                // Only the last array element turns notices back on, so the whole batch sends one
                // Rows_CountChanged, when that element is inserted. The comparison is by
                // reference.
                if (row == rows.GetValue(rows.Length - 1))
                    isSingleAdd = true;
                List.Add(row);                
            }            
            // An empty array must not leave later single changes silent.
            isSingleAdd = true;
        }

        public void AddRange(IList rows)
        {
            isSingleAdd = false;
            foreach (TzRow row in rows)
            {
                if (row == rows[rows.Count - 1])
                    isSingleAdd = true;
                List.Add(row);                
            }           
            isSingleAdd = true;
        }

        public void InsertAt(int index, IList rows)
        {
            // An index past the end is clamped to Count. Each following row goes after the one
            // before it, so the rows keep their order.
            if (index > Count)            
                index = Count;
            
            if (rows.Count > 0)
            {
                isSingleAdd = false;
                foreach (TzRow row in rows)
                {
                    if (row == rows[rows.Count - 1])
                        isSingleAdd = true;
                    // Inserting before the end makes OnInsertComplete reset the view map to
                    // storage order.
                    List.Insert(index, row);
                    index++;                   
                }           
            }
        }        

        public int IndexOf(TzRow value)
        {
            // Finds the storage index first, then searches the map linearly for its visible
            // position; a row not in the list gives -1.
            int realIndex = List.IndexOf(value);
            for (int i = 0; i < this.Count; i++)
            {                
                if (hashIndex[i] == realIndex)
                    return i;
            }
            return -1;
        }        

        public void Remove(IList rows)
        {
            isSingleAdd = false;
            // The notice goes with the last listed row that is in the collection.
            int last = rows.Count - 1;
            // Without this search, a batch ending in a row that is not held would send no count
            // notice.
            while (last >= 0 && !List.Contains(rows[last]))
                last--;
            foreach (TzRow row in rows)
            {
                if (last >= 0 && row == rows[last])
                    isSingleAdd = true;

                // Rows not held here are skipped.
                if(List.Contains(row))
                    List.Remove(row);
                
            }            
            // Later single changes notify again, also after an empty list.
            isSingleAdd = true;
        }
        public void Remove(TzRow value)
        {
            List.Remove(value);            
        }

        public bool Contains(TzRow value)
        {
            return List.Contains(value);
        }
        #endregion

        #region private

        private void CountChanged(bool added)
        {
            // Needs both a grid and the single-change flag; inside a batch, calls made before the
            // last row stay silent.
            if (Grid != null && isSingleAdd == true)            
                Grid.Rows_CountChanged(added);            
        }       

        #region override

        protected override void OnClear()
        {
            base.OnClear();
        }
        protected override void OnInsert(int index, object value)
        {
            // The type check is exact, so a subclass of TzRow is refused as well as any other
            // object.
            if (value.GetType() != typeof(TzRow))
                throw new ArgumentException("1value must be of type TzGridRow.", "value");
                       
            base.OnInsert(index, value);
        }                
        protected override void OnRemove(int index, object value)
        {         
            if (value.GetType() != typeof(TzRow))
                throw new ArgumentException("2value must be of type TRow.",
                    "value");
            
        }
        protected override void OnClearComplete()
        {            
            hashIndex.Clear();
            if (grid != null)
            {
                // Once the map is empty, IndexOf returns -1 for any row, so a selected row is
                // always cleared here.
                if (Grid.SelectedRow != null && IndexOf(Grid.SelectedRow) == -1)
                {
                    Grid.SelectedRow = null;
                }

                CountChanged(false);
            }            
            base.OnClearComplete();
        }
        protected override void OnInsertComplete(int index, object value)
        {
            // An insert at a storage index that is already a view key means rows shifted. The map
            // is then rebuilt as identity over 0..Count-1, and any sort order is dropped.
            // Appending uses a new key. Example: with three rows at keys 0 to 2, Add maps 3 to 3,
            // while inserting at 1 finds key 1 and resets the map.
            if (hashIndex.ContainsKey(index))
            {                
                hashIndex.Clear();
                for (int i = 0; i < this.Count; i++)
                {
                    hashIndex.Add(i, i);
                }
            }
            else
            {
                hashIndex.Add(index, index);
            }
            CountChanged(true);                
            
            base.OnInsertComplete(index, value);
        }
        protected override void OnRemoveComplete(int index, object value)
        {
            TzRow row = value as TzRow;
            int hashIndexer = -1;
            // Finds the visible position that showed the removed storage index; if none matches,
            // the map is out of step and the removal stops with an exception.
            foreach (int i in hashIndex.Keys)
            {
                if (hashIndex[i] == index)
                {
                    hashIndexer = i;
                    break;
                }
            }
            if (hashIndexer == -1)
            {
                throw new System.Exception("Internal Exception, removing row from grid");
            }
            hashIndex.Remove(hashIndexer);


            // fullfill empty space in VIEW
            System.Collections.Generic.Dictionary<int, int> newHashIndex 
                = new System.Collections.Generic.Dictionary<int, int>();
            // Closes both gaps: storage indexes above the removed one move down by one, and
            // visible positions after hashIndexer move up by one. Example: with the map 0->2,
            // 1->0, 2->1, removing storage 0 drops key 1; then 0->2 becomes 0->1 and 2->1 becomes
            // 1->0.
            foreach (int key in hashIndex.Keys)
            {
                int val = hashIndex[key];

                if (val >= index) 
                    val--;

                if (key >= hashIndexer)
                    newHashIndex.Add(key - 1, val);
                else
                    newHashIndex.Add(key, val);
            }
            hashIndex = newHashIndex;

            base.OnRemoveComplete(index, value);
            // Removing the selected row clears the selection and marks toSelect; the re-selection
            // waits until after the count notice.
            if (value == Grid.SelectedRow)
            {
                Grid.SelectedRow = null;
                toSelect = true;
            }
            
            CountChanged(false);

            // In a batch, toSelect stays set until the last row, so the new selection is the row
            // now at the last removed row's visible position, or the last row if that position is
            // past the end. Example: removing the selected row at view 4 of five leaves Count 4,
            // so the row at view 3 is selected.
            if (toSelect && isSingleAdd == true)
            {
                if (this.Count > hashIndexer)
                {
                    grid.SelectedRow = this[hashIndexer];
                }
                else if (this.Count > 0)
                {
                    grid.SelectedRow = this[this.Count - 1];
                }
                toSelect = false;
            }
            
        }

        #endregion override

        #endregion private
        #endregion Functions

        #region Atributes
        /// <summary>
        /// True outside batch calls; AddRange, InsertAt and Remove(IList) lower it and raise it
        /// again for their last row.
        /// </summary>
        private bool isSingleAdd = true;
        /// <summary>
        /// Carries a pending re-selection across the removals of one batch.
        /// </summary>
        private bool toSelect = false;
        
        /// <summary>
        /// The key is the visible position and the value is the storage index in List; the indexer
        /// and IndexOf expect the keys to run 0..Count-1.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> hashIndex = new System.Collections.Generic.Dictionary<int, int>();
        #endregion Atributes
    }
    /// <summary>
    /// The indexer casts to TzRow, so reading back any other stored object throws
    /// InvalidCastException.
    /// </summary>
    internal class TzRows : ArrayList
    {
        #region Atributes

        public TzRow this[int index]
        {
            // get the value
            get
            {
                return (TzRow)base[index];
            }

            // set the value
            set
            {
                base[index] = value;
            }
        }
        #endregion Atributes

        #region Constructor
        public TzRows() : base()            
        {
        }       
        #endregion Constructor
    }
}
