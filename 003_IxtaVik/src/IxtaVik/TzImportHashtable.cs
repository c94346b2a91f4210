/*
 * Groups values by key. Add appends to a per-key list, creating it on the first value, and the
 * indexer returns that list or null when the key is absent.
 */
namespace IxtaVik
{
    using System;
    using System.Collections;

    public class TzImportHashtable
    {
        private Hashtable hash;

        /// <summary>
        /// Stored boxed in the hashtable, so Values yields these wrappers rather than the lists
        /// themselves.
        /// </summary>
        internal struct Data
        {
            public object key;
            public ArrayList values;

            public Data(object key, object value)
            {
                this.key = key;
                this.values = new ArrayList();
                this.values.Add(value);
            }

            public override string ToString()
            {
                return "Key: " + this.key + ", values: " + this.values.Count + " Counts";
            }

        }

        public TzImportHashtable()
        {
            hash = new Hashtable();
        }

        public int Count
        {
            get{ return hash.Count; }
        }

        public ICollection Keys
        {
            get{ return hash.Keys; }
        }

        public ICollection Values
        {
            get{ return hash.Values; }
        }

        /// <summary>
        /// Returns the live list, so changes made through it affect the table.
        /// </summary>
        public ArrayList this[object key]
        {
            get 
            {
                object oTmp = hash[key];
                if (oTmp != null)
                    return ((Data)oTmp).values;
                return null;
            }
        }

        public void Add(object key, object value)
        {
            // Unboxing copies the struct, but the copy's values field still refers to the same
            // ArrayList, so the append is kept.
            if (hash.Contains(key))
                ((Data)hash[key]).values.Add(value);
            else
            {
                Data d = new Data(key, value);
                hash.Add(key, d);
            }
        }

        public void Clear()
        {
            hash.Clear();
        }

        public bool Contains(object key)
        {
            return hash.Contains(key);
        }
    }
}
