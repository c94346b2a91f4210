/*
 * A component for one entry of a UIToolComboBox. It holds the owner, a tag object that supplies
 * the displayed text, a location and a DrawItemState. Bounds is derived from the owner's sizes,
 * and DrawItem asks the owner to invalidate that rectangle. Mouse enter and leave toggle the
 * Selected flag and redraw. Remove deletes the entry from the owner's Items by its tag.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	/// <summary>
	/// Summary description for UIComboBoxItem.
	/// </summary>
	public class UIComboBoxItem : System.ComponentModel.Component
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private UIToolComboBox m_owner;
		private object m_tag;
		private Point m_location;
		private DrawItemState m_state;
		public UIComboBoxItem(UIToolComboBox owner, object tag)
		{
			m_owner = owner;
			m_tag = tag;
			InitializeComponent();
			Location = new Point(0, 0);
		}

		public string Text
		{
			// Text comes from the tag's ToString, so a null tag cannot produce text; the Tag
			// setter refuses null.
			get { return m_tag.ToString(); }
		}

		public object Tag
		{
			get { return m_tag; }
			set 
			{
				if (value == null)
					throw new ArgumentException("Tag can not be null");
				m_tag = value; 
			}
		}

		public UIToolComboBox Owner
		{
			get{ return m_owner; }
		}

		public Rectangle Bounds
		{
			get 
			{ 
				// Width is the owner's combo width minus a border on each side; ComboBoxWidth 120
				// with BorderWidth 2 gives 116, and the height is ItemsHeight.
				return new Rectangle(
					m_location, 
					new Size(Owner.ComboBoxWidth - Owner.BorderWidth * 2, Owner.ItemsHeight)); 
			}
		}
		
		public Point Location
		{
			get { return m_location; }
			set { m_location = value; }
		}
		
		public DrawItemState State
		{
			get { return m_state; }
			set 
			{
				m_state = value;
			}
		}

		public void DrawItem()
		{
			// Without an owner there is no surface to repaint, so nothing happens.
			if (m_owner != null)
				m_owner.InvalidateForm(Bounds);
		}

		public void Remove()
		{
			if (m_owner == null)
				return;
			// The owner's Items is given the tag object, not this item.
			m_owner.Items.Remove(Tag);
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		public virtual void OnMouseMove(MouseEventArgs e)
		{
		}
		
		public virtual void OnMouseEnter(EventArgs e)
		{
			// Adds Selected and keeps any other state flags.
			m_state |= DrawItemState.Selected;
			DrawItem();
		}
		
		public virtual void OnMouseLeave(EventArgs e)
		{
			// Clears only the Selected bit; Disabled or Focus flags stay as they were.
			m_state = State & ~DrawItemState.Selected;
			DrawItem();
		}

		public virtual void OnClick(EventArgs e)
		{

		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
