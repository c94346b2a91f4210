using System;
using System.Collections;

namespace IxtaVik
{

    /// <summary>    
    /// Represents a collection of key and value pairs that keeps the order in which the keys were added
    /// </summary>
    [Serializable()]
	public class TzHashTable : IEnumerable
	{
		/// <summary>
		/// hash holds the values and list holds the keys in the order they were added. Both must
		/// change together.
		/// </summary>
		private Hashtable hash = null;
		private ArrayList  list = null;

	public TzHashTable()
	{
		hash = new Hashtable();
		list = new ArrayList();
	}

    public TzHashTable( int count ) 
	{
		hash = new Hashtable( count );
		list = new ArrayList( count );
	}

    /// <summary>
    /// Returns value by key
    /// </summary>
    public object this[ object key ]
	{
		get
		{
			return hash[key];
		}
		set
		{
            // A new key set here is also appended to list, so it is enumerated and has an index.
            if ( !hash.ContainsKey( key ) )
                list.Add( key );
            hash[key] = value;
        }
	}

	public ICollection Keys
	{
		get 
		{
			return ArrayList.ReadOnly( list );
		}
	}

	public ICollection Values 
	{
		get
		{
			ArrayList values = new ArrayList( list.Count );
			foreach ( object key in list )
				values.Add( hash[key] );
			return values;
		}
	}

	public int Count 
	{
		get 
		{
			return hash.Count;
		}
	}

    /// <summary>
    /// Returns index of the key in collection of keys
    /// </summary>
	public int GetIndex( object key )
	{
		return list.IndexOf( key );
	}

    /// <summary>
    /// Returns value by index of key
    /// </summary>
	public object GetValueByIndex( int index )
	{
		return hash[list[index]];
	}

    /// <summary>
    /// Clears the collection
    /// </summary>
	public void Clear()
	{
		hash.Clear();
		list.Clear();
	}

    /// <summary>
    /// Adds the elemnt with the specified key and value in the table 
    /// </summary>
    /// <param name="key"> the key of the element to add </param>
    /// <param name="value">the vlue of the element to add</param>
    /// <returns>True</returns>
	public bool Add( object key, object value )
	{
		// Hashtable.Add throws on a duplicate key before list is touched, so the two stay
		// consistent.
		hash.Add( key, value );
		list.Add( key );
		return true;
	}

    /// <summary>
    /// Removes the element with specified key
    /// </summary>
    /// <param name="key"> The key of an element to remove </param>
    /// <returns>True</returns>
	public bool Remove( object key )
	{
		hash.Remove( key );
		list.Remove( key );
		return true;
	}

    /// <summary>
    /// Specifies whether an element is contained in the table's collection of keys
    /// </summary>
    /// <param name="key">The key to look for in the table's collections of keys</param>
    /// <returns>Returns boolean/type</returns>
    public bool ContainsKey(object key)
    {
        return hash.ContainsKey(key);
    }

    /// <summary>
    /// Specifies whether an element with specified value is contained in the table
    /// </summary>
    /// <param name="value">The value to look for in the table</param>
    /// <returns>Returns boolean/type</returns>
    public bool ContainsValue(object value)
    {
        return hash.ContainsValue(value);
    }


    #region IEnumerable Members

    public IEnumerator GetEnumerator()
    {
        // Enumerates keys in the order they were added, not values.
        return new TzEnumerator(this.list);
    }

    #endregion
}


}
