using System;
using System.Collections;
using System.ComponentModel.Design.Serialization;
using System.Data.OleDb;

namespace PelriDor
{
	/// <summary>
  /// Дополнительное использование : &= TzColumnCollection - содержит массив TzColumn
	/// </summary>
	public class TzColumnCollection : CollectionBase, IDisposable
	{
    // Данный класс был изменен, так как при подключении
    // функции логического удаления и вставки столбцов были
    // обнаружены недочеты в алгоритме:
    // после вставки и удаления столбцов необходимо изменять все
    // элементы массива (index всех элементов
    // меняется, так как массив представляет собой ObjectList)
    // Было принято решение :
    // в массиве ObjectList  column хранить все столбцы
    // (даже скрытые) и в hashtable KeyIndex хранить информацию
    // о том, по какому индексу прячется данный столбец
    // в ObjectList

    #region Переменные, свойства

    // указатель на Grid
    private  TzGrid grid;

    //в Value - Index в массиве, в Key - имя столбца
    private Hashtable hashName = new Hashtable() ;
    
    //реальные индексы(массив real) -> поставленные в соответствие
    //индексам в массиве, где они хранятся
    private Hashtable hashIndex = new Hashtable();

    /// <summary>
    /// Возвращает столбец по его индексу
    /// </summary>
    public TzColumn this[int index]
    {
      get
      {
        // Logical index is mapped through hashIndex to the storage slot; an unknown index throws
        // on the unboxing of null.
        return (TzColumn)this.List[(int)hashIndex[index]];
      }
      set
      {
        // The setter maps the logical index through hashIndex like the getter.
        int slot = (int)hashIndex[index];
        TzColumn old = (TzColumn)this.List[slot];
        this.List[slot] = value;
        InitColumn(value);
        if (old != null && !object.ReferenceEquals(old, value))
          DoneColumn(old);
        ReHashName();
      }
    }

    /// <summary>
    /// Возвращает столбец по его имени
    /// </summary>
    public TzColumn this[string name]
    {
      get
      {
        if (!hashName.Contains(name))
          throw new ArgumentException("There is no column with such name");
        // hashName stores logical positions, so lookup goes through the int indexer.
        return this[(int)hashName[name]];
      }
    }
    
    internal TzGrid Grid
    {
      get{return grid;}
      set{this.grid=value;}
    }

    #endregion

    #region Инициализация

    public TzColumnCollection()
    {}

		#endregion

    /// <summary>
    /// Moves the column at logical StartPos to FinishPos by rebuilding hashIndex; storage order is
    /// unchanged. Out of range positions are silently ignored.
    /// </summary>
    public void ChangePlace(int StartPos, int FinishPos)
    {

      if (FinishPos<-1 || StartPos<0 ||
          FinishPos>Count || StartPos>=Count)
        //если неверно указаны позиции
        return;

      // Example moving right, 0 to 2 with four columns: mapping [a,b,c,d] becomes [b,c,a,d].
      bool IsShiftRight = (FinishPos - StartPos) > 0;
      int ShiftLength = Math.Abs(StartPos - FinishPos);
      int MinPos = Math.Min(StartPos, FinishPos);
      int MaxPos = Math.Max(StartPos, FinishPos);
      ArrayList TmpArr = new ArrayList();

      TzColumn CallColumn = this[StartPos];

      if (ShiftLength != 0) //если позиции разные
      {
        if (IsShiftRight) //если столбец двигается вправо
        {
          for (int i = 0; i < MinPos; i++)
            TmpArr.Add(hashIndex[i]);
          for (int i = 0; i < ShiftLength - 1; i++)
            TmpArr.Add((int)hashIndex[MinPos + i + 1]);
          TmpArr.Add(hashIndex[MinPos]);
          for (int i = MaxPos; i < Count; i++)
            TmpArr.Add(hashIndex[i]);

          hashIndex.Clear();//заново создаем отображение
                            //реальных индексов в индексы
          for (int i = 0; i < Count; i++)
            hashIndex.Add(i, TmpArr[i]);
        }
        else //если столбец двигается влево
        {
          for (int i = 0; i < MinPos; i++)
            TmpArr.Add(hashIndex[i]);
          // Example moving left, 2 to 0: [a,b,c,d] becomes [c,a,b,d].
          TmpArr.Add(hashIndex[MaxPos]);
          for (int i = 0; i <= ShiftLength - 1; i++)
            TmpArr.Add((int)hashIndex[MinPos + i]);
          for (int i = MaxPos; i < Count; i++)
            TmpArr.Add(hashIndex[i+1]);

          hashIndex.Clear();
          for (int i = 0; i < Count; i++)
            hashIndex.Add(i, TmpArr[i]);
        }

        // Names are remapped after every reordering so name lookup follows the new logical
        // positions.
        ReHashName();
      }

      // The grid is notified even when the positions are equal.
      if (Grid != null)
        Grid.Columns_ChangedPlaces(CallColumn);
    }

    /// <summary>
    ///(Re)оформляет ассоциативный массив hashName,
    ///по которому можно всегда узнать позицию столбца по имени
    /// </summary>
    private void ReHashName()
    {
      hashName.Clear() ;
		  for (int i = 0; i < List.Count; i++)
			  hashName.Add(this[i].Name, i);
    }

    /// <summary>
    /// index в hashIndex
    /// </summary>
    internal int RealIndex(int index)
    {
      // Linear search returning the logical index for a storage slot, or -1.
      for (int i = 0; i < Count; i++)
        if ((int)hashIndex[i] == index)
          return i;
      return -1;
    }

    /// <summary>
    /// ищет value в массиве и возвращает index
    /// </summary>
    internal int RealIndex(TzColumn value)
    {
		  return List.IndexOf(value) ;
    }

    /// <summary>
    /// hashIndex в index
    /// </summary>
    internal int NotRealIndex(int index)
    {
      TzColumn column = (TzColumn)List[index];
		  return IndexOf(column) ;
    }

		/// <summary>
		/// Добавляет в набор необходимый столбец. 
		/// </summary>
		/// <param name="value">Cтолбец, добавляемый в набор</param>
		public void Add(TzColumn value)
		{
        TzColumn col = value;
			  List.Add(col) ;
		}

    public TzColumn Add(string name, string caption, int width)
    {
      TzColumn col = new TzColumn(name, caption);
      col.Width = width;
			List.Add(col) ;
      return col;
    }

    public void AddRange(TzColumn[] values)
    {
      // Replacing the range clears first, which disposes every existing column through OnClear.
      List.Clear();
      if (values != null)
			  for (int i=0; i<values.Length; i++)
            Add(values[i]);
    }

		/// <summary>
		///<para>Возвращает позицию указанного столбца в наборе по его имени.</para>
		/// </summary>
		/// <param name="value">Столбец <see cref="TzColumn"/>, позиция которого ищется.</param>
		/// <returns>Позиция столбца в наборе.</returns>
		public int IndexOf(TzColumn value)
		{
		  // Throws on the unboxing of null when the name is not in the collection.
		  return (int)hashName[value.Name];
		}

		/// <summary>
    ///Удаляет из набора указанный столбец.
		/// </summary>
		/// <param name="value">
    /// Удаляется столбец <see cref="TzColumn"/> в наборе.
		/// </param>
		public void Remove(TzColumn value)
		{
			List.Remove(value) ;
		}
    private new void RemoveAt(int index)
    {
      List.RemoveAt((int)hashIndex[index]) ;
    }

		/// <summary>
		/// Возвращает логическое значение, указывающее значение, находится 
    /// ли указанный столбец в наборе. 
		/// </summary>
		/// <param name="value">
		/// Идентификатор, указывающий искомый столбец.
    /// </param>
		/// <returns>
    /// Возвращает элемент <see langword="true"/>, если объект <see cref="TzColumn"/> 
    /// в наборе.в противном случае значение false.
    /// </returns>
		public bool Contains( TzColumn value )
		{
			return List.Contains( value ) ;
		}
    /// <summary>
    /// Является ли элемент в наборе - элементом имеющим данное имя
    /// </summary>
    /// <param name="columnName"></param>
    /// <returns></returns>
    public bool Contains(string columnName)
    {
      return hashName.ContainsKey(columnName);
    }

    #region внутренние методы

    /// <summary>
    /// Обработчик, вызыв. при добавлении новой column в массив
    /// </summary>
    /// <param name="column"></param>
    // сначала вызов OnInsert(int, object), затем идет вставка
    // element и вызов OnInsertComplete(int, object)
    private void InitColumn(TzColumn column)
    {
      column.Grid = grid;
    }

    /// <summary>
    /// Обработчик, вызыв. при удалении column из массива
    /// </summary>
    /// <param name="column"></param>
    // сначала вызов OnRemove(int, object), затем идет удаление
    // element и вызов OnRemoveComplete(int, object)
    private void DoneColumn(TzColumn column)
    {
      // Removing a column from the collection disposes it.
      column.Dispose();
    }

    /// <summary>
    /// Освобождает всю ЗП
    /// </summary>
	  private void Dispose(bool disposable)
	  {
	    if (disposable)
	    {
	      grid = null;
	      Clear();
	    }
	  }
    #endregion

    #region перегруженные методы from CollectionBase

    protected override void OnClear()
    {
      // Columns are disposed before the list is emptied; OnClearComplete then resets both maps.
      foreach (TzColumn column in this)
        DoneColumn(column);
      base.OnClear();
    }

    protected override void OnInsert(int index, object value)
    {
      // проверка объект на нетрезвость
      if (value.GetType()!=typeof(TzColumn) &&
         !value.GetType().IsSubclassOf(typeof(TzColumn)))
        throw new ArgumentException("value must be of type TColumn.", "value");
      InitColumn(value as TzColumn);
    }

    protected override void OnRemove(int index, object value)
    {
      if (value.GetType()!=typeof(TzColumn) &&
         !value.GetType().IsSubclassOf(typeof(TzColumn)))
        throw new ArgumentException("value must be of type TColumn.", "value");
      DoneColumn(value as TzColumn);
    }

    protected override void OnClearComplete()
    {
      hashIndex.Clear();
      ReHashName();
      if (Grid!=null)
        Grid.Grid_ClearColumns();
      base.OnClearComplete();
    }

    protected override void OnInsertComplete(int index, object value)
    {
      TzColumn column = value as TzColumn;
      // New columns are always appended, so the new logical and storage index are both Count-1.
      hashIndex.Add(Count-1, Count-1);
      ReHashName();
      if (Grid!=null)
        Grid.Grid_AddedColumn(column);
      base.OnInsertComplete(index, value);
    }

    protected override void OnRemoveComplete(int index, object value)
    {
      TzColumn column = value as TzColumn;
      ArrayList tmp = new ArrayList();
      // Drops the removed slot from the mapping and shifts higher storage slots down by one; e.g.
      // removing slot 1 from [2,0,1] gives [1,0].
      for (int i = 0; i < hashIndex.Count; i++)
        if ((int)hashIndex[i] > index)
          tmp.Add((int)hashIndex[i] - 1);
        else if ((int)hashIndex[i] < index)
          tmp.Add(hashIndex[i]);
      hashIndex.Clear();
      for (int i = 0; i < Count; i++)
        hashIndex.Add(i, tmp[i]);
      ReHashName();

      if (Grid!=null)
        Grid.Grid_RemovedColumn(column, index);
      base.OnRemoveComplete(index, value);
    }
	  #endregion
	  public void Dispose()
	  {
      // SuppressFinalize before disposal, which clears the list and disposes every column.
      System.GC.SuppressFinalize(this);
	    Dispose(true);
	  }
  }
}
