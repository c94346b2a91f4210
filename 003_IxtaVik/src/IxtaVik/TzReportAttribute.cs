/*
 * Attribute that tags a report with its type, group, settings kind and the data views it applies
 * to. All four constructors fill the same fields. The shorter forms set the settings kind to None,
 * or the view list to a single NONE entry.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik
{
	public class TzReportAttribute : Attribute
	{
      public readonly TzReportType      Type;
		public readonly TzReportGroup     Group;
      public readonly TzReportSettingsType ReportSettingsType;
      public readonly List<TzDataViewEnum> DataViewTypes;

      public TzReportAttribute(TzReportType reportType, TzReportGroup reportGroup, TzDataViewEnum dataViewType, TzReportSettingsType reportSettingsType)
      {
         Type = reportType;
         Group = reportGroup;
         ReportSettingsType = reportSettingsType;
         // A single view is wrapped in a one-element list, so DataViewTypes is a list in every
         // constructor.
         DataViewTypes = new List<TzDataViewEnum>(new TzDataViewEnum[]{dataViewType});
      }

      public TzReportAttribute(TzReportType reportType, TzReportGroup reportGroup, TzDataViewEnum[] dataViewTypes, TzReportSettingsType reportSettingsType)
      {
         Type = reportType;
         Group = reportGroup;
         ReportSettingsType = reportSettingsType;
         // The list is a new copy of the given array, and a null array throws
         // ArgumentNullException.
         DataViewTypes = new List<TzDataViewEnum>(dataViewTypes);
      }

      public TzReportAttribute(TzReportType reportType, TzReportGroup reportGroup, TzDataViewEnum dataViewType)
      {
         Type = reportType;
         Group = reportGroup;
         ReportSettingsType = TzReportSettingsType.None;

         DataViewTypes = new List<TzDataViewEnum>(new TzDataViewEnum[] { dataViewType });
      }

		public TzReportAttribute(TzReportType reportType, TzReportGroup reportGroup)
		{
			Type = reportType;
			Group = reportGroup;
         ReportSettingsType = TzReportSettingsType.None;
         // When no view is given, the list holds NONE rather than being empty.
         DataViewTypes = new List<TzDataViewEnum>(new TzDataViewEnum[]{TzDataViewEnum.NONE});
		}
	}
}
