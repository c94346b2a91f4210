/*
 * Maps account ids to TzLicenseInstance objects in a Hashtable, and resolves id -1 to
 * TzLicenseManager's default instance instead of the table.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace IxtaVik
{
    public class TzLicenseInstanceCollection
    {
        private Hashtable m_items = null;

        public TzLicenseInstanceCollection()
        {
            m_items = new Hashtable();
        }

        public TzLicenseInstance this[int userID]
        {
            get 
            {
                if (userID == -1)
                {
                    return TzLicenseManager.LicenseInstance;
                }
                // An unknown id, or one stored through Add(int), yields null from the as cast.
                return m_items[userID] as TzLicenseInstance;
            }
        }

        public void Add(int accountID)
        {
            // Hashtable.Add throws if the id already exists, and the stored empty string is not an
            // instance.
            m_items.Add(accountID, string.Empty);
        }

        public void Add(int accountID, string licenseString)
        {
            // Each call builds and compares a new instance from the XML, replacing any earlier one
            // for that id.
            TzLicenseInstance instance = new TzLicenseInstance(licenseString);
            if (m_items.Contains(accountID))
            {
                m_items[accountID] = instance;
            }
            else
            {
                m_items.Add(accountID, instance);
            }
        }

        public void Reset()
        {
            m_items.Clear();
            // The default instance is never stored in the table, so it is reset separately.
            TzLicenseManager.LicenseInstance.Reset();
        }

        public void Remove(int accountID)
        {
            // Id -1 is ignored because it stands for the default instance, which lives outside the
            // table.
            if ((accountID != -1) && (m_items.ContainsKey(accountID)))
            {
                m_items.Remove(accountID);
            }
        }
    }
}
