using System;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Integer filter: the TzDecimalFilter with whole-number boxes.
    /// </summary>
    public class TzIntFilter : TzDecimalFilter
    {
        public TzIntFilter()
        {
            ((TzTextBox)Controls["de_From"]).InputType = TzInputType.Integer;
            ((TzTextBox)Controls["de_To"]).InputType = TzInputType.Integer;
            this.Name = "TzIntFilter";
        }
    }
}
