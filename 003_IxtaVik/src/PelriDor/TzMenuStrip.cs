/*
 * Menu strip whose Text is localized while it has a parent: gaining a parent creates a localized
 * string from textID and the current Text, applies its text and subscribes to schema changes,
 * which only invalidate the strip. Losing the parent or disposing detaches and disposes the string
 * and drops the schema subscription.
 */
using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzMenuStrip : MenuStrip
    {
        TzLocalizationString locText;
        #region ILocalization Members

        /// <summary>
        /// Write-only; a value set before the strip is parented is kept in textID and used when the
        /// localized string is created.
        /// </summary>
        public int TextID
        {
            set
            {
                textID = value;
                if (locText != null)
                    locText.LocalizationID = value;
            }
        }
        private int textID = -1;

        #endregion
        public TzMenuStrip()
            : base()
        {

        }

        /// <summary>
        /// Runs before base.OnParentChanged so the localized Text is already in place when
        /// ParentChanged subscribers run.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            if (Parent != null)
            {
                locText = new TzLocalizationString(textID, Text);
                locText.LocalizeString += new TzLocalizeStringEventHandler(locText_LocalizeString);

                Text = locText.Text;
                UISchema.SchemaChanged += new UISchema.SchemaChangedEventHandler(ApplySchema);
            }
            else
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
                UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(ApplySchema);
            }
            
            base.OnParentChanged(e);
        }

        /// <summary>
        /// Repeats the cleanup done on losing a parent, so disposing a strip that is still parented
        /// also detaches; removing a handler that is not attached has no effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (locText != null)
                {
                    locText.LocalizeString -= new TzLocalizeStringEventHandler(locText_LocalizeString);
                    locText.Dispose();
                    locText = null;
                }
                UISchema.SchemaChanged -= new UISchema.SchemaChangedEventHandler(ApplySchema);
            }
            base.Dispose(disposing);
            if (disposing)
            {
                // Clears the event handler list after the base disposes the strip.
                this.Events.Dispose();
            }
        }

        private void ApplySchema()
        {
            Invalidate();
        }

        private void locText_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            Text = args.Text;
        }
    }
}
