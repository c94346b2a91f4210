/*
 * Provides a key-value store over a Hashtable in which every key passes through OnFormatIndexer on
 * Add, Contains, get and set, letting subclasses normalize keys. AliasIndexer lower-cases them,
 * which makes alias lookup case-insensitive. Enumeration yields the stored, normalized keys in
 * hashtable order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    public class TzCustomIndexer<IndexerType, ItemType> : IEnumerable
    {
        public TzCustomIndexer()
        {
            ht = new Hashtable();
        }

        public void Add(IndexerType indexerValue, ItemType itemValue)
        {
            // Throws ArgumentException when the normalized key already exists, e.g. adding "Date"
            // after "date" in an AliasIndexer.
            ht.Add(OnFormatIndexer(indexerValue), itemValue);
        }

        public bool Contains(IndexerType indexerValue)
        {
            return ht.Contains(OnFormatIndexer(indexerValue));
        }

        protected virtual IndexerType OnFormatIndexer(IndexerType index)
        {
            return index;
        }

        Hashtable ht;
        public ItemType this[IndexerType index]
        {
            get
            {
                // A missing key returns null.
                return (ItemType)ht[OnFormatIndexer(index)];
            }
            set
            {
                ht[OnFormatIndexer(index)] = value;
            }
        }

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return ht.Keys.GetEnumerator();
        }

        #endregion
    }

    public class AliasIndexer : TzCustomIndexer<string, TzDSStringAlias>
    {
        protected override string OnFormatIndexer(string index)
        {
            return index.ToLower();
        }
    }
}
