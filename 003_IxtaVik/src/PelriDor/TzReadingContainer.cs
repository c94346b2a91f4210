using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PelriDor;
using IxtaVik;

namespace PelriDor
{
	/// <summary>
	/// Контейнер содержит TzReading, и прокручивается при изменении размеров
	/// </summary>

	public class TzReadingContainer : ScrollableControl
	{
		private System.ComponentModel.Container components = null;

		private TzReadingPane m_Parent;
		private TzReading m_Reading;

		public TzReadingContainer(TzReadingPane parent)
		{
			m_Parent = parent;
			// Not selectable, so focus goes to the hosted reading instead of the scrolling
			// container.
			SetStyle(ControlStyles.Selectable, false);
			BackColor = System.Drawing.SystemColors.Window;

			
			// AutoScroll adds scroll bars when the hosted reading grows larger than the container.
			AutoScroll = true;


			// The reading is added before InitializeComponent, which only sets the name and a
			// default size.
			m_Reading = new TzReading(m_Parent);
			m_Reading.Location = new System.Drawing.Point(0, 0);
			m_Reading.TabIndex = 0;


			Controls.Add(m_Reading);
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Name = "ReadingContainer";
		}


		/// <summary>
		/// Чтение
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(ReadingItemCollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(System.ComponentModel.CollectionConverter))]
		public ReadingItemCollection Items
		{
			get { return m_Reading.Items;}
		}

		public TzReading Reading
		{
			get { return m_Reading; }
		}

		#region Construction and destruction


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				if (m_Reading != null)
				{
					// The reading is disposed explicitly, in addition to the base disposal of
					// child controls.
					m_Reading.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "ReadingContainer";
			this.Size = new System.Drawing.Size(632, 536);
		}
		#endregion
	}
}
