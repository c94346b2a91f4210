/*
 * Designer for wizard info pages that turns off the design grid and removes BackgroundImage from
 * the properties the designer shows.
 */
using System;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms.Design;

namespace PelriDor
{
	public class TzWizardInfoPageDesigner : ParentControlDesigner
	{
		public TzWizardInfoPageDesigner()
		{
		}

		protected override bool DrawGrid
		{
			get
			{
				return false;
			}
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties (properties);

			if(properties.Contains("BackgroundImage"))
				properties.Remove("BackgroundImage");
		}
	}
}
