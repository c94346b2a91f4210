/*
 * User control pairing a date picker with a "..." button that opens a TzDateTimeJokerForm dialog,
 * keeping a joker string and the picked date in step. A date entered in the picker is turned into
 * a joker string through the form's jokerManager, while a joker set from code or chosen in the
 * dialog is turned back into a date; the locker flag stops each direction from triggering the
 * other. SetFYDates supplies the year bounds used by the form and its joker manager.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration.Install;

namespace PelriDor
{
	public class TzDateTimeJoker : UserControl
	{
		private EventHandler valueChangedHandler; public event EventHandler ValueChanged { add { valueChangedHandler += value; } remove { valueChangedHandler -= value; } }
		
		private TzButton m_Button;
		private TzDateTimePicker m_DateTime;
		private TzDateTimeJokerForm m_Form_;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The fields are set before m_Form is touched, so a form created here by the lazy getter
		/// already gets the new dates.
		/// </summary>
		public void SetFYDates(DateTime fyBegin, DateTime fyEnd)
		{
			fYBegin = fyBegin;
			fYEnd = fyEnd;
			m_Form.jokerManager = new IxtaVik.TzDateTimeJockerManager(fyBegin, fyEnd);
		}

		/// <summary>
		/// Defaults to the current time until SetFYDates is called.
		/// </summary>
		private DateTime fYBegin = DateTime.Now;
		public DateTime FYBegin
		{
			get
			{
				return fYBegin;
			}
		}
		
		private DateTime fYEnd = DateTime.Now;
		public DateTime FYEnd
		{
			get
			{
				return fYEnd;
			}
		}

		public TzDateTimeJoker()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			m_Button = new TzButton();
			m_Button.Click += new EventHandler(m_Button_Click);
			// The picker spans x 0 to 95 and the button x 98 to 118, matching the control width of
			// 118.
			m_Button.Location = new Point(98, 0);
			m_Button.Size = new Size(20, 20);
			m_Button.Name = "Button";
			m_Button.Text = "...";
			this.Controls.Add(m_Button);

			m_DateTime = new TzDateTimePicker();
			m_DateTime.Location = new Point(0, 0);
			m_DateTime.Size = new Size(95, 20);
			m_DateTime.ValueChanged += new EventHandler(m_DateTime_ValueChanged);
			m_DateTime.Name = "DateTime";
			this.Controls.Add(m_DateTime);

			this.Width = 118;

			this.KeyDown += new KeyEventHandler(TzDateTimeJoker_KeyDown);
			m_Button.KeyDown += new KeyEventHandler(TzDateTimeJoker_KeyDown);
			m_DateTime.KeyDown += new KeyEventHandler(TzDateTimeJoker_KeyDown);
		}
		
		/// <summary>
		/// Created on first use with the year dates current at that moment.
		/// </summary>
		private TzDateTimeJokerForm m_Form
		{
			get
			{
				if (m_Form_ == null)
				{
					m_Form_ = new TzDateTimeJokerForm(fYBegin, fYEnd);
				}
				return m_Form_;
			}
		}

		/// <summary>
		/// The form turns the joker into its Value; locker keeps the picker's ValueChanged from
		/// deriving the joker again.
		/// </summary>
		public void SetJoker(string joker)
		{
			m_Form.Joker = joker;
			locker = true;
			m_DateTime.Value = m_Form.Value;
			locker = false;
		}
		public string Joker
		{
			get
			{
				return m_Form.Joker;
			}
		}
	
		public bool ButtonVisible
		{
			get
			{
				return m_Button.Visible;
			}
			set
			{
				m_Button.Visible = value;
			}
		} 
	
		public bool ReadOnly
		{
			get
			{
				return m_DateTime.ReadOnly;
			}
			set
			{
				m_DateTime.ReadOnly = value;
			}
		} 
	
		public DateTime Value
		{
			get
			{
				return m_DateTime.Value;
			}
			set
			{
				m_DateTime.Value = value;
			}
		} 
	
		public DateTime MinValue
		{
			get
			{
				return m_DateTime.MinValue;
			}
			set
			{
				m_DateTime.MinValue = value;
			}
		} 
	
		public DateTime MaxValue
		{
			get
			{
				return m_DateTime.MaxValue;
			}
			set
			{
				m_DateTime.MaxValue = value;
			}
		}

		private void TzDateTimeJoker_KeyDown(object sender, KeyEventArgs e)
		{
			// F5 in the control, the button or the picker opens the dialog.
			if (e.KeyCode == Keys.F5) m_Button.PerformClick();
		}
	
		private bool locker; //otherwise recursive call
		private void m_DateTime_ValueChanged(object sender, EventArgs e)
		{
			// ValueChanged is raised for user and code changes alike.
			if (!locker) SetJoker(m_Form.jokerManager.GetString(this.Value));
			if (this.valueChangedHandler!=null)this.valueChangedHandler(this,EventArgs.Empty);
		}

		private void m_Button_Click(object sender, EventArgs e)
		{
			// Saved so a cancelled dialog restores the joker it started with.
			string joker = m_Form.Joker;
			if (m_Form.ShowDialog() == DialogResult.OK)
			{
				locker = true;
				m_DateTime.Value = m_Form.Value;
				locker = false;
			}
			else
			{
				m_Form.Joker = joker;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// Only the lazily created form is disposed here; it is nulled so the getter would
				// create a new one.
				if (m_Form_ != null)
				{
					m_Form_.Dispose();
					m_Form_ = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// TzDateTimeJoker
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "TzDateTimeJoker";
			this.Size = new System.Drawing.Size(150, 20);
			this.ResumeLayout(false);
        }
		#endregion
	}
}
