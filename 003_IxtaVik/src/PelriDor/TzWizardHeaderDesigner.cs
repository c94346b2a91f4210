/*
 * Design-time behavior for a wizard header: the designer draws no grid, and the BackgroundImage
 * and DrawGrid entries are removed from the property list after the base designer has filled it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Collections;
using System.Drawing.Design;

namespace PelriDor
{
    public class TzWizardHeaderDesigner : ParentControlDesigner
    {
        protected override bool DrawGrid
        {
            get { return false; }
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);

            if (properties.Contains("BackgroundImage"))
            {
                properties.Remove("BackgroundImage");
            }

            if (properties.Contains("DrawGrid"))
            {
                properties.Remove("DrawGrid");
            }

        }
    }
}
