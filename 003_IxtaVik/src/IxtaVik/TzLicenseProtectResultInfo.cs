/*
 * Pairs a license protection result with the command error attribute attached to it. The pair is
 * built either from the attribute of a given result or by searching the results for one whose
 * attribute carries a given error. GetIfoList builds one entry per result value and marks those
 * listed in the hidden items.
 */
namespace IxtaVik
{
    using System;
    using System.Collections.Generic;

    public class TzLicenseProtectResultInfo
    {
        public TzLicenseProtectResultInfo(TzLicenseProtectResult protectResult)
        {
            m_protectResult = protectResult;
            m_error = TzAttributProvider.GetCommandErrorAttribute(protectResult);
        }

        public TzLicenseProtectResultInfo(TzCommandError error)
        {
            // Walks the integer values from 1 up to one less than the member count of
            // TzLicenseProtectResult, so the value 0 is never matched. The first result whose
            // attribute error equals the argument wins, and no match throws.
            for (int i = 1; i < Enum.GetValues(typeof(TzLicenseProtectResult)).Length; i++)
            {
                TzCommandErrorAttribute att = TzAttributProvider.GetCommandErrorAttribute((TzLicenseProtectResult)i);
                if (att.Error == error)
                {
                    this.m_protectResult = (TzLicenseProtectResult)i;
                    this.m_error = att;
                    return;
                }
            }
            throw new Exception("There is no protect result with this error ");
        }

        /// <summary>
        /// Get command error
        /// </summary>
        public TzCommandError Error
        {
            get { return this.m_error.Error; }
        }

        /// <summary>
        /// Get command error attribute
        /// </summary>
        public TzCommandErrorAttribute ErrorAttribute
        {
            get { return this.m_error; }
        }

        /// <summary>
        /// get protection result
        /// </summary>
        public TzLicenseProtectResult ProtectResult
        {
            get { return this.m_protectResult; }
        }


        public override string ToString()
        {
            // The text comes from the error code, so two results that share an error show the same
            // message.
            return TzErrorProvider.ErrorMessage(m_error.Error);
        }

        public bool Hided
        {
            get { return this.m_hided; }
            set { this.m_hided = value; }
        }


        public static List<TzLicenseProtectResultInfo> GetIfoList(TzConfigArray hidedItems)
        {
            List<TzLicenseProtectResultInfo> infolist = new List<TzLicenseProtectResultInfo>();
            for (int i = 1; i < Enum.GetValues(typeof(TzLicenseProtectResult)).Length; i++)
            {
                TzLicenseProtectResultInfo info = new TzLicenseProtectResultInfo((TzLicenseProtectResult)i);
                // The check is made on the result's integer value, not its name.
                info.Hided = hidedItems.Contains(i);
                infolist.Add(info);
            }
            return infolist;
        }





        #region private  
        private bool m_hided = false;
        private TzLicenseProtectResult m_protectResult;
        private TzCommandErrorAttribute m_error;

        #endregion
    }
}
