/*
 * Wraps the native license.dll. The static constructor loads the library from a configured path.
 * Init opens a session on a license file, retrying once after deleting it, and pulls the license
 * XML through queryProperty. The query methods read that XML by XPath. GetLicenseStatus and
 * GetProtectResult combine protect-value checks, installation validity, role and emergency mode
 * into a status and a protect result, sharing the cached m_initProtectResult. Import and
 * mobile-device calls forward to the DLL and reload the XML. Init must run before any query, since
 * it creates m_licenseXML; Done closes the session.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Data;

namespace IxtaVik
{
    public class TzServerLicenseInstance
    {
        private const string installationPath = "/license/installation";
        private const string statusPath = "/license/status";
        private const string installationCodePath = "currentinstallationcode";
        private const string licenseRolePath = "/license/network";
        private const string mobileLicensePath = "/license/network/mobileclients";
        /// <summary>
        /// errorNode means the node or its protect attribute is missing, and errorCalculation means
        /// the computed value differs.
        /// </summary>
        private enum TzProtectionError
        {
            OK = 0,
            errorNode = 1,
            errorCalculation = 2,
        }
        private XmlDocument m_licenseXML;
        private bool m_isActive;
        private bool m_showError;
        private bool m_isStandalone;
        private bool m_isUUL;
        /// <summary>
        /// Once GetLicenseStatus sets this to a non-OK value, GetProtectResult returns it unchanged
        /// until Done resets it to OK.
        /// </summary>
        private TzLicenseProtectResult m_initProtectResult;
        private static IntPtr ptrLicense;
        /// <summary>
        /// Every native call returns 0 on success, which is the test used throughout this class.
        /// </summary>
        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int closeSession();

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int getLastException([MarshalAs(UnmanagedType.BStr)]ref string Msg, ref int HelpCtx);

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int importData([MarshalAs(UnmanagedType.BStr)]ref string AData);

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int importEmergencyCode([MarshalAs(UnmanagedType.BStr)]ref string AEmergencyCode);

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int openSession([MarshalAs(UnmanagedType.BStr)]ref string ASession, [MarshalAs(UnmanagedType.BStr)]ref string ALicenseFilename);

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int queryProperty([MarshalAs(UnmanagedType.BStr)]ref string AQuery, [MarshalAs(UnmanagedType.BStr)]ref string AResult);

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int registerMobileAccess([MarshalAs(UnmanagedType.BStr)]ref string AComputername, [MarshalAs(UnmanagedType.BStr)]ref string AInstallationCode);

        [DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        public static extern int unregisterMobileAccess([MarshalAs(UnmanagedType.BStr)]ref string AComputername, [MarshalAs(UnmanagedType.BStr)]ref string AInstallationCode);

        static TzServerLicenseInstance()
        {
            ptrLicense = IntPtr.Zero;
            // The library is loaded from TzTypesSettings.LicDllPath before any extern call runs.
            ptrLicense = TzUtils.LoadLibrary(TzTypesSettings.LicDllPath);
        }

        public TzServerLicenseInstance(bool isStandalone, bool isUUL)
        {
            m_isStandalone = isStandalone;
            m_isUUL = isUUL;
        }

        public string LicenseXML
        {
            get
            {
                // Throws if Init has not run, because m_licenseXML is created there.
                return m_licenseXML.OuterXml;
            }
        }

        public bool IsActive
        {
            get { return m_isActive; }
        }

        public bool AutoShowError
        {
            get { return m_showError; }
            set { m_showError = value; }
        }

        private bool HasLicenseData
        {
            get { return !(m_licenseXML.SelectSingleNode(installationPath) == null); }
        }

        private string LicenseFilePath
        {
            get 
            {
                // The UUL flag from the constructor selects which configured path is used.
                string path = m_isUUL ? TzTypesSettings.LicFilePathUUL : TzTypesSettings.LicFilePath;
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(path)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(path));
                    }
                    return path;
                }
                catch
                {
                    // Any failure while checking or creating the directory yields an empty path
                    // instead of an exception.
                    return string.Empty;
                }
            }
        }

        public int Init(string ASession)
        {
            m_licenseXML = new XmlDocument();
            m_isActive = false;

            int result = 0;
            string licFilePath = LicenseFilePath;
            // On failure the session is closed, the license file is deleted and opening is retried
            // once; the retry happens only if the delete succeeds.
            result = openSession(ref ASession, ref licFilePath);
            if (result != 0)
            {
                closeSession();
                if (TzUtils.DeleteFile(LicenseFilePath, false))
                {
                    licFilePath = LicenseFilePath;
                    result = openSession(ref ASession, ref licFilePath);
                    if (result != 0)
                    {
                        closeSession();
                    }
                }
            }

            // Active only if a session is open and LoadXml returns 0; callers learn of failure
            // from IsActive, because the return value is always 0.
            m_isActive = (result == 0);
            if (m_isActive)
            {
                m_isActive = (LoadXml() == 0);
            }
            else
            { ShowErrorMsg(); }
            return 0;
        }

        public int Done()
        {
            m_isActive = false;
            m_initProtectResult = TzLicenseProtectResult.OK;
            closeSession();
            return 0;
        }

        private int LoadXml()
        {
            string Result = string.Empty;
            // LoadXml returns 0 after loading text; a native error shows the message, and an empty
            // result returns -1 silently.
            string AQuery = "1";
            int retValue = queryProperty(ref AQuery, ref Result);
            if (retValue != 0)
            {
                ShowErrorMsg();
            }
            else if (Result != string.Empty)
            {
                // XmlDocument.LoadXml replaces the whole previous content.
                m_licenseXML.LoadXml(Result);
                return 0;
            }

            return -1;
        }

        public string GetLastErrorMsg()
        {
            string Msg = string.Empty;
            int HelpCtx = 0;
            int ret = getLastException(ref Msg, ref HelpCtx);
            // If the error query itself fails, an empty message is returned.
            if (ret != 0)
                Msg = string.Empty;
            return Msg;
        }

        private string GetXMLValue(XmlDocument document, string path)
        {
            XmlNode node = document.SelectSingleNode(path);
            // Returns the first matching node's inner XML, or an empty string when nothing
            // matches.
            if (node != null)
                return node.InnerXml;
            else
                return string.Empty;
        }

        public string GetInstallationValue(string path)
        {
            return GetXMLValue(m_licenseXML, installationPath + "/" + path);
        }

        public string GetLicenseKey()
        {
            return GetInstallationValue("licensekey");
        }

        public string GetStatusValue(string path)
        {
            return GetXMLValue(m_licenseXML, statusPath + "/" + path);
        }

        public string GetRoleValue(string path)
        {
            return GetXMLValue(m_licenseXML, licenseRolePath + "/" + path);
        }

        public TzLicenseStatus GetLicenseStatus(int versionMajor, int versionMinor)
        {
            // The status starts as Demo and stays Demo whenever the instance is inactive.
            TzLicenseStatus status = TzLicenseStatus.Demo;
            if (IsActive)
            {
                if (HasLicenseData)
                {
                    m_initProtectResult = GetProtectResult(versionMajor, versionMinor);
                    if (m_initProtectResult == TzLicenseProtectResult.MobilityLicense)
                    {
                        // A mobility result returns Demo at once and skips the emergency check.
                        return TzLicenseStatus.Demo;
                    }
                    // GetProtectResult already returns WrongInstallationCode when
                    // validinstallation is not "1", so an OK result here normally leads to Normal.
                    if (m_initProtectResult == TzLicenseProtectResult.OK && GetStatusValue("validinstallation") == "1")
                    {
                        status = TzLicenseStatus.Normal;
                    }
                    else if (m_initProtectResult == TzLicenseProtectResult.OK)
                    {
                        m_initProtectResult = TzLicenseProtectResult.WrongInstallationCode;
                    }
                }
                else
                {
                    m_initProtectResult = TzLicenseProtectResult.NotLicensed;
                }

                // Emergency mode is considered only for NotLicensed, meaning the installation node
                // is missing.
                if (m_initProtectResult == TzLicenseProtectResult.NotLicensed && GetStatusValue("emergencymode/active") == "1")
                {
                    // The till value is an OLE Automation date number, parsed with the current
                    // culture's number format.
                    DateTime emergencyExpires = DateTime.FromOADate(double.Parse(GetStatusValue("emergencymode/till")));
                    // Only dates are compared, so the emergency status holds through its last day.
                    if (emergencyExpires.Date >= DateTime.Now.Date)
                    {
                        m_initProtectResult = TzLicenseProtectResult.OK;
                        status = TzLicenseStatus.Emergency;
                    }
                    else
                    {
                        m_initProtectResult = TzLicenseProtectResult.EmergencyDateExpiered;
                        status = TzLicenseStatus.Demo;
                    }
                }
            }
            return status;
        }

        public TzLicenseProtectResult GetProtectResult(int versionMajor, int versionMinor)
        {
            if (!IsActive)
            {
                return TzLicenseProtectResult.NotLicensed;
            }
            if (m_initProtectResult != TzLicenseProtectResult.OK)
            {
                return m_initProtectResult;
            }
            if (CheckProtectValue(installationPath) != TzProtectionError.OK)
            {
                return TzLicenseProtectResult.WrongInstallationNode;
            }
            if (CheckProtectValue("/license/productgroups") != TzProtectionError.OK)
            {
                return TzLicenseProtectResult.WrongProductGroupNode;
            }
            if (GetLicenseRole() == TzLicenseRole.Mobility && !m_isStandalone)
            {
                return TzLicenseProtectResult.MobilityLicense;
            }
            if (GetStatusValue("validinstallation") != "1")
            {
                return TzLicenseProtectResult.WrongInstallationCode;
            }

            // The user count is the licensed count for the user code plus DefaultUserCount; if
            // that sum is 3 and four mobile clients are listed, the restriction error is returned.
            if (GetUserCount(versionMajor, versionMinor) < GetMobileClientsList().Rows.Count)
            {
                return TzLicenseProtectResult.MobilityUserRestrictionCount;
            }
            return TzLicenseProtectResult.OK;
        }

        private TzProtectionError CheckProtectValue(string nodePath)
        {
            XmlNode node = m_licenseXML.SelectSingleNode(nodePath);
            if (node == null)
                return TzProtectionError.errorNode;
            try
            {
                // A missing protect attribute throws inside the try and is reported as errorNode.
                string protectValue = node.Attributes.GetNamedItem("protect").Value;
                string calculatedProtectValue = CalculateProtectValue(node.InnerText);
                if (calculatedProtectValue == protectValue)
                {
                    return TzProtectionError.OK;
                }
            }
            catch { return TzProtectionError.errorNode; }
            return TzProtectionError.errorCalculation;
        }

        private string CalculateProtectValue(string protectData)
        {
            string key = "PROTECT_KEY_PLACEHOLDER";
            string iV = "PROTECT_IV_PLACEHOLDER";

            ASCIIEncoding ascii = new ASCIIEncoding();
            MD5CryptoServiceProvider md5CryptoService = new MD5CryptoServiceProvider();
            RijndaelManaged rm = new RijndaelManaged();
            MemoryStream memStream = new MemoryStream();
            ICryptoTransform cryptoTransform;

            // ASCIIEncoding replaces characters outside ASCII with '?', so such text hashes as if
            // it contained '?'.
            byte[] encodedData = ascii.GetBytes(protectData);

            // The MD5 hash gives 16 bytes of input for the cipher.
            encodedData = md5CryptoService.ComputeHash(encodedData);

            // Key and IV are padded with NUL characters to 32 characters, giving the 32-byte key
            // and block that KeySize 256 and BlockSize 256 require.
            while (key.Length < 32)
                key += '\0';
            while (iV.Length < 32)
                iV += '\0';

            byte[] bTemp = ascii.GetBytes(key);
            byte[] bIV = ascii.GetBytes(iV);

            rm.KeySize = 256;
            rm.BlockSize = 256;

            // With RijndaelManaged's default CBC mode and PKCS7 padding, the 16-byte hash becomes
            // one 32-byte block, which is 44 Base64 characters.
            cryptoTransform = rm.CreateEncryptor(bTemp, bIV);
            CryptoStream cryptStream = new CryptoStream(memStream, cryptoTransform, CryptoStreamMode.Write);
            cryptStream.Write(encodedData, 0, encodedData.Length);
            cryptStream.Flush();
            cryptStream.FlushFinalBlock();

            byte[] retArray = memStream.ToArray();

            return Convert.ToBase64String(retArray, 0, retArray.Length);
        }

        public void ShowErrorMsg()
        {
            if (m_showError)
            {
                // A Windows Forms message box is shown only when AutoShowError is set.
                MessageBox.Show(GetLastErrorMsg());
            }
        }

        public int QueryLicense(string code, int versionMajor, int versionMinor)
        {
            // XPath converts both sides of >= to numbers, and major and minor are tested
            // separately. A version with major 3 and minor 0 therefore does not match a request
            // for 2.5, because 0 is less than 5.
            string path = "/license/productgroups/productgroup/products/product/modules/module[nr=\"" + code + "\"]/versions/version[@major>=\"" + versionMajor + "\" and @minor>=\"" + versionMinor + "\"]";
            XmlNode module = m_licenseXML.SelectSingleNode(path);

            if (module != null)
            {
                // The first matching version's licensecount is parsed; a missing attribute throws,
                // and 0 means no match.
                return int.Parse(module.Attributes["licensecount"].Value);
            }

            return 0;
        }

        public int ImportXMLLicense(string licenseXML)
        {
            int ret = importData(ref licenseXML);
            // XML is reloaded only after a successful import, and the caller gets either the
            // native code or LoadXml's result.
            if (ret == 0)
                ret = LoadXml();
            return ret;
        }

        public int ImportEmergency(string emergencyCode)
        {
            int ret = importEmergencyCode(ref emergencyCode);
            if (ret == 0)
                ret = LoadXml();
            return ret;
        }

        public string GetCurrentInstallationCode()
        {
            return GetStatusValue(installationCodePath);
        }

        public int GetUserCount(int versionMajor, int versionMinor)
        {
            return QueryLicense(TzUserAccountLicenseItem.UserLicenseCode, versionMajor, versionMinor) + TzUserAccountLicenseItem.DefaultUserCount;
        }

        public int AddMobilityDevice(string deviceName, string installCode)
        {
            int ret = registerMobileAccess(ref deviceName, ref installCode);
            // XML is reloaded even when registration fails, so the client list reflects the DLL's
            // state.
            LoadXml();
            return ret;
        }

        public int RemoveMobilityDevice(string deviceName, string installCode)
        {
            int ret = unregisterMobileAccess(ref deviceName, ref installCode);
            LoadXml();
            return ret;
        }

        public TzLicenseRole GetLicenseRole()
        {
            // Only a status value of exactly "1" counts as mobility.
            if (GetStatusValue("mobileclient") == "1")
            {
                return TzLicenseRole.Mobility;
            }
            return TzLicenseRole.Normal;
        }


        public DataTable GetMobileClientsList()
        {
            DataTable table = new DataTable("MobileClients");
            DataRow row;

            table.Columns.Add("computername", typeof(string));
            table.Columns.Add("installationcode", typeof(string));

            XmlNode node = m_licenseXML.SelectSingleNode(mobileLicensePath);
            if (node != null && node.HasChildNodes)
            {
                // Each child of the mobileclients node gives one row, taking its first child's
                // text and its last child's text. A child with a single element fills both columns
                // with the same value, and children without text are skipped.
                foreach (XmlNode subNode in node.ChildNodes)
                {
                    row = table.NewRow();
                    if (subNode.FirstChild != null && subNode.FirstChild.FirstChild != null && subNode.LastChild != null && subNode.LastChild.FirstChild != null)
                    {
                        row["computername"] = subNode.FirstChild.FirstChild.Value;
                        row["installationcode"] = subNode.LastChild.FirstChild.Value;
                        table.Rows.Add(row);
                    }
                }
            }
            return table;
        }
    }
}
