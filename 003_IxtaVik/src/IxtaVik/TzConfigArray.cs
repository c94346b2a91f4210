/*
 * Provides an ArrayList that records the element type it is meant to hold, and a generic wrapper
 * giving typed access over such a list. TzConfigItems<T> forwards every operation to its
 * TzConfigArray and casts to T on reads. The list is exposed as Items, marked with TzConfigItem.
 * Init swaps in a new empty list of the given type, dropping any existing items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace IxtaVik
{
  // --------------------------------------------------------- CLASS TzConfigArray

  public class TzConfigArray : ArrayList
  {
    /// <summary>
    /// ArrayList itself does not check this type, so items of other types can still be added.
    /// </summary>
    public readonly System.Type ArrayType;

    public TzConfigArray(System.Type arrayType) 
    { 
      ArrayType = arrayType; 
    }

    public override string ToString() { return "Array: Type='" + ArrayType + "' Items: Count='" + Count + "'"; }
  }

  // --------------------------------------------- CLASS TzConfigItems

  [TzCustomConfigClass]
  public class TzConfigItems<T> : IEnumerable
  {
    public void Init (Type itemType)
    {
      this.itemType = itemType;
      items = new TzConfigArray(itemType);
    }

    #region Data

    private System.Type itemType = typeof(T);
    private TzConfigArray items = new TzConfigArray(typeof(T));

    #endregion

    #region Global Virtual Functions

    /// <summary>
    /// The get accessor's cast throws InvalidCastException when the stored item is not a T, for
    /// example after AddRange with other objects.
    /// </summary>
    public T this[int index]
    {
      get
      {
        return (T)items[index];
      }

      set
      {
        items[index] = value;
      }
    }

    public virtual string Name { get { return "TzConfigItems"; } }

    [TzConfigItem]
    public TzConfigArray Items { get { return items; } }

    public int Count { get { return items.Count; } }

    #endregion

    #region Methods

    public void Add(T item) { items.Add(item); }
    public void AddRange(ICollection items) { this.items.AddRange(items); }
    public bool Contains(T item) { return items.Contains(item); }
    public void Clear() { items.Clear(); }
    public void Sort() { items.Sort(); }
    public void Sort(IComparer comparer) { items.Sort(comparer); }
    public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    public object[] ToArray() { return items.ToArray(); }
    public void Remove(T item) { items.Remove(item); }
    public void RemoveAt(int index) { items.RemoveAt(index); }

    #endregion
  }
}
