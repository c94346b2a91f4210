using System.Windows.Forms;

namespace PelriDor
{
    /// <summary>
    /// Summary description for TzMonthCalendar.
    /// </summary>
    public class TzMonthCalendar : MonthCalendar
    {
        /// <summary>
        /// Adds nothing to MonthCalendar yet; it exists as the project's own calendar type.
        /// </summary>
        public TzMonthCalendar()
        {
        }

    }

}
