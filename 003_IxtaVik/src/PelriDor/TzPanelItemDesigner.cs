/*
 * Design-time designer for TzPanelItem pages that offers Add Page, Remove Page, Back and Next
 * verbs. Add and Remove each run inside a designer transaction and bracket their container edits
 * with change-service notifications so the designer records them. Back and Next only forward to
 * the parent container. Each handler touches a container only when the page's parent is a
 * TzPanelContainer.
 */
using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

namespace PelriDor
{
	public class TzPanelItemDesigner : System.Windows.Forms.Design.ParentControlDesigner
	{		
		/*
		 * FUNCTION    : Verbs
		 * DESCRIPTION : Design-time commands to add, remove and browse the pages
		 * COMMENTS    :
		 */
		public override DesignerVerbCollection Verbs
		{
			get
			{
				// A new verb collection is built on every read of Verbs.
				DesignerVerbCollection verb = new DesignerVerbCollection();
				verb.Add(new DesignerVerb("Add Page",new EventHandler(handleAddPage)));
				verb.Add(new DesignerVerb("Remove Page",new EventHandler(handleRemovePage)));
				verb.Add(new DesignerVerb("Back",new EventHandler(handleBack)));
				verb.Add(new DesignerVerb("Next",new EventHandler(handleNext)));
				return verb;
			}
		}

		private void handleAddPage(object sender,EventArgs e)
		{
			TzPanelItem thisPage = (this.Control as TzPanelItem);
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost)); 
			IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			// The transaction is committed even when the parent is not a container, in which case
			// nothing is changed.
			DesignerTransaction dt = host.CreateTransaction("Add Page");
			if(thisPage.Parent is TzPanelContainer)
			{
				TzPanelContainer tzOwner = (thisPage.Parent as TzPanelContainer);
				// Creating the page through the host sites it in the designer. It is then added to
				// both Items and Controls and activated.
				TzPanelItem newPage = (TzPanelItem)host.CreateComponent(typeof(TzPanelItem));
				// The null member in the changing and changed calls reports the container as a
				// whole as changed.
				changeService.OnComponentChanging(tzOwner,null);
				tzOwner.Items.Add(newPage);
				tzOwner.Controls.Add(newPage);
				tzOwner.ActivateItem(newPage);
				changeService.OnComponentChanged(tzOwner,null,null,null);
			}
			dt.Commit();
		}

		private void handleRemovePage(object sender,EventArgs e)
		{
			TzPanelItem thisPage = (this.Control as TzPanelItem);
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost)); 
			IComponentChangeService changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			DesignerTransaction dt = host.CreateTransaction("Remove Page");
			if (thisPage.Parent is TzPanelContainer)
			{
				TzPanelContainer tzOwner = (thisPage.Parent as TzPanelContainer);
				changeService.OnComponentChanging(tzOwner,null);
				tzOwner.Items.Remove(thisPage);
				tzOwner.Controls.Remove(thisPage);
				changeService.OnComponentChanged(tzOwner,null,null,null);
				// The page is destroyed only after it has left both collections and the change has
				// been reported.
				host.DestroyComponent(thisPage);
			}
			else 
			{
				// Without a container parent the page is disposed directly rather than destroyed
				// through the host.
				changeService.OnComponentChanging(thisPage,null);
				thisPage.Dispose();
				changeService.OnComponentChanged(thisPage,null,null,null);
			}
			dt.Commit();
		}

		private void handleBack(object sender,EventArgs e)
		{
			// Navigation runs without a transaction or change notifications.
			TzPanelItem thisPage = (this.Control as TzPanelItem);
			if(thisPage.Parent is TzPanelContainer)
			{
				TzPanelContainer tzOwner = (thisPage.Parent as TzPanelContainer);
				tzOwner.Back();
			}
		}

		private void handleNext(object sender,EventArgs e)
		{
			TzPanelItem thisPage = (this.Control as TzPanelItem);
			if(thisPage.Parent is TzPanelContainer)
			{
				TzPanelContainer tzOwner = (thisPage.Parent as TzPanelContainer);
				tzOwner.Next();
			}
		}
	}
}
