/*
 * A user control that shows its choices in a read-only text box when there are zero or one items,
 * and in a drop-down list once there are two or more. Both child controls sit at the same place
 * and size, and only one is visible at a time. Changes to Items raise events that InitControl
 * wires to handlers; these mirror each change into the combo box and rerun ChoiceControl to pick
 * the visible control. Each selection change copies the combo's text into the text box and raises
 * OnSelectedIndexChanged.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	public class ComboEditBox : System.Windows.Forms.UserControl
	{
		#region Events
		/// <summary>
		/// Raised after the text box has been refreshed: on each combo selection change, after
		/// clearing, and on a double-click in the text box.
		/// </summary>
		public event EventHandler OnSelectedIndexChanged;
		#endregion
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// InitControl must run first. InitializeComponent assigns this.Name, which resolves to the
		/// Name property declared here and writes the children's names, so the children must
		/// already exist.
		/// </summary>
		public ComboEditBox()
		{
			InitControl();
			InitializeComponent();
		}

		#region Properties
		private ComboEditBoxItems m_Items;
		/// <summary>
		/// Content serialization makes the designer write the items into the form code instead of
		/// assigning a new collection.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ComboEditBoxItems Items 
		{
			get { return this.m_Items; }
		}

		public int SelectedIndex 
		{ 
			get { return this.m_ComboBox.SelectedIndex; }
			set { this.m_ComboBox.SelectedIndex = value; }
		}
		public object SelectedItem 
		{ 
			get { return this.m_ComboBox.SelectedItem; }
			set { this.m_ComboBox.SelectedItem = value; }
		}

		private bool m_ReadOnly;
		/// <summary>
		/// Acts only on a change: read-only disables the drop-down and makes the text box refuse
		/// edits.
		/// </summary>
		public bool ReadOnly 
		{ 
			get { return this.m_ReadOnly; }
			set 
			{
				if(this.m_ReadOnly != value) 
				{
					this.m_ReadOnly = value;
					m_TextBox.ReadOnly = value;
					m_ComboBox.Enabled = !value;
				}
			}
		}

        /// <summary>
        /// Child names follow this control's name; for example, "Box1" gives "Box1_ComboBox" and
        /// "Box1_TextBox".
        /// </summary>
        public new string Name
        {
            get { return base.Name; }
            set
            {
                base.Name = value;
                this.m_ComboBox.Name = value + "_ComboBox";
                this.m_TextBox.Name = value + "_TextBox";
            }
        }

		private TzComboBox m_ComboBox;
		private TzTextBox m_TextBox;

        private bool m_autoComplete;
        /// <summary>
        /// Reports focus when either child has it, since the control itself is covered by them.
        /// </summary>
        public override bool Focused
        {
            get
            {
                return m_ComboBox.Focused || m_TextBox.Focused;
            }
        }
		#endregion

		private void InitControl()
		{
			this.m_Items = new ComboEditBoxItems();
			this.m_Items.OnClearItems += new ComboEditBoxClearItemsHandler(m_Items_OnClearItems);
			this.m_Items.OnAddItem += new ComboEditBoxAddItemHandler(m_Items_OnAddItem);
			this.m_Items.OnUpdateItem += new ComboEditBoxAddItemHandler(m_Items_OnUpdateItem);
			this.m_Items.OnRemoveItem += new ComboEditBoxRemoveItemHandler(m_Items_OnRemoveItem);

			this.m_ComboBox = new TzComboBox();
			this.m_ComboBox.Location = new Point(0, 0);
			this.m_ComboBox.Visible = false;
			// DropDownList lets the user pick only existing items, without typing.
			this.m_ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this.m_ComboBox.SelectedIndexChanged += new EventHandler(m_ComboBox_SelectedIndexChanged);
			this.m_ComboBox.Leave +=new EventHandler(m_ComboBox_Leave);

			this.m_TextBox = new TzTextBox();
			this.m_TextBox.AutoSize = false;
			this.m_TextBox.Location = new Point(0, 0);
			this.m_TextBox.Visible = true;
			this.m_TextBox.ReadOnly = true;
			this.m_TextBox.DoubleClick += new EventHandler(m_TextBox_DoubleClick);

			// Both children take the control's current size before they are added.
			this.OnResize();
			this.Controls.Add(this.m_ComboBox); 
			this.Controls.Add(this.m_TextBox); 
            this.Name = "ComboEditBox";
		}

		/// <summary>
		/// With zero items the selection and the text are cleared. With one item, index 0 is
		/// selected and its text is copied into the visible text box.
		/// </summary>
		private void ChoiceControl()
		{
			int itemsCount = this.m_Items.Count;
			bool visibleEditControl = (itemsCount == 0 || itemsCount == 1);

			this.m_TextBox.Visible = visibleEditControl;
			this.m_ComboBox.Visible = !visibleEditControl;

			if(itemsCount == 0)
			{
				this.m_ComboBox.SelectedIndex = -1;
				this.m_TextBox.Text = string.Empty;
			}
			else if(itemsCount == 1)
			{
				this.m_ComboBox.SelectedIndex = 0;
				this.m_TextBox.Text = this.m_ComboBox.Text;
			}
		}

		private void m_ComboBox_Leave(object sender, EventArgs e)
		{

		}

		private void OnResize()
		{
			this.m_ComboBox.Size = this.Size;
			this.m_TextBox.Size = this.Size;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "ComboEditBox";
			this.Size = new System.Drawing.Size(120, 21);
			this.Resize += new EventHandler(ComboEditBox_Resize);
		}
		#endregion

		/// <summary>
		/// The handler is called directly after clearing so that the text box and
		/// OnSelectedIndexChanged listeners see the empty selection.
		/// </summary>
		private void m_Items_OnClearItems()
		{
			this.m_ComboBox.Items.Clear();
			ChoiceControl();
			m_ComboBox_SelectedIndexChanged(m_ComboBox, EventArgs.Empty);
		}

		/// <summary>
		/// Inserting at the same index as in Items keeps both lists in the same order, so indexes
		/// match between them.
		/// </summary>
		private void m_Items_OnAddItem(int index, object value)
		{
			this.m_ComboBox.Items.Insert(index, value);
			ChoiceControl();
		}

		/// <summary>
		/// The count does not change, so there is no need to rerun ChoiceControl.
		/// </summary>
		private void m_Items_OnUpdateItem(int index, object value)
		{
			this.m_ComboBox.Items[index] = value;
		}

		private void m_Items_OnRemoveItem(int index, object value)
		{
			this.m_ComboBox.Items.RemoveAt(index);
			ChoiceControl();
		}

		private void m_ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.m_TextBox.Text = this.m_ComboBox.Text;

			if(this.OnSelectedIndexChanged != null)
				this.OnSelectedIndexChanged(this, EventArgs.Empty);
		}

		private void ComboEditBox_Resize(object sender, EventArgs e)
		{
			this.OnResize();
		}

		/// <summary>
		/// Re-raises OnSelectedIndexChanged for the current selection even though the index did not
		/// change.
		/// </summary>
		private void m_TextBox_DoubleClick(object sender, EventArgs e)
		{
			m_ComboBox_SelectedIndexChanged(this, EventArgs.Empty);
		}
	}

	#region Collection classes
	public delegate void ComboEditBoxClearItemsHandler();
	public delegate void ComboEditBoxAddItemHandler(int index, object value);
	public delegate void ComboEditBoxRemoveItemHandler(int index, object value);
	
	/// <summary>
	/// A CollectionBase list that reports each change through events only after the change is
	/// complete, so handlers already see the updated list.
	/// </summary>
	public class ComboEditBoxItems : System.Collections.CollectionBase
	{
		#region Events
		public event ComboEditBoxClearItemsHandler OnClearItems;
		public event ComboEditBoxAddItemHandler OnAddItem;
		public event ComboEditBoxAddItemHandler OnUpdateItem;
		public event ComboEditBoxRemoveItemHandler OnRemoveItem;
		#endregion

		#region Properties
		public object this[int index]
		{
			get { return List[index]; }
			set 
			{
				// OnUpdateItem follows the assignment and carries the same index.
				List[index] = value; 
				if(this.OnUpdateItem != null)
					OnUpdateItem(index, value);
			}
		}
		#endregion

		#region Methods
		public ComboEditBoxItems() {}
		/// <summary>
		/// Goes through CollectionBase, so OnInsertComplete raises OnAddItem with the new item's
		/// index at the end of the list.
		/// </summary>
		public int Add(object value)
		{
			return List.Add(value);
		}
		public int IndexOf(object value)
		{
			return List.IndexOf(value);
		}
		#endregion CollectionBase override methods
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			if(OnClearItems != null)
				OnClearItems();
		}

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			if(OnAddItem != null)
				OnAddItem(index, value);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			if(OnRemoveItem != null)
				OnRemoveItem(index, value);
		}
	}
	#endregion
}
