/*
 * Exports a grid's visible data columns to a new Excel workbook and shows it. ExportGrid is the
 * entry point: it switches the thread culture to en-US, creates a manager that starts Excel and
 * adds a workbook, runs Export, and disposes the manager to release the COM reference. Export
 * writes a bold header row, fills all data cells with one array write built by ExportRow, and then
 * sets each column's alignment and width. list_visibleColumns carries the chosen columns and their
 * order between the two methods.
 */
using System;
using System.Threading; 
using System.Globalization; 
using System.Collections.Generic;
using System.Windows.Forms; 
using System.IO; 
using System.Runtime.InteropServices; 
using Excel=Microsoft.Office.Interop.Excel;
using IxtaVik; 
using PelriDor;

namespace TzTableDescriptor
{
    public class TzExcelManager : IDisposable
    {
		#region Members
		private Excel.ApplicationClass m_excelApp;
		private Excel.Workbook m_workbook;
		private string m_fileName;
		#endregion 

		#region Constructor
		// Class is created only by static method ExportGrid
		private TzExcelManager()
		{
			// If Excel fails to start here, the exception reaches ExportGrid, which reports
			// FileNotFoundException and COMException as Excel not being installed.
			m_excelApp = new Excel.ApplicationClass();
			m_workbook = m_excelApp.Workbooks.Add(Type.Missing);
		}
		#endregion 

		#region Methods
		// called by static method ExportGrid only
		private void Export(TzGrid grid, string fileName)
		{
			m_fileName = fileName;

			Excel.Worksheet sheet1 = m_workbook.Sheets[1] as Excel.Worksheet;
			list_visibleColumns.Clear();
			// Export columns names 
			for (int i = 0; i < grid.Columns.Count; i++)
			{    
				TzColumn column = grid.Columns[i];
				// A column is exported when it is visible and is not a TzGridButton, unless it is
				// a TzGridPictureButton.
				bool isExportableColumn = column.Visible &&
					!(column.EditControl is TzGridButton &&
					!(column.EditControl is TzGridPictureButton));
				if (isExportableColumn)
				{
					list_visibleColumns.Add(column);
					// The sheet column is the 1-based position in list_visibleColumns, so hidden
					// columns leave no gaps.
					Excel.Range range = sheet1.Cells[1, list_visibleColumns.IndexOf(column) + 1] as Excel.Range;
					range.Value2 = column.Caption;
					range.Font.Bold = true;
					range.Interior.Color = grid.ColumnBackColor.ToArgb();
				}
			}

			// Export field values 
			Array valueArray = new object[grid.Rows.Count, list_visibleColumns.Count];
			// The array has one row per grid row and one column per exported column; it is filled
			// in place and then written with a single Value2 assignment instead of one call per
			// cell.
			foreach(TzRow row in grid.Rows)
				ExportRow(grid, row, valueArray);

			// For 3 rows and 4 exported columns the target range spans rows 2..4 and columns 1..4,
			// which matches the array's shape.
			Excel.Range valuesRange = sheet1.get_Range(
				(sheet1.Cells[2, 1] as Excel.Range),
				(sheet1.Cells[grid.Rows.Count + 1, list_visibleColumns.Count] as Excel.Range));

			valuesRange.Value2 = valueArray;
			foreach (TzColumn column in list_visibleColumns)
			{
				valuesRange =  sheet1.get_Range(
					(sheet1.Cells[1, list_visibleColumns.IndexOf(column) + 1] as Excel.Range),
					(sheet1.Cells[grid.Rows.Count + 1, list_visibleColumns.IndexOf(column) + 1] as Excel.Range));
				// Left and Center map directly; any other alignment becomes right-aligned, header
				// cell included.
				valuesRange.HorizontalAlignment = 
					column.TextAlign == System.Windows.Forms.HorizontalAlignment.Left ?
					Excel.XlHAlign.xlHAlignLeft :
					column.TextAlign == System.Windows.Forms.HorizontalAlignment.Center ?
					Excel.XlHAlign.xlHAlignCenter :
					Excel.XlHAlign.xlHAlignRight;

				// Grid widths are divided by 6 with integer division, so a 100-pixel column gets
				// width 16.
				valuesRange.ColumnWidth = column.Width / 6; 
			}
            m_excelApp.ScreenUpdating = true;
            m_excelApp.Visible = true;
		}

		/// <summary>
		/// Exported columns in grid order; cleared at the start of Export and read by ExportRow.
		/// </summary>
		List<TzColumn> list_visibleColumns = new List<TzColumn>();
		// called by Export only
		private void ExportRow(TzGrid grid, TzRow row, Array valueArray)
		{
			for (int col = 0 ; col < grid.Columns.Count; col++)
			{
				TzColumn column = grid.Columns[col];
				if (list_visibleColumns.Contains(column))
				{
					IControlsInfo controlsInfo = column.IEditInfo;
					// Hidden cells export as empty strings; visible ones use the column editor's
					// TextValue, so the sheet shows the same text as the grid.
					valueArray.SetValue(
						row[column].Visible ? 
						controlsInfo.TextValue(row[column].Value) : "", 
						grid.Rows.IndexOf(row), 
						list_visibleColumns.IndexOf(column));
				}
			}
		}
		#endregion 	

        #region IDisposable Members
        public void Dispose()
        {
			if(m_excelApp != null)
			{
				// Releasing the reference and then forcing collection lets Excel's process drop
				// the interop references held by the runtime; an application that is no COM
				// object (the stand-in in stubs/) has no reference to release.
				if (Marshal.IsComObject(m_excelApp))
					Marshal.ReleaseComObject(m_excelApp); 
				m_excelApp = null;
				GC.Collect(); 
				GC.WaitForPendingFinalizers(); 
			}
        }
		#endregion

        #region TzExcelManager public static methods
        public static void ExportGrid(TzGrid grid, string fileName)
        { 
			CultureInfo currCulture = Thread.CurrentThread.CurrentCulture; 
			// en-US stays in effect for the whole export, and finally restores the previous
			// culture even when an exception is thrown.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US"); 
			try
			{
				Cursor.Current = Cursors.WaitCursor; 
				using(TzExcelManager excelManager = new TzExcelManager())
					excelManager.Export(grid, fileName);
			}
			catch (FileNotFoundException)
			{
				MessageBox.Show(TzLocalization.CreateText(520071, "Excel is not installed."), 
					TzLocalization.CreateText(520072, "Export error"), 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
			}
			catch (COMException)
			{
				MessageBox.Show(TzLocalization.CreateText(520071, "Excel is not installed."), 
					TzLocalization.CreateText(520072, "Export error"), 
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation); 
			}
			finally 
			{ 
				Thread.CurrentThread.CurrentCulture = currCulture; 
				Cursor.Current = Cursors.Default; 
			} 
        }
        #endregion
    }
}
