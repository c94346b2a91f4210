/*
 * A design-time designer that hides the BackgroundImage property, removing it only after the base
 * class has filtered the property list.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;

namespace PelriDor
{
	public class TzWizardInfoContainerDesigner : ParentControlDesigner 
	{
		protected override void PreFilterProperties(IDictionary properties) 
		{
			base.PreFilterProperties(properties);

			if(properties.Contains("BackgroundImage"))
				properties.Remove("BackgroundImage");

		}
	}
}
