/*
 * Binds row classes to the COA, COATreeView, COATreeViewState and COAView tables.
 * TzCOATreeViewDataRow gives its type column an enum view and builds two display texts from it.
 * Comment and Result items show names only, while other items lead with the code.
 */
using System;

using System.Windows.Forms;


using IxtaVik;

namespace IxtaVik
{
    [TzTableName(TzTable.COA)]
    public class TzCOADataRow : TzDataRow
    {
    }

    [TzTableName(TzTable.COATreeView)]
    public class TzCOATreeViewDataRow : TzDataRow
    {
        /// <summary>
        /// The column holds an int that is cast to TzTreeItemType, so an int with no matching enum
        /// member still comes back as that number.
        /// </summary>
        public TzTreeItemType Type
        {
            get { return (TzTreeItemType)this[TzCOATreeViewFilter.type].IntValue; }
            set { this[TzCOATreeViewFilter.type].Value = (int)value; }
        }

        public TzCOATreeViewDataRow() : base()
        {
        }

        public TzCOATreeViewDataRow(System.Data.DataRow dr)
            : base(dr)
        {
        }

        /// <summary>
        /// Comment items give name, and Result items give name/name2. Other items give "code -
        /// name" followed by two spaces and name2, unless name2usage is true. Example: code 1000,
        /// name Cash, name2 Kasse and name2usage false give "1000 - Cash  Kasse".
        /// </summary>
        public string ToStringDependentName2Usage()
        {
            if (Type == TzTreeItemType.Comment)
            {
                return this[TzCOATreeViewFilter.name].StringTrimValue;
            }
            else if (Type == TzTreeItemType.Result)
            {
                return this[TzCOATreeViewFilter.name].StringTrimValue + "/" + this[TzCOATreeViewFilter.name2].StringTrimValue;
            }
            else
            {
                if (!this[TzCOATreeViewFilter.name2usage].BooleanValue)
                {
                    return this[TzCOATreeViewFilter.code].StringTrimValue + " - " + this[TzCOATreeViewFilter.name].StringTrimValue + "  " + this[TzCOATreeViewFilter.name2].StringTrimValue;
                }
                return this[TzCOATreeViewFilter.code].StringTrimValue + " - " + this[TzCOATreeViewFilter.name].StringTrimValue;
            }
        }

        /// <summary>
        /// Unlike ToStringDependentName2Usage, this never shows name2.
        /// </summary>
        public override string ToString()
        {
            if (Type == TzTreeItemType.Comment || Type == TzTreeItemType.Result)
            {
                return this[TzCOATreeViewFilter.name].StringTrimValue;
            }
            return this[TzCOATreeViewFilter.code].StringTrimValue + " - " + this[TzCOATreeViewFilter.name].StringTrimValue;
        }
    }

    [TzTableName(TzTable.COATreeViewState)]
    public class TzCOATreeViewStateDataRow : TzDataRow
    {
    }

    [TzTableName(TzTable.COAView)]
    public class TzCOAViewDataRow : TzDataRow
    {
    }
}
