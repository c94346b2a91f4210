/*
 * Builds description tables for every known table, taken from a sorted copy of the table
 * provider's list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using IxtaVik;
using System.Data.SqlClient;
using Excel = Microsoft.Office.Interop.Excel;

namespace TzTableDescriptor {
	public class TzDescriptor {
		

		private static IList Tables {
			get {
				ArrayList tmp = new ArrayList();

				tmp.AddRange(TzTableProvider.Instance.tableInfoList);
				tmp.Sort();
				return tmp;
			}
		}

		public static List<TzDescriptionTable> GetDescription() {
			return GetDescription(true);
		}

		public static List<TzDescriptionTable> GetDescription(bool onlyDescribed) {

			List<TzDescriptionTable> tableList = new List<TzDescriptionTable>();
			TzDescriptionTable table;
			foreach (TzTableInfo tbl in Tables) {
				table = new TzDescriptionTable(tbl);
				// Equivalent to !onlyDescribed || table.IsDescribed; each table is built in full
				// before this filter decides whether to keep it.
				if (onlyDescribed && table.IsDescribed || !onlyDescribed) {
					tableList.Add(table);
				}

			}

			return tableList;
		}
	}
}
