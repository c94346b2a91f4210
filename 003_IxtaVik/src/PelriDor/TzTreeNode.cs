/*
 * Tree node that carries a localized caption and a license/access enum pair read by the access
 * manager. Every constructor calls Init, which stores the two enums (NONE for both unless given)
 * and creates a localized string whose LocalizeString event rewrites Text. Accessed asks
 * TzAccessManager about this node, and Dispose detaches and disposes the localized string.
 */
using System;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor
{
    public class TzTreeNode : TreeNode, IDisposable, IxtaVik.ITzAccessItem
    {
        private TzLocalizationString m_Text;
        // It can ba only first enum type (TzLicenseItemType.NONE || licenseType) and only second access type (TzAccessArea.NONE || accessType)
        private Enum[] m_enums;

        /// <summary>
        /// Write-only; it dereferences m_Text, which Done sets to null, so it must not be set after
        /// Dispose.
        /// </summary>
        public int TextID
        {
            set { m_Text.LocalizationID = value; }
        }
        
        public TzTreeNode()
            : base()
        {
            Init();
        }
        
        public TzTreeNode(string text)
            : base()
        {
            // Init runs before Text is assigned, so the localized string is created from the
            // node's Text as it stands then, not from the text argument.
            Init();
            Text = text;
        }

        public TzTreeNode(string text, System.Enum licenseType, System.Enum accessType)
            : base()
        {
            Init(licenseType, accessType);
            Text = text;
        }
        
        public TzTreeNode(string text, int imageIndex, int selectedImageIndex)
            : base()
        {
            Init();
            Text = text;
            ImageIndex = imageIndex;
            SelectedImageIndex = selectedImageIndex;
        }
        
        /// <summary>
        /// It can ba only first enum type (TzLicenseItemType.NONE || licenseType) and only second access type (TzAccessArea.NONE || accessType)
        /// </summary>
        public Enum[] ItemEnums
        {
            // Returns the internal array itself, so changing its elements changes the node's
            // license and access values.
            get { return m_enums; }
        }

        public bool Accessed
        {
            get
            {
                return IxtaVik.TzAccessManager.Accessed(this);
            }
        }

        private void Init()
        {
            Init(IxtaVik.TzLicenseItemType.NONE, IxtaVik.TzAccessArea.NONE);
        }

        private void Init(System.Enum licenseType, System.Enum accessType)
        {
            m_enums = new Enum[] {licenseType, accessType};

            m_Text = new TzLocalizationString(Text);
            m_Text.LocalizeString += new TzLocalizeStringEventHandler(Text_LocalizeString);
            m_Text.UpdateBoundsRequired += new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
        }

        private void Done()
        {
            if (m_Text != null)
            {
                m_Text.LocalizeString -= new TzLocalizeStringEventHandler(Text_LocalizeString);
                m_Text.UpdateBoundsRequired -= new TzLocalizeStringEventHandler(Text_UpdateBoundsRequired);
                m_Text.Dispose();
                m_Text = null;
            }
        }
        
        private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
        {
            Text = args.Text;
        }

        private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
        {

        }
        #region IDisposable Members

        /// <summary>
        /// Calling it more than once is harmless because Done checks m_Text for null.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                Done();
            }

        }

        #endregion

    }
}
