/*
 * Recursively renames a control tree, prefixing each control's name with its parent's new name.
 */
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace IxtaVik
{
    public class TzControlRenamer
    {
        public TzControlRenamer()
        { }

        public static void Rename(Control control, string name)
        {
            string controlName = control.Name == "" ? control.GetType().ToString() : control.Name;
            // Example: prefix "A" on a control named "main" gives "A_main", and its child "btn"
            // becomes "A_main_btn".
            name += "_" + controlName;
            control.Name = name;

            foreach (Control innerControl in control.Controls)
                Rename(innerControl, name);
        }
    }
}
