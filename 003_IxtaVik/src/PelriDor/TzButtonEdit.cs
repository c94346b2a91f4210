using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;
using System.Runtime.CompilerServices;

namespace PelriDor
{
	/// <summary>
	/// TzButtonEdit
	/// </summary>
	public class TzButtonEdit : System.Windows.Forms.UserControl, IControlsInfo
	{
		private System.EventHandler selectedItemChanged;

		/// <summary>
		/// SelectedItemChanged
		/// </summary>
		public event EventHandler SelectedItemChanged
		{
			// Synchronized accessors serialize subscribe and unsubscribe on this instance. The
			// delegate is still invoked without a lock.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { selectedItemChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { selectedItemChanged -= value; }
		}

		private System.EventHandler editTextChanged;

		/// <summary>
		/// EditTextChanged
		/// </summary>
		public event EventHandler EditTextChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { editTextChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { editTextChanged -= value; }
		}

		private System.EventHandler enterClicked;

		/// <summary>
		/// EnterClicked
		/// </summary>
		public event EventHandler EnterClicked
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { enterClicked += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { enterClicked -= value; }
		}

		private System.EventHandler valueChanged;

		/// <summary>
		/// ValueChanged
		/// </summary>
		public event EventHandler ValueChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { valueChanged += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { valueChanged -= value; }
		}

		/// <summary>
		/// Указывает является ли форма обычной
		/// </summary>
		protected bool isUsualForm = true;

		/// <summary>
		/// Данные для заголовка
		/// </summary>
		protected string captionText = String.Empty;

		/// <summary>
		/// Идентификатор текста заголовка из ресурсов
		/// </summary>
		protected int captionTextID = -1;

		/// <summary>
		/// Индекс колонки с видимыми значениями по умолчанию
		/// </summary>
		protected int m_DefaultColumnIndex = -1;

		/// <summary>
		/// Значение по умолчанию
		/// </summary>
		protected object m_DefaultValue;

		/// <summary>
		/// Автозавершение при редактировании
		/// </summary>
		protected bool m_AutoComplete = true;

		/// <summary>
		/// Флаг для блокировки обработчика события
		/// </summary>
		protected TzEventLocker m_LockUpdate = new TzEventLocker();

		/// <summary>
		/// Флаг для блокировки обработчика события
		/// </summary>
		protected TzEventLocker m_LockEdit = new TzEventLocker();

		/// <summary>
		/// Флаг для блокировки обработчика события
		/// </summary>
		protected TzEventLocker m_LockSelectedIndex = new TzEventLocker();

		/// <summary>
		/// Найден ли в колонке значений по умолчанию
		/// </summary>
		protected bool isFoundInDefault = true;

		private bool isBindingGrid = false;

		/// <summary>
		/// IsBindingGrid
		/// </summary>
		public bool IsBindingGrid
		{
			get { return isBindingGrid; }
			set
			{
				isBindingGrid = value;
				if (isBindingGrid)
				{
					// In binding mode Value is an int row ID, and -1 means no selection. The map
					// from ID to row is rebuilt from the current Items. If two rows share an ID,
					// the first one is kept. Rows added afterwards are not in the map until this
					// property is set to true again.
					m_DefaultValue = -1;
					ht_Values.Clear();
					foreach (TzRow row in Items)
					{
						TzDataRow dataRow = (TzDataRow)row.Tag;
						if (!ht_Values.ContainsKey(dataRow.ID))
						{
							ht_Values.Add(dataRow.ID, row);
						}
					}
				}
			}
		}

		/// <summary>
		/// Считывает из строки значения фильтра
		/// </summary>
		public bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert)
		{
			// Examples of the syntax this accepts: "!abc" gives isInvert and value "abc". "=abc"
			// gives isEqual and value "abc". ">= 5" gives minValue "5" and isEqual. "<7" gives
			// maxValue "7". "10-20" gives minValue "10", maxValue "20" and isEqual. An empty
			// string gives value String.Empty. The '!' prefix must come before '='.
			if (text.Length > 0)
			{
				// Определяем признак инверсии
				if (text[0] == '!')
				{
					isInvert = true;
					text = text.Remove(0, 1);
				}
				else
				{
					isInvert = false;
				}

				// Определяем признак точного сравнения
				if (text.Length > 0 && text[0] == '=')
				{
					isEqual = true;
					text = text.Remove(0, 1);
				}
				else
				{
					isEqual = false;
				}

				if (text.Length > 0 && text[0] == '>')
				{
					// The text after '>' or '<' is trimmed, so "> =5" is handled the same as
					// ">=5".
					text = text.Substring(1).Trim();
					if (text.Length > 0 && text[0] == '=')
					{
						isEqual = true;
						text = text.Remove(0, 1);
					}
					minValue = text;
					return true;
				}
				else if (text.Length > 0 && text[0] == '<')
				{
					text = text.Substring(1).Trim();
					if (text.Length > 0 && text[0] == '=')
					{
						isEqual = true;
						text = text.Remove(0, 1);
					}
					maxValue = text;
					return true;
				}
				else
				{
					int indexOfMinus = text.IndexOf('-');
					// A dash is read as a range only when something appears on both sides of it.
					// "-5" and "5-" fall through to the else branch and are taken as a plain
					// value.
					if (indexOfMinus > 0 && indexOfMinus < text.Length - 1)
					{
						minValue = text.Substring(0, indexOfMinus).Trim();
						maxValue = text.Substring(indexOfMinus + 1).Trim();
						if (minValue != null && maxValue != null)
						{
							isEqual = true;
							return true;
						}
					}
					else
					{
						value = text;
						return true;
					}
				}
			}
			else
			{
				value = String.Empty;
				return true;
			}
			return false;
		}

		private TzButtonEditFilter filterControl;

		/// <summary>
		/// FilterControl
		/// </summary>
		public TzFilterControl FilterControl
		{
			get
			{
				if (filterControl == null)
				{
					filterControl = new TzButtonEditFilter(this);
				}

				return filterControl;
			}
		}

		/// <summary>
		/// Value
		/// </summary>
		public object Value
		{
			get
			{
				if (!IsBindingGrid)
				{
					if (SelectedItem != null)
					{
						return SelectedItem.Tag;
					}
					else
					{
						return DefaultValue;
					}
				}
				else
				{
					if (SelectedItem != null)
					{
						return ((TzDataRow)SelectedItem.Tag).ID;
					}
					else
					{
						return -1;
					}
				}
			}
			set
			{
				if (!IsBindingGrid)
				{
					if (value != null)
					{
						SelectedItem = FindByTag(value);
					}
					else
					{
						SelectedItem = null;
					}
				}
				else
				{
					// In binding mode the value must be a boxed int, or the cast throws. An ID
					// that is not in the map leaves the selection unchanged instead of clearing
					// it.
					if ((int)value != -1)
					{
						if (ht_Values.ContainsKey((int)value))
						{
							SelectedItem = ht_Values[(int)value];
						}
					}
					else
					{
						SelectedItem = null;
					}
				}
			}
		}

		/// <summary>
		/// DefaultValue
		/// </summary>
		public object DefaultValue
		{
			get { return m_DefaultValue; }
			set { m_DefaultValue = value; }
		}

		/// <summary>
		/// TextValue
		/// </summary>
		public string TextValue(object value)
		{
			if (!IsBindingGrid)
			{
				return value != null ? value.ToString().Trim() : String.Empty;
			}
			else
			{
				int val = (int)value;
				// The display text for an ID comes from the cell at DefaultColumnIndex of the
				// mapped row. An unknown ID, or -1, gives an empty string.
				return val != -1 && ht_Values.ContainsKey(val) ? ht_Values[val][DefaultColumnIndex].Value.ToString() : String.Empty;
			}
		}

		/// <summary>
		/// IsCorrectValue
		/// </summary>
		public object IsCorrectValue(object value) { return value; }

		/// <summary>
		/// GenerateValueChangedOnLeaving
		/// </summary>
		public bool GenerateValueChangedOnLeaving { get { return false; } }

		/// <summary>
		/// EmulateMouseClick
		/// </summary>
		public bool EmulateMouseClick { get { return false; } }

		/// <summary>
		/// IsDefaultDrawing
		/// </summary>
		public bool IsDefaultDrawing { get { return true; } }

		/// <summary>
		/// Draw
		/// </summary>
		public void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable) { }

		/// <summary>
		/// Filtering
		/// </summary>
		public void Filtering(TzGrid grid, TzColumn column) { }


		private Dictionary<int, TzRow> ht_Values = new Dictionary<int, TzRow>();

		/// <summary>
		/// Собственно список вариантов
		/// </summary>
		protected TzGrid m_grid;

		/// <summary>
		/// Кнопка
		/// </summary>
		protected TzButton m_Button;

		/// <summary>
		/// Строка ввода текста
		/// </summary>
		protected TzButtonEditTextBox m_Edit;

		/// <summary>
		/// Всплывающая подсказка
		/// </summary>
		protected System.Windows.Forms.ToolTip tooltip;

		/// <summary>
		/// Имена колонок, ведущих поиск в случае набора текста
		/// </summary>
		protected List<string> searchNameColumns;

		/// <summary>
		/// Стиль отображения кнопки
		/// </summary>
		protected FlatStyle m_FlatStyle;

		/// <summary>
		/// Признак только для чтения
		/// </summary>
		protected bool m_IsReadOnly;

		/// <summary>
		/// Ширина кнопки в пикселях
		/// </summary>
		protected int m_ButtonWidth;

		/// <summary>
		/// Ширина кнопки в процентах от ширины всего
		/// </summary>
		protected int m_ButtonWidthPercent;

		/// <summary>
		/// Запрет на изменение ширины кнопки
		/// </summary>
		protected bool m_FixedButton;

		/// <summary>
		/// m_FixedButton
		/// </summary>
		public bool FixedButton
		{
			get { return m_FixedButton; }
			set
			{
				m_FixedButton = value;
			}
		}

		/// <summary>
		/// AutoComplete
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
		BrowsableAttribute(false)
		]
		public bool AutoComplete
		{
			get { return m_AutoComplete; }
			set { m_AutoComplete = value; }
		}

		/// <summary>
		/// Focused
		/// </summary>
		public override bool Focused
		{
			get { return m_Edit.Focused; }
		}

		/// <summary>
		/// IsUsualForm
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
		BrowsableAttribute(false)
		]
		public bool IsUsualForm
		{
			get { return isUsualForm; }
			set { isUsualForm = value; }
		}

		/// <summary>
		/// Обработчик событий на добавление новой строки со словаря
		/// </summary>
		protected NullEventHandler updateDataHandler;

		/// <summary>
		/// UpdateDataHandler
		/// </summary>
		public NullEventHandler UpdateDataHandler
		{
			get { return updateDataHandler; }
			set { updateDataHandler = value; }
		}


		private TzButtonEditStyle editStyle = TzButtonEditStyle.ButtonLeft;

		/// <summary>
		/// EditStyle
		/// </summary>
		public TzButtonEditStyle EditStyle
		{
			get { return editStyle; }
			set
			{
				if (editStyle != value)
				{
					editStyle = value;
					ResizeControls();
				}
			}
		}


		/// <summary>
		/// Items
		/// </summary>
		public TzRowCollection Items
		{
			get { return Grid.Rows; }
		}

		/// <summary>
		/// Columns
		/// </summary>
		public TzColumnCollection Columns
		{
			get { return Grid.Columns; }
		}

		/// <summary>
		/// Grid
		/// </summary>
		public TzGrid Grid
		{
			get { return this.m_grid; }
		}

		/// <summary>
		/// ButtonWidth
		/// </summary>
		public int ButtonWidth
		{
			get { return this.m_ButtonWidth; }
			set
			{
				if (this.m_ButtonWidth != value)
				{
					this.m_ButtonWidth = value;

					CalcButtonWidthPercent();

					ResizeControls();
				}
			}
		}

		/// <summary>
		/// ButtonWidthPercent
		/// </summary>
		public int ButtonWidthPercent
		{
			get { return this.m_ButtonWidthPercent; }
			set
			{
				// When FixedButton is set, a new percentage is ignored entirely.
				if (this.m_ButtonWidthPercent != value && !m_FixedButton)
				{
					this.m_ButtonWidthPercent = value;

					CalcButtonWidth();

					ResizeControls();
				}
			}
		}

		/// <summary>
		/// DefaultColumnIndex
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
		BrowsableAttribute(false)
		]
		public int DefaultColumnIndex
		{
			get { return m_DefaultColumnIndex; }
			set { m_DefaultColumnIndex = value; }
		}

		/// <summary>
		/// Колонка с видимыми значениями по умолчанию
		/// </summary>
		public TzColumn DefaultColumn
		{
			get
			{
				if (DefaultColumnIndex != -1)
				{
					int realIndex = Columns.RealIndex(DefaultColumnIndex);
					return Columns[realIndex];
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Caption
		/// </summary>
		public string Caption
		{
			get { return captionText; }
			set { captionText = value; }
		}

		/// <summary>
		/// CaptionID
		/// </summary>
		public int CaptionID
		{
			get { return captionTextID; }
			set { captionTextID = value; }
		}

		/// <summary>
		/// FlatStyle
		/// </summary>
		public FlatStyle FlatStyle
		{
			get { return this.m_FlatStyle; }
			set
			{
				this.m_FlatStyle = value;
				m_Button.FlatStyle = value;
			}
		}

		/// <summary>
		/// ButtonText
		/// </summary>
		public string ButtonText
		{
			get { return this.m_Button.Text; }
			set { this.m_Button.Text = value; }
		}

		/// <summary>
		/// ButtonTextID
		/// </summary>
		public int ButtonTextID
		{
			get { return this.m_Button.TextID; }
			set { this.m_Button.TextID = value; }
		}

		/// <summary>
		/// EditText
		/// </summary>
		public string EditText
		{
			get { return this.m_Edit.Text; }
			set
			{
				// The write is skipped while the lock is held, so the text box's own TextChanged
				// handling is not overwritten.
				if (m_LockEdit.Unlocked)
				{
					m_LockEdit.Lock();
					this.m_Edit.Text = value;
					m_LockEdit.Unlock();
				}
			}
		}

		/// <summary>
		/// SelectedItem
		/// </summary>
		[
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden),
		BrowsableAttribute(false)
		]
		public TzRow SelectedItem
		{
			get { return Grid.SelectedRow; }
			set { Grid.SelectedRow = value; }
		}

		/// <summary>
		/// ReadOnly
		/// </summary>
		public bool ReadOnly
		{
			get { return m_IsReadOnly; }
			set
			{
				m_IsReadOnly = value;
				m_Button.Enabled = !value;
				m_Edit.ReadOnly = value;
			}
		}


		/// <summary>
		/// Конструктор
		/// </summary>
		public TzButtonEdit()
		{
			InitControl();
			Grid.UnFocusedSelectedColor = Color.Blue;
		}

		/// <summary>
		/// Выделить весь текст
		/// </summary>
		public void SelectAll()
		{
			m_Edit.Select(0, 0);
			m_Edit.SelectAll();
		}

		/// <summary>
		/// Симулировать клик мышью на данном контроле
		/// </summary>
		public void PerformClick()
		{
			ShowEditForm();
		}

		/// <summary>
		/// Создать новую строку
		/// </summary>
		public TzRow NewItem()
		{
			return Grid.NewRow();
		}

		/// <summary>
		/// Убрать выделение со строки грида
		/// </summary>
		public void Reset()
		{
			SelectedItem = null;
		}

		/// <summary>
		/// Очистить весь список
		/// </summary>
		public void Clear()
		{
			Grid.ClearRows();
		}

		/// <summary>
		/// Начало операций с содержимым грида
		/// </summary>
		public void BeginUpdate()
		{
			m_LockUpdate.Lock();
			// The lock is taken before the grid starts its update, and EndUpdate releases it in
			// reverse order.
			Grid.BeginUpdate();
		}

		/// <summary>
		/// Окончание операций с содержимым грида
		/// </summary>
		public void EndUpdate()
		{
			Grid.EndUpdate();
			m_LockUpdate.Unlock();
		}

		/// <summary>
		/// Окончание операций с содержимым грида, без перерисовки
		/// </summary>
		public void EndUpdateNone()
		{
			Grid.EndUpdate(TzGridRedrawObjectType.None);
			m_LockUpdate.Unlock();
		}

		/// <summary>
		/// Поиск строки по тегу
		/// </summary>
		public TzRow FindByTag(object tag)
		{
			foreach (TzRow row in Items)
			{
				// Compared by value, so a boxed number matches an equal number in another box.
				if (object.Equals(row.Tag, tag))
				{
					return row;
				}
			}

			return null;
		}

		/// <summary>
		/// Установить подсказку
		/// </summary>
		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
		}

		/// <summary>
		/// Удалить подсказку
		/// </summary>
		public void DelTooltip()
		{
			tooltip.RemoveAll();
		}

		/// <summary>
		/// Добавить имя одной колонки к числу полей, используемых для поиска строки
		/// </summary>
		public void AddSearchColumn(TzColumn column)
		{
			if (!searchNameColumns.Contains(column.Name))
			{
				searchNameColumns.Add(column.Name);
			}
		}

		/// <summary>
		/// ImportFromTable
		/// </summary>
		public virtual void ImportFromTable(DataTable dt)
		{ }

		/// <summary>
		/// ImportFromTable
		/// </summary>
		public virtual void ImportFromTable(TzDataTable dt)
		{ }

		/// <summary>
		/// NewItem
		/// </summary>
		public virtual TzRow NewItem(TzDataRow dataRow)
		{
			TzRow row = NewItem();
			row.Tag = dataRow;
			return row;
		}

		/// <summary>
		/// Отсортировать строки
		/// </summary>
		public void Sort()
		{
			if (DefaultColumn != null)
			{
				Grid.Sort(DefaultColumn.Name, SortOrder.Ascending);
			}
		}

		/// <summary>
		/// Копирует содержимое данного контрола в заданный
		/// </summary>
		public void CopyTo(TzButtonEdit be_Copy)
		{
			//Начинаем апдейт
			be_Copy.BeginUpdate();

			//Копируем свойства
			be_Copy.ButtonText = ButtonText;
			be_Copy.Caption = Caption;
			be_Copy.ButtonTextID = ButtonTextID;
			be_Copy.CaptionID = CaptionID;
			be_Copy.m_DefaultValue = this.m_DefaultValue;
			be_Copy.m_FlatStyle = this.m_FlatStyle;
			be_Copy.m_IsReadOnly = this.m_IsReadOnly;
			be_Copy.m_ButtonWidth = this.m_ButtonWidth;
			be_Copy.m_ButtonWidthPercent = this.m_ButtonWidthPercent;
			be_Copy.m_FixedButton = this.m_FixedButton;
			be_Copy.m_AutoComplete = this.m_AutoComplete;
			be_Copy.isAutoComplete = this.isAutoComplete;
			be_Copy.m_DefaultColumnIndex = m_DefaultColumnIndex;

			//Копируем колонки поиска
			foreach (string item in searchNameColumns)
			{
				be_Copy.searchNameColumns.Add(item);
			}

			//Копируем заголовок
			be_Copy.Caption = this.Caption;


			//Лист с именами колонок
			ArrayList ar = new ArrayList();

			//Добавляем колонки
			foreach (TzColumn item in Columns)
			{
				TzColumn column = item.Clone();
				// Columns are cloned and added before any rows are made, because the new rows
				// resolve their cells by column name.
				be_Copy.Columns.Add(column);
				ar.Add(column.Name);
			}

			//Создаем копии для всех элементов списка
			ArrayList li_items = new ArrayList();
			foreach (TzRow item_s in Items)
			{
				TzRow item = be_Copy.NewItem();
				foreach (string columnName in ar)
				{
					item[columnName].Value = item_s[columnName].Value;
					item[columnName].Visible = item_s[columnName].Visible;
				}

				li_items.Add(item);
			}

			be_Copy.Items.AddRange(li_items);

			//Заканчиваем апдейт - обнавляем информацию в контроле по копированию
			be_Copy.EndUpdate();
		}

		internal class FindItem : System.IComparable<FindItem>
		{
			public string text;

			public TzRow row;

			public FindItem(string text, TzRow row)
			{
				this.text = text;
				this.row = row;
			}

			public int CompareTo(FindItem other)
			{
				return String.Compare(text, other.text);
			}
		}

		/// <summary>
		/// Ищет строку, значение которой в колонках поиска начинается с заданного текста
		/// </summary>
		internal bool FindRowStartingWith(string text, ref TzRow row, ref TzColumn column)
		{
			String findText = text.ToUpper();

			foreach (string nameColumn in searchNameColumns)
			{
				TzColumn c = Columns[nameColumn];
				foreach (TzRow r in this.Items)
				{
					String sFind = r[c].StringTrimValue.ToUpper();
					if (sFind.IndexOf(findText) == 0)
					{
						row = r;
						column = c;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Автозавершение при вводе
		/// </summary>
		internal bool isAutoComplete = true;

		internal void ProcessFoundText(TzTextBox textBox)
		{
			// m_LockEdit stops re-entry. Setting textBox.Text below raises TextChanged, which
			// calls this method again. The lock also makes the EditText setter do nothing while it
			// is held, so SetText, reached through SelectedItem, cannot overwrite what the user
			// typed.
			if (m_LockEdit.Unlocked)
			{
				m_LockEdit.Locked = true;

				TzRow r = null;
				TzColumn c = null;
				bool isFound = false;
				string newText = "";
				string editText = textBox.Text;
				// Autocompletion is skipped for empty text and when isAutoComplete is false.
				// ProcessCmdKey clears isAutoComplete for Back and Delete, so deleting characters
				// is not immediately undone by completing them again.
				if (editText.Length > 0 && isAutoComplete)
				{
					foreach (string nameColumn in searchNameColumns)
					{
						TzColumn column = Columns[nameColumn];
						if (column.Tag != null)
						{
							List<FindItem> list = column.Tag as List<FindItem>;
							FindItem item = null;
							if (Find(editText, list, out item))
							{
								isFound = true;
								r = item.row;
								c = column;
								break;
							}
						}
					}
				}

				if (isFound)
				{
					// This records whether the match came from the display column. edit_LostFocus
					// uses the flag to decide whether to replace the text with the display value.
					isFoundInDefault = Columns.IndexOf(c) == DefaultColumnIndex;
					if (isAutoComplete)
					{
						// This is type-ahead. The full found value is written into the box and
						// only the completed tail is selected, so the next keystroke replaces it.
						// For example, typed "Mo" becomes "Moscow" with characters 2 to 5
						// selected.
						newText = r[c].StringTrimValue;
						textBox.Text = newText;
						textBox.Select(editText.Length, newText.Length - editText.Length);
					}
					else
					{
						textBox.Text = editText;
					}
				}
				else
				{
					isFoundInDefault = true;
				}

				// If nothing was found, r is still null here, so the selection is cleared.
				SelectedItem = r;

				m_LockEdit.Unlocked = true;
			}
		}

		/// <summary>
		/// Создать форму выбора
		/// </summary>
		protected virtual TzButtonEditForm CreateForm()
		{
			return CreateFormCore();
		}

		/// <summary>
		/// Создать стандартную форму выбора
		/// </summary>
		private TzButtonEditForm CreateFormCore()
		{
			return new TzButtonEditForm(this);
		}

		/// <summary>
		/// Возникает при изменении выбранного элемента
		/// </summary>
		protected virtual void OnSelectedItemChanged()
		{
			if (m_LockSelectedIndex.Unlocked)
			{
				SetText();

				if (selectedItemChanged != null)
				{
					selectedItemChanged(this, EventArgs.Empty);
				}

				if (valueChanged != null)
				{
					valueChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Создание контрола
		/// </summary>
		protected virtual void InitControl()
		{
			searchNameColumns = new List<string>();

			//Подсказка
			tooltip = new ToolTip();

			//Кнопка
			this.m_Button = new TzButton();
			this.m_Button.Name = "Button";
			this.m_Button.TabStop = false;

			//Строка ввода текста
			this.m_Edit = new TzButtonEditTextBox(this);
			this.m_Edit.Name = "Edit";
			this.m_Edit.AutoSize = false;

			//Собственно список
			this.m_grid = new TzGrid();
			this.m_grid.ConfigActive = false;
			this.m_grid.Name = "Grid";
			// Selection changes in the grid reach OnSelectedItemChanged through this handler,
			// which is gated by the same m_LockSelectedIndex.
			this.m_grid.SelectedIndexChanged += new RowEventHandler(Grid_SelectedIndexChanged);

			//Добавляем всю эту синтаксическую конструкцию в окно
			InitializeComponent();

			//Ширина кнопки по умолчанию
			m_ButtonWidth = (this.Width / 2);
			CalcButtonWidthPercent();

			//Стиль кнопок
			FlatStyle = FlatStyle.System;

			//Изменяем расположение и размер полей
			ResizeControls();


			//Добавляем обработчики события
			this.m_Button.Click += new EventHandler(this.button_Click);
			this.m_Edit.TextChanged += new EventHandler(this.edit_TextChanged);
			this.m_Edit.DoubleClick += new EventHandler(this.edit_DoubleClick);
			this.m_Edit.GotFocus += new EventHandler(this.edit_GotFocus);
			this.m_Edit.LostFocus += new EventHandler(this.edit_LostFocus);
			this.m_Edit.KeyDown += new KeyEventHandler(this.m_Edit_KeyDown);

			//Вкладываем кнопки в контрол
			this.Controls.Add(this.m_Button);
			this.Controls.Add(this.m_Edit);

			//Устанавливаем видимое имя у контрола
			this.Name = "TzButtonEdit";
		}

		/// <summary>
		/// Освобождение ресурсов, используемых контролом
		/// </summary>
		protected virtual void DoneControl()
		{
			//Удаляем тултип
			if (tooltip != null)
			{
				tooltip.Dispose();
				tooltip = null;
			}

			if (searchNameColumns != null)
			{
				searchNameColumns.Clear();
				searchNameColumns = null;
			}

			//Удаляем кнопку
			if (m_Button != null)
			{
				// Handlers are detached before each child is disposed, so a late event cannot call
				// back into a control that is being torn down.
				m_Button.Click -= new EventHandler(this.button_Click);
				m_Button.Dispose();
				m_Button = null;
			}

			//Удаляем строку ввода текста
			if (m_Edit != null)
			{
				m_Edit.TextChanged -= new EventHandler(this.edit_TextChanged);
				m_Edit.DoubleClick -= new EventHandler(this.edit_DoubleClick);
				m_Edit.GotFocus -= new EventHandler(this.edit_GotFocus);
				m_Edit.LostFocus -= new EventHandler(this.edit_LostFocus);
				m_Edit.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.m_Edit_KeyDown);
				m_Edit.Dispose();
				m_Edit = null;
			}

			//Удаляем список
			if (m_grid != null)
			{
				m_grid.SelectedIndexChanged -= new RowEventHandler(this.Grid_SelectedIndexChanged);
				m_grid.Dispose();
				m_grid = null;
			}
		}

		/// <summary>
		/// SelectItem
		/// </summary>
		protected virtual bool SelectItem(bool forward)
		{
			// Stepping moves through rows in ascending display-column order. The grid is sorted
			// first if it is not already in that order.
			Grid.BeginUpdate();

			if (DefaultColumn != null &&
				DefaultColumn.SortType != SortOrder.Ascending)
			{
				Sort();
			}

			Grid.SelectRow(forward);

			Grid.EndUpdate(TzGridRedrawObjectType.None);

			return false;
		}

		/// <summary>
		/// Выбрать предыдущий элемент
		/// </summary>
		public bool SelectPrevItem()
		{
			return SelectItem(false);
		}

		/// <summary>
		/// Выбрать следующий элемент
		/// </summary>
		public bool SelectNextItem()
		{
			return SelectItem(true);
		}

		/// <summary>
		/// Вызвать диалоговое окно отображения списка вариантов выбора
		/// </summary>
		public void ShowEditForm()
		{

			// In the usual form CreateFormCore is called directly, which skips any override of
			// CreateForm.
			using (TzButtonEditForm form = (isUsualForm ? CreateFormCore() : CreateForm()))
			{
				form.Name = this.Name + "Form";
				form.Text = captionText;
				form.TextID = captionTextID;

				//Запоминаем выделенную строку
				TzRow currentSelection = SelectedItem;

				//Блокируем перерисовку
				m_LockSelectedIndex.Lock();

				form.Prepare();

				//Загружаем конфиг. формы
				form.LoadConfig();

				//Загружаем конфиг. грида
				Grid.LoadConfig();

				//Сортируем грид
				Sort();

				//Отображаем форму
				DialogResult dialogResult = form.ShowDialog();

				//Сохраняем конфиг. формы
				form.SaveConfig();

				//Сохраняем конфиг. грида
				Grid.SaveConfig();

				//Разблокируем перерисовку
				m_LockSelectedIndex.Unlock();

				//Если нажали ОК возвращем выделенное значение, иначе восстанавливаем прежнее
				if (dialogResult == DialogResult.OK)
				{
					if (isUsualForm)
					{
						// In the usual form the dialog moves the grid selection itself. Because
						// the events were blocked during that move, they are raised here by hand.
						OnSelectedItemChanged();
					}
					else
					{
						if (updateDataHandler != null)
						{
							// In the other form the handler runs first, so the grid can be
							// refreshed before the returned row is looked up by ID. A row that is
							// still not found is appended, so the selection always points at a row
							// in Items.
							updateDataHandler();
						}
						TzDataRow dataRow = form.SelectedRow;
						if (dataRow != null)
						{
							bool found = false;

							foreach (TzRow row in Grid.Rows)
							{
								TzDataRow dr = row.Tag as TzDataRow;
								if (dr.ID == dataRow.ID)
								{
									SelectedItem = row;
									found = true;
									break;
								}
							}

							if (!found)
							{
								TzRow newRow = NewItem(dataRow);
								this.Items.Add(newRow);
								SelectedItem = newRow;
							}
						}
						else
						{
							SelectedItem = null;
						}
					}
				}
				else
				{
					SelectedItem = currentSelection;
				}

				if (m_Edit != null)
				{
					m_Edit.Focus();
				}
			}
		}

		/// <summary>
		/// SetValue
		/// </summary>
		public void SetValue(object value)
		{
			//Создаем индексы для поиска
			CreateSearchIndexes();

			//Устанавливаем значение.
			EditText = TextValue(value);

			//Выполняем найденные замены
			ProcessFoundText(m_Edit);

			//Выделяем текст
			SelectAll();
		}

		/// <summary>
		/// Создать индексы для поиска по заданным колонкам
		/// </summary>
		private void CreateSearchIndexes()
		{
			foreach (string nameColumn in searchNameColumns)
			{
				List<FindItem> findItems = new List<FindItem>();
				TzColumn c = Columns[nameColumn];
				foreach (TzRow r in this.Items)
				{
					// Each index entry pairs a row with its trimmed text. Sorting puts the entries
					// in the order that the binary search in FindCore depends on.
					findItems.Add(new FindItem(r[nameColumn].StringTrimValue, r));
				}
				findItems.Sort();
				// The sorted index is stored in the column's Tag. ProcessFoundText reads it from
				// there, and skips any search column whose Tag is still null.
				c.Tag = findItems;
			}
		}

		/// <summary>
		/// Устанавливает текст в окошке ввода
		/// </summary>
		private void SetText()
		{
			if (SelectedItem != null)
			{
				// DefaultColumn is null when DefaultColumnIndex is -1, so this line needs a
				// default column whenever a row is selected.
				EditText = SelectedItem[DefaultColumn.Name].StringTrimValue;
			}
			else
			{
				EditText = "";
			}
		}

		/// <summary>
		/// Перегружает размер и расположение полей
		/// в соответствии с текущими размерами составного контрола
		/// </summary>
		private void ResizeControls()
		{
			//Изменяем размер и расположение кнопки
			if (EditStyle == TzButtonEditStyle.ButtonLeft)
			{
				m_Button.Location = new System.Drawing.Point(0, 0);
				m_Button.Size = new System.Drawing.Size(m_ButtonWidth, Height);

				// This leaves a 1 pixel gap between the two parts. With Width 150 and a 45 pixel
				// button, the edit starts at x 46 and is 103 pixels wide.
				m_Edit.Location = new System.Drawing.Point(m_Button.Right + 1, 0);
				m_Edit.Size = new System.Drawing.Size(this.Width - m_ButtonWidth - 2, Height);
				// This return keeps the ButtonRight layout from also being applied.
				return;
			}
			if (EditStyle == TzButtonEditStyle.ButtonRight)
			{
				m_Edit.Location = new System.Drawing.Point(0, 0);
				m_Edit.Size = new System.Drawing.Size(this.Width - m_ButtonWidth - 2, Height);

				m_Button.Location = new System.Drawing.Point(m_Edit.Right + 1, 0);
				m_Button.Size = new System.Drawing.Size(m_ButtonWidth, Height);
			}
		}

		/// <summary>
		/// Вычисляет размер кнопки
		/// </summary>
		private void CalcButtonWidth()
		{
			if (!FixedButton)
			{
				// For example, 30 percent of a 150 pixel control gives a 45 pixel button. Integer
				// division rounds down.
				m_ButtonWidth = (ButtonWidthPercent * this.Width) / 100;
			}
		}

		/// <summary>
		/// Вычисляем процент ширины кнопки от всего
		/// </summary>
		private void CalcButtonWidthPercent()
		{
			// For example, a 40 pixel button on a 150 pixel control gives 26 percent, because 4000
			// / 150 rounds down. A zero Width would make this divide by zero.
			m_ButtonWidthPercent = (ButtonWidth * 100) / this.Width;
		}

		/// <summary>
		/// Find
		/// </summary>
		private bool Find(string text, List<FindItem> items, out FindItem item)
		{
			item = null;
			List<FindItem> tempList = new List<FindItem>();
			foreach (FindItem fi in items)
			{
				// This keeps only candidates at least as long as the typed text, so FindCore can
				// cut a prefix of that length from each one. If none are left, nothing can match.
				if (fi.text.Length >= text.Length)
				{
					tempList.Add(fi);
				}
			}

			if (tempList.Count == 0)
			{
				return false;
			}

			int startIndex = 0;
			int stopIndex = tempList.Count - 1;

			FindCore(text, tempList, startIndex, stopIndex, out item);
			if (item != null)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// FindCore
		/// </summary>
		private bool FindCore(string text, List<FindItem> items, int startIndex, int stopIndex, out FindItem item)
		{
			item = null;

			// This is a recursive binary search over a list sorted by FindItem.CompareTo. It keeps
			// the lower half on a tie (res <= 0), so it reaches the first entry in sort order
			// whose prefix matches. For example, "mo" against ["Minsk", "Moscow", "Murmansk"]
			// narrows to "Moscow".
			int midIndex = (startIndex + stopIndex) / 2;
			FindItem fi = items[midIndex];
			int len = text.Length;
			string textN = text.ToLower();
			// Find has already dropped entries shorter than the typed text, so Substring(0, len)
			// cannot run past the end of fi.text.
			string text1 = fi.text.Substring(0, len).ToLower();
			int res = String.Compare(textN, text1);
			// The recursion stops only when the range shrinks to one element. At that point a
			// match is reported only if that last element's prefix equals the text.
			if (startIndex == stopIndex)
			{
				if (res == 0)
				{
					item = fi;
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				if (res <= 0)
				{
					stopIndex = midIndex;
				}
				else if (res > 0)
				{
					startIndex = midIndex + 1;
				}
				return FindCore(text, items, startIndex, stopIndex, out item);
			}
		}

		#region Обработчики событий

		/// <summary>
		/// Вход в контрол
		/// </summary>
		/// <param name="e"></param>
		protected override void OnEnter(EventArgs e)
		{
			base.OnEnter(e);
			// The indexes are rebuilt each time focus enters the control, so rows added since the
			// last entry become searchable.
			CreateSearchIndexes();
		}

		/// <summary>
		/// OnMouseEnter
		/// </summary>
		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);
			SetTooltip(m_Button.TooltipText);
		}

		/// <summary>
		/// OnMouseLeave
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			DelTooltip();
		}

		/// <summary>
		/// Изменение размера составного КОНТРОЛА
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			//Вычисляем размеры кнопки
			base.OnResize(e);
			// On resize the pixel width is recomputed from the stored percentage, so the button
			// scales with the control unless FixedButton is set.
			CalcButtonWidth();

			//Изменяем размеры полей
			ResizeControls();
		}

		/// <summary>
		/// Process Command keys
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (!ReadOnly)
			{
				// The flag is set again on every key, so only Back and Delete turn completion off,
				// and only for the edit that follows.
				isAutoComplete = true;
				switch (keyData)
				{
					case Keys.Back:
					case Keys.Delete:
						isAutoComplete = false;
						return false;
					// F5 opens the selection dialog, the same as clicking the button. Returning
					// false lets the key continue through normal processing.
					case Keys.F5:
						PerformClick();
						return false;
				}
			}

			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Освобождение ресурсов, используемых контролом
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DoneControl();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// OnClick
		/// </summary>
		private void button_Click(object sender, EventArgs args)
		{
			ShowEditForm();
		}

		/// <summary>
		/// OnChange
		/// </summary>
		private void edit_TextChanged(object sender, EventArgs args)
		{
			ProcessFoundText(m_Edit);

			if (editTextChanged != null)
			{
				editTextChanged(sender, args);
			}
		}

		/// <summary>
		/// OnDoubleClick
		/// </summary>
		private void edit_DoubleClick(object sender, EventArgs e)
		{
			if (!ReadOnly)
			{
				PerformClick();
			}
		}

		/// <summary>
		/// Gotfocus
		/// </summary>
		private void edit_GotFocus(object sender, EventArgs e)
		{
			SelectAll();
		}

		/// <summary>
		/// LostFocus
		/// </summary>
		private void edit_LostFocus(object sender, EventArgs e)
		{
			// The text is reset to the selected row's display value when AutoComplete is on, or
			// when the match came from a column other than the display column. This keeps the box
			// from holding text that is not in the display column.
			if (AutoComplete || !isFoundInDefault)
			{
				SetText();
			}

			OnLostFocus(e);
		}

		/// <summary>
		/// Обработчик события нового выбора строки
		/// </summary>
		private void Grid_SelectedIndexChanged(TzRow row)
		{
			if (m_LockSelectedIndex.Unlocked)
			{
				OnSelectedItemChanged();
			}
		}

		private void m_Edit_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Enter)
			{
				if (enterClicked != null)
				{
					enterClicked(this, EventArgs.Empty);
				}
			}
		}

		#endregion

		private void InitializeComponent()
		{
			//
			// TzButtonEdit
			//
			this.Name = "TzButtonEditBox";
			this.Size = new System.Drawing.Size(150, 20);
		}
	}
}
