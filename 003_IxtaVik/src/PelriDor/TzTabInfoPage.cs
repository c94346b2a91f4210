/*
 * A tab page holding a details-view ListView that fills the page, with grid lines, full-row single
 * selection, reorderable columns and no label editing, headed for a table of numbered commands
 * with start time, end time and result.
 */
using System.Windows.Forms;
using System.Drawing;

namespace PelriDor
{
	public class TzTabInfoPage : TzTabPage
	{
		public ListView ListView;

		public TzTabInfoPage()
		{
			this.ListView = new ListView();
			ListView.HideSelection = false;
			ListView.View = View.Details;
			ListView.LabelEdit = false;
			ListView.AllowColumnReorder = true;
			ListView.CheckBoxes = false;
			ListView.FullRowSelect = true;
			ListView.GridLines = true;
			ListView.MultiSelect = false;
			ListView.Dock = DockStyle.Fill;
			ListView.Location = new System.Drawing.Point(0, 30);
			ListView.Size = this.Size;
			// The first column has zero width, so the item text stays hidden and the visible data
			// starts in the sub-items.
			ListView.Columns.Add("", 0, HorizontalAlignment.Left);
			ListView.Columns.Add("#", 40, HorizontalAlignment.Left);
			ListView.Columns.Add("Command", 220, HorizontalAlignment.Left);
			ListView.Columns.Add("Start Time", 120, HorizontalAlignment.Left);
			ListView.Columns.Add("End Time", 120, HorizontalAlignment.Left);
			ListView.Columns.Add("Result", 220, HorizontalAlignment.Left);

			this.Controls.Add(ListView);
 		}
	}
}
