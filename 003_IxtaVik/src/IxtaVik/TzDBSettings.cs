/*
 * Holds the database connection settings in static fields that start from TzTypesSettings
 * defaults. The fields can be loaded from, saved to or deleted from a registry key under
 * HKEY_LOCAL_MACHINE. Load overwrites each field with its stored value or a default, and Save
 * writes all six back. Exists checks only for a stored DataBase value, and Delete removes the key
 * from both the machine and the current-user hives. Every registry method swallows exceptions, so
 * a failure shows only as a false return or an unchanged key.
 */
using System;

using Microsoft.Win32;

using IxtaVik;

namespace IxtaVik
{
    public static class TzDBSettings
    {
        /// <summary>
        /// This is generated once at class initialization. It must stay declared above RSA and
        /// RSAP, because static initializers run in text order and both of them read it.
        /// </summary>
        private static string rsaString = TzUtils.GenerateRSAString();

        public static string Instance = TzTypesSettings.SqlInstance;
        public static string DataBase = TzTypesSettings.DBName;
		public static bool SSPI = TzTypesSettings.useSSPI;
        public static string Login = TzTypesSettings.saUser;
        public static string RSA = rsaString;
        /// <summary>
        /// The default comes from TzUtils.RSAEncryptString applied to the default password with the
        /// same rsaString that RSA holds, so the two defaults belong together.
        /// </summary>
        public static byte[] RSAP = TzUtils.RSAEncryptString(TzTypesSettings.saPassword, rsaString);

        public static bool Exists
        {
            get 
            {
                bool exists = false;
                try
                {
                    // The key is opened read-only; a missing key gives null and leaves exists
                    // false.
                    RegistryKey keyDatAddrs = Registry.LocalMachine.OpenSubKey(TzTypesSettings.REG_OBBENIX_DATABASE, false);
                    if (keyDatAddrs != null)
                    {
                        // Only the presence of a DataBase value counts, and any other value may be
                        // absent.
                        object val = keyDatAddrs.GetValue("DataBase");
                        if (val != null)
                            exists = true;

                        keyDatAddrs.Close();
                    }
                }
                catch 
                {
                }

                return exists;
            }
        }

        /// <summary>
        /// Returns true only when the key opens and every read and cast succeeds. A missing key
        /// leaves all fields untouched. An exception part way through keeps the fields already
        /// assigned and returns false.
        /// </summary>
        public static bool Load()
        {
            bool res = false;
            try
            {
                RegistryKey keyDatAddrs = Registry.LocalMachine.OpenSubKey(TzTypesSettings.REG_OBBENIX_DATABASE, false);
                if (keyDatAddrs != null)
                {
                    Instance = (string)keyDatAddrs.GetValue("Instance", TzTypesSettings.SqlInstance);
                    DataBase = (string)keyDatAddrs.GetValue("DataBase", TzTypesSettings.DBName);
                    // SSPI is stored as text such as "True"; Convert.ToBoolean throws on other
                    // text, which ends Load with false.
                    SSPI = Convert.ToBoolean(keyDatAddrs.GetValue("SSPI", TzTypesSettings.useSSPI.ToString()));
                    Login = (string)keyDatAddrs.GetValue("Login", "sa");
                    RSA = (string)keyDatAddrs.GetValue("RSA", rsaString);
                    // The fallback encrypts with the RSA just loaded rather than the process
                    // default, so a stored RSA without RSAP still yields a matching pair.
                    RSAP = (byte[])keyDatAddrs.GetValue("RSAP", TzUtils.RSAEncryptString(TzTypesSettings.saPassword, RSA));

                    keyDatAddrs.Close();
                    res = true;
                }
            }
            catch
            {
            }
            return res;
        }
        public static void Save()
        {
            try
            {
                // The key is opened writable, and CreateSubKey makes it when it is absent, so the
                // first Save on a machine also works.
                RegistryKey keyDatAddrs = Registry.LocalMachine.OpenSubKey(TzTypesSettings.REG_OBBENIX_DATABASE, true);
                if (keyDatAddrs == null)
                    keyDatAddrs = Registry.LocalMachine.CreateSubKey(TzTypesSettings.REG_OBBENIX_DATABASE);

                keyDatAddrs.SetValue("Instance", Instance);
                keyDatAddrs.SetValue("Database", DataBase);
                // This is written as bool.ToString text so that Load can parse it back.
                keyDatAddrs.SetValue("SSPI", SSPI.ToString());
                keyDatAddrs.SetValue("Login", Login);
                keyDatAddrs.SetValue("RSA", RSA);
                // A byte array is stored by SetValue as binary data, which Load casts back to
                // byte[].
                keyDatAddrs.SetValue("RSAP", RSAP);

                keyDatAddrs.Close();
            }
            catch
            {
            }
        }
        public static void Delete()
        {
            // DeleteSubKeyTree throws when the key is missing. If the machine key is already gone,
            // the current-user key is therefore left in place and the exception is swallowed.
            try
            {
                //registry
                Registry.LocalMachine.DeleteSubKeyTree(TzTypesSettings.REG_OBBENIX_DATABASE);

                //client clears parameters from user
                Registry.CurrentUser.DeleteSubKeyTree(TzTypesSettings.REG_OBBENIX_DATABASE);
            }
            catch
            {
            }
        }	
    }
}
