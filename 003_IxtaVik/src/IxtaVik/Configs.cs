/*
 * Defines three settings holders marked with TzConfigClass, whose public fields hold only default
 * values and no logic, plus a read-only wrapper that exposes an EncodingInfo for display and
 * lookup. Identifier-like fields (id, templateID and the FID fields) start at -1 and counters
 * start at 0. TzEncodingInfo passes every property through to the wrapped EncodingInfo.
 */
using System;
using System.Text;
using System.Xml.Serialization;

namespace IxtaVik
{
    [TzConfigClass()]
    public class TzCOATreeViewSettingsConfig
    {
        #region Variables

        public bool debitCreditDefault = false;
        public bool isMoneyAccDefault = false;
        public int keyCurrency = -1;
        public bool isModifiable = true;
        public int accTypeDefault = -1;
        public int vatFIDDefault = -1;
        public int compareFIDDefault = -1; 
        public bool isFirstFiscalYear = true;

        #endregion
    }

    [TzConfigClass()]
    public class TzLocalizationGetStringsConfig
    {
        #region Variables
        public bool enabled = false;
        /// <summary>
        /// This is initialized per instance, so it holds the local time at which each object was
        /// constructed, not a time shared by all instances.
        /// </summary>
        public DateTime dateCreation = DateTime.Now;
        #endregion
    }

    [TzConfigClass()]
    public class TzLocalizationTreeItemWizardConfig
    {
        #region Variables

        public int id = -1;
        public int currNum = 0;
        public int startNum = 0; 
        public int stopNum = 0;
        public int parentFID = -1;
        public int prevFID = -1;
        public int templateTypeFID = -1;
        public int templateID = -1;
        public int sizeGroup = 0;

        public bool templateGroup = false;
        public bool templateStart = false;
        public bool isGroup = false;

        #endregion
    }

    public class TzEncodingInfo
    {
        #region Variables

        readonly EncodingInfo info;

        #endregion

        #region Construction

        public TzEncodingInfo(EncodingInfo info)
        {
            this.info = info;
        }

        #endregion

        #region Methods

        public int CodePage
        {
            get
            {
                return info.CodePage;
            }
        }

        public string Name
        {
            get
            {
                return info.Name;
            }
        }

        public string DisplayName
        {
            get
            {
                return info.DisplayName;
            }
        }

        public Encoding Value
        {
            get
            {
                // The Encoding is looked up again on each read from the stored code page, and
                // Encoding.GetEncoding throws if the platform does not support that code page.
                return Encoding.GetEncoding(info.CodePage);
            }
        }

        public override string ToString()
        {
            // Returning the display name means a list control that shows these items through
            // ToString lists that text.
            return info.DisplayName;
        }

        #endregion
    }
 
}
