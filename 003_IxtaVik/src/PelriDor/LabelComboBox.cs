/*
 * Combines a flat button used as a caption, in a panel docked left, with a drop-down-list combo
 * box that fills the rest of the width. Clicking the caption focuses the combo box and opens its
 * list. A change of selection in the combo box is raised again as this control's
 * SelectedIndexChanged, with this control as sender. The panel's width follows the caption's size.
 * The caption takes its colors from the parent so it blends in like plain text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace PelriDor
{
	public class LabelComboBox : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Raised with this control as sender and empty arguments each time the inner combo box's
		/// selected index changes.
		/// </summary>
		public event System.EventHandler SelectedIndexChanged;
		
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.ToolTip tooltip;
		public TzButton Label;
		private System.Windows.Forms.Panel panel;
		public TzComboBox ComboBox;

		public LabelComboBox()
		{
			InitializeComponent();

			tooltip = new ToolTip();

			this.SetStyle(ControlStyles.StandardClick, true);
			this.UpdateStyles();
		}

		public int TextID
		{
			set { Label.TextID = value; }
		}

		public void SetTooltip(string text)
		{
			tooltip.SetToolTip(this, text);
		}

		public void DelTooltip()
		{
			tooltip.RemoveAll();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter (e);

			// The tooltip is attached to the whole control but its text comes from the caption, so
			// hovering anywhere on the control shows the caption's tooltip until the mouse leaves.
			SetTooltip(Label.TooltipText);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave (e);

			DelTooltip();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize (e);

			// The panel is docked left and follows the height on its own, but the caption and the
			// combo box are stretched here.
			Label.Height = this.Height;
			ComboBox.Height = this.Height;
		}

		protected override void OnParentBackColorChanged(EventArgs e)
		{
			base.OnParentBackColorChanged (e);

			// Background, border and hover and pressed colors all match the parent, and the border
			// width is zero, so the flat button never looks like a button on any parent
			// background.
			Label.BackColor = this.Parent.BackColor;
			Label.FlatAppearance.BorderColor = this.Parent.BackColor;
			Label.FlatAppearance.BorderSize = 0;
			Label.FlatAppearance.MouseDownBackColor = this.Parent.BackColor;
			Label.FlatAppearance.MouseOverBackColor = this.Parent.BackColor;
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
			this.panel = new System.Windows.Forms.Panel();
			this.Label = new PelriDor.TzButton();
			this.ComboBox = new PelriDor.TzComboBox();
			this.panel.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.Label);
			this.panel.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel.Location = new System.Drawing.Point(0, 0);
			this.panel.Name = "panel";
			this.panel.Size = new System.Drawing.Size(42, 21);
			this.panel.TabIndex = 2;
			// 
			// Label
			// 
			this.Label.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.Label.FlatAppearance.BorderSize = 0;
			this.Label.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.Label.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.Control;
			this.Label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Label.AutoEllipsis = true;
			this.Label.AutoSize = true;
			this.Label.Location = new System.Drawing.Point(0, 4);
			this.Label.Name = "Label";
			this.Label.Size = new System.Drawing.Size(0, 13);
			this.Label.TabIndex = 0;
			this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Label.TextID = 0;
			this.Label.TooltipText = "";
			this.Label.TextChanged += new System.EventHandler(this.Label_TextChanged);
			this.Label.SizeChanged += new System.EventHandler(this.Label_SizeChanged);
			this.Label.Click += new System.EventHandler(this.Label_Click);
			// 
			// ComboBox
			// 
			this.ComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBox.IsLocalizableItems = true;
			this.ComboBox.Location = new System.Drawing.Point(42, 0);
			this.ComboBox.Name = "ComboBox";
			this.ComboBox.Size = new System.Drawing.Size(140, 21);
			this.ComboBox.TabIndex = 1;
			this.ComboBox.SelectedIndexChanged += new System.EventHandler(this.ComboBox_SelectedIndexChanged);
			// 
			// LabelComboBox
			// 
			this.Controls.Add(this.ComboBox);
			this.Controls.Add(this.panel);
			this.Name = "LabelComboBox";
			this.Size = new System.Drawing.Size(182, 21);
			this.panel.ResumeLayout(false);
			this.panel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private void Label_Click(object sender, System.EventArgs e)
		{
			// Focus is taken before the list opens so keyboard selection goes to the combo box.
			ComboBox.Focus();
			ComboBox.DroppedDown = true;
		}

		private void Label_TextChanged(object sender, System.EventArgs e)
		{
			// Centers the caption vertically; with a 21-pixel panel and a 13-pixel caption, y =
			// (21 - 13) / 2 = 4, matching the designer location.
			Label.Location = new Point(0, (this.panel.Height - Label.Height) / 2);
		}

		private void Label_SizeChanged(object sender, EventArgs e)
		{
			// The caption auto-sizes, so the panel tracks its width and the combo box, docked
			// Fill, takes whatever width remains.
			panel.Width = this.Label.Width;
		}

		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
		}
	}
}
