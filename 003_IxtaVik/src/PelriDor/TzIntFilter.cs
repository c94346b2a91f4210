using System;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Integer filter: the TzDecimalFilter with whole-number boxes, giving its bounds as int.
    /// </summary>
    public class TzIntFilter : TzDecimalFilter
    {
        public TzIntFilter()
        {
            ((TzTextBox)Controls["de_From"]).InputType = TzInputType.Integer;
            ((TzTextBox)Controls["de_To"]).InputType = TzInputType.Integer;
            this.Name = "TzIntFilter";
        }

        public override object SingleValue
        {
            get { return ToInt(base.SingleValue); }
        }

        public override object FirstValue
        {
            get { return ToInt(base.FirstValue); }
        }

        public override object LastValue
        {
            get { return ToInt(base.LastValue); }
        }

        private static object ToInt(object value)
        {
            if (value == null)
                return null;
            return Convert.ToInt32(value);
        }
    }
}
