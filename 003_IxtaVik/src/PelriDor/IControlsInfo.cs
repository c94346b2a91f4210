using System;
using System.Drawing;

namespace PelriDor
{
	/// <summary>
	/// Implemented by every control a TzColumn can use as its cell editor (the members that all
	/// of them have; Filtering and ImportFromTable of some editors are their own). The grid shows the
	/// control over the cell being edited, reads and writes its Value, draws the other cells
	/// through TextValue or Draw and asks it for the column's filter editor.
	/// </summary>
	public interface IControlsInfo
	{
		bool IsBindingGrid { get; set; }
		bool EmulateMouseClick { get; }
		TzFilterControl FilterControl { get; }
		/// <summary>
		/// True: the value is taken when the editor is left; false: on every ValueChanged.
		/// </summary>
		bool GenerateValueChangedOnLeaving { get; }
		object DefaultValue { get; set; }
		/// <summary>
		/// True: the grid writes TextValue(value) into the cell; false: the editor's Draw paints it.
		/// </summary>
		bool IsDefaultDrawing { get; }
		object Value { get; set; }

		bool ParseFilter(string text, ref object value, ref object minValue, ref object maxValue, ref bool isEqual, ref bool isInvert);
		object IsCorrectValue(object value);
		string TextValue(object value);
		void Draw(Graphics g, Rectangle DisplayRectangle, object value, Font font, Color foreColor, Color backColor, bool editable);

		event EventHandler ValueChanged;
	}

	public delegate void RowEventHandler(TzRow row);
	public delegate void RowAfterEditedEventHandler(TzRow row, string columnName);
	public delegate void ColumnEventHandler(TzColumn column);
	public delegate void ColumnDeleteEventHandler(TzColumn column, int index);

	/// <summary>
	/// What EndUpdate redraws.
	/// </summary>
	public enum TzGridRedrawObjectType
	{
		None,
		All
	}
}
