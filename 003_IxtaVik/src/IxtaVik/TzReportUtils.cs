/*
 * Prepares report data sets and report definitions. GetReportDataSet filters an incoming data set
 * down to its "_Report_" tables, strips that prefix, sets aside the report and relation tables,
 * sorts the rest by name and rebuilds relations from the relation rows. SetMultipleFields rewrites
 * the text of combined-field controls in the stored report layout with values from the first rows
 * of the named tables. The remaining methods load report files and look up report attributes by
 * report type.
 */
namespace IxtaVik
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;
    using System.Xml;
    using System.IO;
    #endregion

    public class TzReportUtils
    {
        private static readonly string strMultipleField = "_m_";
        private static readonly char chSpliteChar = '&';
        private static readonly string reportRelationTableName = "_Report_Relation";
        private static readonly string reportTableName = "_Report_Report";

        /// <summary>
        /// Expects a table named "Report" whose first row holds the layout XML bytes in reportBody.
        /// Any exception, including a missing table or row, returns REPORTS_ERROR and leaves the
        /// stored bytes unchanged.
        /// </summary>
        public static TzCommandError SetMultipleFields(ref DataSet ds_out)
        {

            DataTable dtReport;
            byte[] reportBody;
            MemoryStream msReportBodyStream;
            XmlDocument xdReportBody;

            try
            {

                dtReport = ds_out.Tables["Report"];
                reportBody = (byte[])dtReport.Rows[0]["reportBody"];

                msReportBodyStream = new MemoryStream(reportBody);
                xdReportBody = new XmlDocument();

                xdReportBody.Load(msReportBodyStream);
                msReportBodyStream.Close();

                foreach (XmlNode node in xdReportBody["ActiveReportsLayout"]["Sections"])
                {
                    if (node.Name == "Section" && node.HasChildNodes)
                    {
                        foreach (XmlNode contrNode in node.ChildNodes)
                        {
                            // Only controls whose Name starts with "_m_" are rewritten. Sections
                            // children that are not Section elements, and controls without that
                            // prefix, are left alone.
                            if (contrNode.Name == "Control" && contrNode.Attributes.GetNamedItem("Name").Value.Length >= strMultipleField.Length && contrNode.Attributes.GetNamedItem("Name").Value.Substring(0, strMultipleField.Length) == strMultipleField)
                            {
                                string strText = contrNode.Attributes.GetNamedItem("Text").Value;
                                // Example: Text "Client.Name& - &Order.No" splits into three
                                // pieces. The first and last are replaced by the trimmed first-row
                                // values of those columns and the middle is kept literally, giving
                                // the name, " - " and the number joined.
                                string[] strTexts = strText.Split(chSpliteChar);

                                strText = string.Empty;
                                foreach (string str in strTexts)
                                {
                                    string[] strValues = str.Split('.');
                                    // Any piece containing a dot is read as Table.Field, with only
                                    // the first two parts counting. It contributes nothing when
                                    // the table, the column or a first row is missing.
                                    if (strValues.Length > 1)
                                    {
                                        string strTable = strValues[0];
                                        string strField = strValues[1];
                                        if (ds_out.Tables.Contains(strTable) && ds_out.Tables[strTable].Columns.Contains(strField) && ds_out.Tables[strTable].Rows.Count > 0)
                                            strText += ds_out.Tables[strTable].Rows[0][strField].ToString().Trim();
                                    }
                                    else
                                        strText += strValues[0].ToString();

                                }
                                contrNode.Attributes.GetNamedItem("Text").Value = strText;

                            }
                        }
                    }
                }

                // The modified document is serialized to a new byte array and written back to the
                // same row; MemoryStream.ToArray still works after Close.
                MemoryStream newMs=new System.IO.MemoryStream();
                xdReportBody.Save(newMs);
                newMs.Close();
                byte[] newArray = newMs.ToArray();
                dtReport.Rows[0]["reportBody"] = newArray;

            }
            catch
            {
                return TzCommandError.REPORTS_ERROR;
            }
            return TzCommandError.OK;
        }

        // если вдруг понадобится отсортировать всё.
        public static void SortDataSet(DataSet ds_out)
        {
            // Selection sort: on each pass, the table with the smallest name by culture-sensitive
            // string.Compare moves out of ds_out into ds_report, until ds_out is empty.
            DataSet ds_report = new DataSet(ds_out.DataSetName); //сюда заливаем вместе с инфой о связях, которая находится в том же ds_out

            while (ds_out.Tables.Count > 0)
            {
                DataTable dt_min = FindMinimum(ds_out);

                ds_out.Tables.Remove(dt_min);
                ds_report.Tables.Add(dt_min);
            }

            // Tables are moved back in sorted order. Empty tables are rebuilt with their columns
            // sorted by name too, while tables with rows keep their column order.
            while (ds_report.Tables.Count > 0)
            {
                DataTable dtReportTable = ds_report.Tables[0];
                ds_report.Tables.Remove(dtReportTable);
                if (dtReportTable.Rows.Count == 0)
                {
                    ds_out.Tables.Add(SortColumns(dtReportTable));
                    continue;
                }

                ds_out.Tables.Add(dtReportTable);
            }
        }

        /// <summary>
        /// A column can belong to only one table, so each is removed from dt before being added to
        /// dtSorted, and dt ends up with no columns. Rows come from the copy taken beforehand and
        /// are matched to columns by name. The only caller passes empty tables.
        /// </summary>
        private static DataTable SortColumns(DataTable dt)
        {
            DataTable dtCopy = dt.Copy();
            DataTable dtSorted  = new DataTable(dt.TableName);

            while (dt.Columns.Count > 0)
            {
                DataColumn dcMin = FindMinimum(dt);
                dt.Columns.Remove(dcMin.ColumnName);
                dtSorted.Columns.Add(dcMin);
            }
            foreach (DataRow dr in dtCopy.Rows)
            {
                dtSorted.ImportRow(dr);
            }
            return dtSorted;
        }

        /// <summary>
        /// Linear scan for the smallest table name. It needs at least one table, which the caller's
        /// loop guarantees.
        /// </summary>
        private static DataTable FindMinimum(DataSet ds_out)
        {
            string minTableName = ds_out.Tables[0].TableName;
            foreach (DataTable d in ds_out.Tables)
            {
                if (string.Compare(d.TableName, minTableName) < 0)
                {
                    minTableName = d.TableName;
                };
            }
            return ds_out.Tables[minTableName];
        }

        private static DataColumn FindMinimum(DataTable dt)
        {
            string minColumnName = dt.Columns[0].ColumnName;
            foreach (DataColumn dc in dt.Columns)
            {
                if (string.Compare(dc.ColumnName, minColumnName) < 0)
                {
                    minColumnName = dc.ColumnName;
                };
            }
            return dt.Columns[minColumnName];
        }

        public static DataSet GetReportDataSet(DataSet ds_in, ref DataTable dtReport)
        {
            // ds_out is the same object as ds_in, so the input data set is modified in place.
            DataSet ds_out = ds_in;
            DataTable dt_relation = null;
            for (int i = 0; i < ds_in.Tables.Count; i++)
            {
                DataTable tempTable = ds_in.Tables[i];
                if (tempTable.TableName == reportRelationTableName)
                {
                    dt_relation = tempTable;
                    ds_out.Tables.Remove(tempTable);
                    tempTable.TableName = tempTable.TableName.Replace("_Report_", string.Empty);
                    // Removing a table shifts the later ones down one index, so i is stepped back
                    // to visit the table that is now at position i.
                    i--;
                }
                else
                    if (tempTable.TableName == reportTableName)
                    {
                        dtReport = tempTable;
                        ds_out.Tables.Remove(tempTable);
                        tempTable.TableName = tempTable.TableName.Replace("_Report_", string.Empty);
                        i--;
                    }
                    else
                        if (tempTable.TableName.IndexOf("_Report_") != 0)
                        {
                            ds_out.Tables.Remove(tempTable);
                            i--;
                        }
                        else
                        {
                            tempTable.TableName = tempTable.TableName.Replace("_Report_", string.Empty);
                        }
            }

            //нужно для правильной интерпретации связей - чтоб таблицы, появляющиеся в
            //в Groupe stattEvaluation, шли последними <- вообще getReportDataSet вроде как не занимается
            //сортировкой таблиц (порядок вызывает ошибки в БД)
            SortDataSet(ds_out);

            if (dt_relation != null)
            {
                foreach (DataRow dr in dt_relation.Rows)
                {
                    string strParentTable = Convert.ToString(dr["parentTable"]).Trim();
                    string strChildTable = Convert.ToString(dr["childTable"]).Trim();
                    // parentColumn and childColumn hold comma-separated lists matched by position;
                    // for example, "ID,Year" with "OrderID,Year" links two column pairs. Both
                    // column arrays are sized by the parent list.
                    string[] strParentColumns = Convert.ToString(dr["parentColumn"]).Trim().Split(',');
                    string[] strChildColumns = Convert.ToString(dr["childColumn"]).Trim().Split(',');
                    DataColumn[] dcParentColumn = new DataColumn[strParentColumns.Length];
                    DataColumn[] dcChildColumn = new DataColumn[strParentColumns.Length];
                    for (int i = 0; i < strParentColumns.Length; i++)
                    {
                        dcParentColumn[i] = ds_out.Tables[strParentTable].Columns[strParentColumns[i]];
                        dcChildColumn[i] = ds_out.Tables[strChildTable].Columns[strChildColumns[i]];
                    }

                    // The relation is named "Parent_Child" after the two table names. Those names
                    // are looked up among the already stripped table names, so relation rows must
                    // give them without the prefix.
                    DataRelation dtr_MainTable = new DataRelation(strParentTable + "_" + strChildTable, dcParentColumn, dcChildColumn);
                    ds_out.Relations.Add(dtr_MainTable);
                }
            }

            return ds_out;
        }
        
        public static DataSet GetReportFilterDataSet(DataSet ds_in)
        {
            foreach (DataTable tempTable in ds_in.Tables)
            {
                // Every occurrence of "_ReportFilter_" is removed from each table name, and the
                // same data set is returned.
                tempTable.TableName = tempTable.TableName.Replace("_ReportFilter_", string.Empty);
            }
            return ds_in;
        }

        public static string GetEmptyReportBody()
        {
            using (StreamReader sr = new StreamReader(TzTypesSettings.EmptyReportFileName))
            {
                return sr.ReadToEnd();
            }
        }

        public static DataSet GetReportSetFromRecources(string repLanguageName)
        {
            DataSet ds_microReports = new DataSet();
            // An empty language name, or one that matches no configured report file, loads the
            // default reports file. Matching trims both names and ignores case, and the first
            // match wins.
            if (repLanguageName == string.Empty)
            {
                ds_microReports.ReadXml(TzTypesSettings.ReportsFileName);
                return ds_microReports;
            }

            foreach (TzReportFile reportFile in TzTypesSettings.ReportFiles)
            {
                if (reportFile.Name.ToUpper().Trim() == repLanguageName.ToUpper().Trim())
                {
                    ds_microReports.ReadXml(reportFile.FilePath);
                    return ds_microReports;
                }
            }
            ds_microReports.ReadXml(TzTypesSettings.ReportsFileName);
            return ds_microReports;
        }

        /// <summary>
        /// Reports without a report attribute count as NONE, so GetTypes(NONE) also returns them.
        /// </summary>
        public static TzReportGroup GetReportGroup(TzReportType reportType)
        {
            TzReportAttribute attr = GetReport(reportType);
            if (attr != null)
                return attr.Group;

            return TzReportGroup.NONE;
        }

        public static TzReportAttribute GetReport(TzReportType reportType)
        {
            return TzAttributProvider.GetReport(reportType);
        }

        /// <summary>
        /// get TzDSStringBuilder by reportType
        /// </summary>
        /// <param name="reportType">reportType</param>
        /// <returns>TzDSStringBuilder</returns>
        public static TzDSStringBuilder GetReportStringBuilder(TzReportType reportType)
        {
            TzDSStringBuilder res = TzAttributProvider.GetAttribute(reportType, typeof(TzDSStringBuilder)) as TzDSStringBuilder;
            if (res != null)
                return res;
            // A fresh default builder is returned when the report type carries no
            // TzDSStringBuilder attribute.
            return new TzDSStringBuilder();
        }

        public static List<TzReportType> GetTypes(TzReportGroup reportGroup)
        {
            List<TzReportType> ret = new List<TzReportType>();
            Array reportsArr = Enum.GetValues(typeof(TzReportType));
            foreach (TzReportType report in reportsArr)
                if (GetReportGroup(report) == reportGroup)
                    ret.Add(report);

            return ret;
        }


        /// <summary>
        /// Collects every report type whose report attribute lists the given data view; types
        /// without an attribute are skipped.
        /// </summary>
        public static List<TzReportType> GetDataViewReportTypes(TzDataViewEnum dataViewType)
        {
            List<TzReportType> ret = new List<TzReportType>();
            Array reportsArr = Enum.GetValues(typeof(TzReportType));
            TzReportAttribute att;
            foreach (TzReportType report in reportsArr)
            {
                att = TzAttributProvider.GetReport(report);
                if (att != null && att.DataViewTypes.Contains(dataViewType))
                    ret.Add(report);
            }
            return ret;
        }
    }
}
