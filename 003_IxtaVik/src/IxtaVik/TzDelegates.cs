using System;
using System.Data;
using System.Windows.Forms;

namespace IxtaVik
{
    /// <summary>
    /// Event handlers raised through TzDelegateProvider.GenerateEvent.
    /// </summary>
    public delegate void NullEventHandler();
    public delegate void QueryEventHandler(TzQuery query);
    public delegate void DataSetEventHandler(DataSet ds);
    public delegate void TimeSpanEventHandler(TimeSpanEventArgs args);
    public delegate void ExceptionEventHandler(Exception ex);

    /// <summary>
    /// Marshals TzUtils.ShowMessage to the form's UI thread.
    /// </summary>
    public delegate void MessageStringEventHandler(Form form, string caption, string message, MessageBoxIcon icon);

    /// <summary>
    /// Replaces TzDataRow.ToString when set on TzDataRow.ToStringMethod.
    /// </summary>
    public delegate string ToStringDelegate(TzDataRow row);
}
