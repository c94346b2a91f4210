/*
 * Splitter whose position is stored through the config manager: each time it becomes visible it
 * loads its Split value and applies it when above 20, and subscribes to its form's Closing event,
 * which copies SplitPosition into Split. Disposing hands the splitter to the config manager's
 * SaveItem.
 */
using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    /// <summary>
    /// Control for resizing the adjacent control and updates size the control when the form is displayed
    /// </summary>
    [TzCustomConfigClass]
    public class TzSplitter : System.Windows.Forms.Splitter
    {	
        private int split = 0;

        /// <summary>
        /// Plain storage for the config manager; it does not move the splitter itself, LoadItem
        /// copies it into SplitPosition.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility
        (System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [IxtaVik.TzConfigItem]
        [System.ComponentModel.Browsable(false)]
        public int Split
        {
            get { return split; }
            set { split = value; }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            if (this.Visible)
            {
                LoadItem();

                // A subscription is added each time the splitter becomes visible; the handler
                // removes one when it runs.
                Form f = this.FindForm();
                if (f != null)
                    f.Closing += new System.ComponentModel.CancelEventHandler(form_Closing);
            }
        }

        private void form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            System.Windows.Forms.Form f = this.FindForm();
            if (f != null)
                f.Closing -= new System.ComponentModel.CancelEventHandler(form_Closing);

            Split = SplitPosition;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                TzConfigManager.Instance.SaveItem(this);

            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Loading is skipped for an unnamed splitter, one without a parent, or when the top-level
        /// control is missing or being disposed. Values of 20 or less keep the current position, so
        /// the initial 0 never collapses the panel.
        /// </summary>
        private void LoadItem()
        {
            System.Windows.Forms.Control c = this.TopLevelControl;
            
            if (this.Name != String.Empty && this.Parent != null && c!=null && !c.Disposing) // the issues on many projects
            {
                TzConfigManager.Instance.LoadItem(this);
                if (split > 20)
                SplitPosition = split;
            }
        }

    }
}
