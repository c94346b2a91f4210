using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;

namespace IxtaVik
{
    /// <summary>
    /// A plugin known to the client manager by its name.
    /// </summary>
    public interface IPlugin
    {
        string GetName();
    }

    /// <summary>
    /// Connection, transaction and state of one database session (see UnifyConnection).
    /// </summary>
    public interface IDBInfo
    {
        int AccountID { get; }
        bool IsAborted { get; }
        DateTime LastTimeStamp { get; set; }
        SqlConnection DBConnection { get; }
        SqlTransaction DBTransaction { get; }
        TzCommandError CheckState(SqlCommand cmd);
    }

    /// <summary>
    /// An object that shows a localized string; objects with the same LocalizationID are chained
    /// through LinkPrev/LinkNext by TzLocalization.
    /// </summary>
    public interface ITzLocalization
    {
        event TzLocalizeStringEventHandler LocalizeString;
        event TzLocalizeStringEventHandler UpdateBoundsRequired;
        ITzLocalization LinkPrev { get; set; }
        ITzLocalization LinkNext { get; set; }
        int LocalizationID { get; }
        string Text { get; }
        string ToolTipText { get; }
        Rectangle LocalizationBounds { get; }
        void Localize(string Text, string ToolTipText);
        void Bind();
        void Unbind();
    }

    /// <summary>
    /// A data row that is a node of a TzDBTree.
    /// </summary>
    public interface ITzDBTreeNode
    {
        int ItemID { get; set; }
        int ParentItemFID { get; set; }
        int ItemOrder { get; set; }
        TzDataRow GetDataRow();
        Enum[] GetSummaryFields();
        void AddSummary(Enum field, object value);
        Enum[] GetParentFields();
    }

    /// <summary>
    /// A macros provider that also supplies variables to MacrosEnvironment.
    /// </summary>
    public interface IMacrosObject
    {
        List<object> GetMacrosVariables();
    }
}
