/*
 * A static entry point that lazily creates the default license instance and the per-account
 * collection, and forwards string, error-table and license checks to the instance chosen by a user
 * id; -1 selects the default instance.
 */
using System;
using System.Data;

namespace IxtaVik
{
	public class TzLicenseManager
	{
        public const Boolean LICENSE_OFF = false;

        private static TzLicenseInstanceCollection m_instances = null;
        private static TzLicenseInstance m_defaultInstance = null;

        protected static TzLicenseInstanceCollection InitInstances()
        {
            return new TzLicenseInstanceCollection();
        }

        public static string LicenseString
        {
            // Id -1 always maps to the default instance through the collection's indexer.
            get { return GetLicenseString(-1); }
            set { SetLicenseString(-1, value); }
        }

        #region Kompatibilität

        public static string GetLicenseString(int userID)
        {
            // An id missing from the collection yields a null instance, so calls like this one
            // throw NullReferenceException.
            return LicenseInstances[userID].GetXMLLicenseString();
        }

        public static void SetLicenseString(int userID, string licenseString)
        {
            LicenseInstances[userID].SetXMLLicenseString(licenseString);
        }

        public static void AddErrorTable(int userID, DataSet ds)
        {
            LicenseInstances[userID].AddErrorTable(ds);
        }

        public static void GetErrorTable(int userID, DataSet ds)
        {
            LicenseInstances[userID].GetErrorTable(ds);
        }

        #endregion Kompatibiliät

        public static TzLicenseInstance LicenseInstance
        {
            get 
            {
                if (m_defaultInstance == null)
                {
                    // No initial XML is passed, so the constructor already runs
                    // TzLicenseServer.EvaluateLicense, and the next line runs it again.
                    m_defaultInstance = new TzLicenseInstance(false);
                    TzLicenseServer.EvaluateLicense(m_defaultInstance);
                }
                return m_defaultInstance; 
            }
        }

        public static TzLicenseInstanceCollection LicenseInstances
        {
            get
            {
                if (m_instances == null)
                {
                    m_instances = InitInstances();
                }
                return m_instances;
            }
        }

        public static void Reset()
        {
            LicenseInstances.Reset();
        }

        public static TzCommandError CheckLicense(int userID, ITzLicenseItem item)
        {
            return CheckLicense(userID, item.Type);
        }

        public static TzCommandError CheckLicense(int userID, Enum type)
        {
            // The check turns IsLicesed into a command error: OK or LICENSE_USER_HAS_NO_LICENSE.
            if (LicenseInstances[userID].IsLicesed(type))
            {
                return TzCommandError.OK;
            }
            return TzCommandError.LICENSE_USER_HAS_NO_LICENSE;
        }

        public static bool IsLicensed(ITzLicenseItem item)
        {
            return IsLicensed(-1, item);
        }

        public static bool IsLicensed(int userID, ITzLicenseItem item)
        {
            return IsLicensed(userID, item.Type);
        }

        public static bool IsLicensed(int userID, Enum type)
        {
            return LicenseInstances[userID].IsLicesed(type);
        }
	}
}
