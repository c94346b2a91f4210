/*
 * Design-time support for wizard pages, adding a single "Remove Page" verb to the page's designer
 * menu. The verb removes the page inside a designer transaction, raising change notifications so
 * the designer records the edit.
 */
namespace PelriDor
{
    using System;
    using System.ComponentModel.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    public class TzWizardPageDesigner : ParentControlDesigner
    {
        private void handleRemovePage(object sender, EventArgs e)
        {
            TzWizardPage control = base.Control as TzWizardPage;
            IDesignerHost service = (IDesignerHost) base.GetService(typeof(IDesignerHost));
            IComponentChangeService service2 = (IComponentChangeService) base.GetService(typeof(IComponentChangeService));
            DesignerTransaction transaction = service.CreateTransaction("Remove Page");
            // A page hosted by a TzWizard leaves both its Pages list and its Controls before being
            // destroyed through the designer host; a standalone page is simply disposed.
            if (control.Parent is TzWizard)
            {
                TzWizard parent = control.Parent as TzWizard;
                service2.OnComponentChanging(parent, null);
                parent.Pages.Remove(control);
                parent.Controls.Remove(control);
                service2.OnComponentChanged(parent, null, null, null);
                service.DestroyComponent(control);
            }
            else
            {
                service2.OnComponentChanging(control, null);
                control.Dispose();
                service2.OnComponentChanged(control, null, null, null);
            }
            transaction.Commit();
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                // A new collection is built on every read.
                DesignerVerbCollection verbs = new DesignerVerbCollection();
                verbs.Add(new DesignerVerb("Remove Page", new EventHandler(this.handleRemovePage)));
                return verbs;
            }
        }
    }
}
