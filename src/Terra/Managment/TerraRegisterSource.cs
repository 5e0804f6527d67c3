/*
 * Reads and writes the registry values behind licensing: the registration email, license XML and
 * proxy credentials under the License key in LocalMachine; per-activation validity marks under the
 * same path in CurrentUser; and the proxy switch and address in the CurrentUser Internet Settings
 * key. Every public method takes the single static _lock, so registry access from different
 * threads is serialized; GetProxyServer calls IsProxyEnable while holding it, which works because
 * Monitor is re-entrant. Error handling differs by method: the email, validity and license-read
 * methods report exceptions to IErrorService and return a default, the write, remove and
 * proxy-write methods rethrow as ApplicationException, and the proxy reads let exceptions
 * propagate. Writing or removing a license also deletes the CurrentUser License key, which
 * discards the validity marks stored there.
 */
namespace Terra.Managment
{
    using System;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Microsoft.Practices.ServiceLocation;
    using Microsoft.Win32;
    using Terra.Common;
    using Terra.Interface;

    /// <summary>
    /// Zápis a čítanie údajov do a z registra.
    /// </summary>
    public class TerraRegisterSource
    {
        /// <summary>
        /// Returns an empty string when the key is missing, when the value is absent
        /// (Convert.ToString turns null into empty) or after a reported error.
        /// </summary>
        public static string GetCurrentUserRegistrationEmail()
        {
            string email = string.Empty;

            try
            {
                Monitor.Enter(_lock);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegCommonAppPath, false))
                {
                    if (key != null)
                    {
                        email = System.Convert.ToString(key.GetValue(RegEmailKey));
                        key.Close();
                    }
                }
            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }

            }
            finally
            {
                Monitor.Exit(_lock);               
            }

            return email;
        }

        /// <summary>
        /// Creates the License key path in LocalMachine when it does not exist yet; failures such
        /// as missing write access are reported to IErrorService rather than thrown.
        /// </summary>
        public static void SetCurrentUserRegistrationEmail(string email)
         {
            try
            {
                Monitor.Enter(_lock);
                using (RegistryKey key = OpenRegistryKey(Registry.LocalMachine, true))
                {
                    key.SetValue(RegEmailKey, email);
                }
            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Stores, under the activation id as the value name in the CurrentUser License key, the
        /// string that LicenseValidity produces for the flag; IsActivateFalse and
        /// GetLastActivateValidity later read it back.
        /// </summary>
        public static void SetActivateValidity(string activateId, bool valid)
        {
            try
            {
                Monitor.Enter(_lock);
                using (var key = OpenRegistryKey(Registry.CurrentUser, true))
                {
                    // The stored value is what LicenseValidity.GetKey returns, not the flag
                    // itself, so readers must decode it through LicenseValidity.
                    string c = LicenseValidity.GetKey(valid);
                    key.SetValue(activateId, c);
                }
            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Returns DateTime.MinValue when the key or value is missing, when LicenseValidity rejects
        /// the stored string, or after an error; otherwise it returns the date that LicenseValidity
        /// extracts from the value.
        /// </summary>
        public static DateTime GetLastActivateValidity(string activateId)
        {
            DateTime res = DateTime.MinValue;
            try
            {
                Monitor.Enter(_lock);
                string regCommonAppPath = RegCommonAppPath;
                RegistryKey exist = Registry.CurrentUser.OpenSubKey(regCommonAppPath, false);
                if (exist != null)
                {
                    using (RegistryKey key = exist)
                    {
                        var value = Convert.ToString(exist.GetValue(activateId));
                        if (!(String.IsNullOrEmpty(value)) && LicenseValidity.IsKeyValid(value))
                        {
                            res = LicenseValidity.GetDate(value);
                        }

                        exist.Close();
                    }
                }
            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
            return res;
        }

        /// <summary>
        /// True only when a mark exists for the id and LicenseValidity rejects it; a missing key, a
        /// missing value or an error all give false, so an id that was never marked counts as not
        /// revoked.
        /// </summary>
        public static bool IsActivateFalse(string activateId)
        {
            bool res = false;
            try
            {
                Monitor.Enter(_lock);
                string regCommonAppPath = RegCommonAppPath;
                RegistryKey exist = Registry.CurrentUser.OpenSubKey(regCommonAppPath, false);
                if (exist != null)
                {
                    using (RegistryKey key = exist)
                    {
                        var value = Convert.ToString(exist.GetValue(activateId));
                        if (!(String.IsNullOrEmpty(value)))
                        {
                            res = !LicenseValidity.IsKeyValid(value);
                        }
                        exist.Close();
                    }
                }
            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
            return res;
        }

        /// <summary>
        /// Returns null when no license is stored under the given value name, or when the XML fails
        /// to load or the document constructor throws; those failures are reported through
        /// IErrorService.
        /// </summary>
        public static LicenseDocument ReadLicenseDocument(string hkid)
        {
            try
            {
                Monitor.Enter(_lock);
                var license = ReadLicense(hkid);

                // An empty string covers both a missing value and a failed read, since ReadLicense
                // returns null or empty in those cases.
                if (!string.IsNullOrEmpty(license))
                {
                    XmlDocument xmlLicense = new XmlDocument();
                    xmlLicense.LoadXml(license);
                    return new LicenseDocument(xmlLicense);
                }
            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
            return null;
        }

        /// <summary>
        /// Clears the current user's License key first, so every validity mark from an earlier
        /// activation is dropped before the new license is stored. Failures there are ignored,
        /// while a failure writing the license is rethrown.
        /// </summary>
        public static void WriteLicenseDocument(LicenseDocument doc)
        {
            try
            {
                Monitor.Enter(_lock);
                try
                {
                    RemoveLicenseFromCurrentUser();
                }
                catch (Exception)
                {
                }

                try
                {
                    using (RegistryKey licenseKey = OpenRegistryKey(Registry.LocalMachine, true))                   
                    {
                        // The value name is doc.KEY, so ReadLicenseDocument must be given the same
                        // name to find this license again.
                        licenseKey.SetValue(doc.KEY, doc.GetXml());
                    }
                }
                catch (Exception e)
                {
                    throw new ApplicationException(string.Format("Nastala chyba pri zápise licencie do registra.{0}", e.Message));
                }
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Deletes every value under the LocalMachine License key apart from the registration
        /// email, then removes the CurrentUser License key. Any failure is rethrown as
        /// ApplicationException.
        /// </summary>
        public static void RemoveLicense()
        {
            try
            {
                Monitor.Enter(_lock);
                string winFolder = @"Software\TALNENIX\Terra";
                RegistryKey key_machine = Registry.LocalMachine.OpenSubKey(winFolder, false);
                if (key_machine != null)
                {
                    // The parent is opened read-only, but the License key itself must be writable
                    // for DeleteValue to succeed.
                    var key_license = key_machine.OpenSubKey("License", true);

                    if (key_license != null)
                    {
                        // The names are captured first, so values can be deleted while the loop
                        // walks the array.
                        var names = key_license.GetValueNames();
                        foreach (var name in names)
                        {
                            // dolezite je ponechat RegEmailKey kvoli rozlisovaniu vyvojoveho a testovacieho prostredia.
                            if (!name.Equals(RegEmailKey))
                            {
                                key_license.DeleteValue(name);
                            }
                        }
                        key_license.Close();
                    }
                    key_machine.Close();
                }
                RemoveLicenseFromCurrentUser();
            }
            catch (Exception e)
            {
                throw new ApplicationException(string.Format("Nastala chyba pri odstránení licencie s registra.{0}",e.Message));
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Zistuje či je zapnuta volba servera.
        /// </summary>
        /// <returns></returns>
        static bool IsProxyEnable()
        {
            // Reads the per-user Internet Settings flag; ProxyEnable is stored as a number, and
            // Convert.ToString turns the value 1 into "1", which is the only value that counts as
            // enabled. Exceptions are not caught here.
            bool proxy = false;
            RegistryKey key_common;
            
            try
            {
                Monitor.Enter(_lock);
                key_common = Registry.CurrentUser.OpenSubKey(RegProxyAppPath, true);
                if (key_common != null)
                {
                    var local = Convert.ToString(key_common.GetValue("ProxyEnable"));
                    proxy = String.Equals(local, "1");
                    key_common.Close();
                }
            }                 
            finally
            {
                Monitor.Exit(_lock);                
            }
            return proxy;
        }

        /// <summary>
        /// Načíta nastavovania pre proxy server.
        /// </summary>
        /// <returns></returns>
        public static ProxyServer GetProxyServer()
        {
            // Returns a default ProxyServer when the Internet Settings key is missing or has no
            // ProxyServer value. Otherwise it combines the per-user address with the machine-wide
            // user name and password.
            ProxyServer proxy = new ProxyServer();

            RegistryKey nKey;           

            try
            {
                Monitor.Enter(_lock);
                nKey = Registry.CurrentUser.OpenSubKey(RegProxyAppPath, true);
                if (nKey != null)
                {
                    var adressPort = Convert.ToString(nKey.GetValue("ProxyServer"));
                    nKey.Close();

                    if (!string.IsNullOrEmpty(adressPort))
                    {
                        var userName = "";
                        var userPass = "";
                        // Credentials come from the LocalMachine License key, where SetProxyServer
                        // writes them, not from the per-user Internet Settings key.
                        nKey = Registry.LocalMachine.OpenSubKey(RegCommonAppPath, false);
                        if (nKey != null)
                        {
                            userName = Convert.ToString(nKey.GetValue("ProxyUser"));
                            userPass = Convert.ToString(nKey.GetValue("ProxyPass"));

                            if (!string.IsNullOrEmpty(userPass))
                            {
                                // Decrypted with the same "Proxy" key that SetProxyServer uses to
                                // encrypt, so the two must stay in step.
                                userPass = EncryptDecrypt.Decrypt(userPass, "Proxy");
                            }

                            nKey.Close();
                        }

                        proxy = new ProxyServer(IsProxyEnable(), adressPort, userName, userPass);
                    }
                }
            }                
            finally
            {
                Monitor.Exit(_lock);                
            }
            return proxy;
        }

        /// <summary>
        /// Always writes the enable flag; the address and credentials are written only when
        /// enabling, so disabling keeps the previous server and credentials in place. A missing
        /// Internet Settings key silently skips the per-user writes.
        /// </summary>
        public static void SetProxyServer(bool enable, string adress, string port, string userName, string password)
        {
            RegistryKey nKey;

            try
            {
                Monitor.Enter(_lock);
                nKey = Registry.CurrentUser.OpenSubKey(RegProxyAppPath, true);
                if (nKey != null)
                {                    
                    // Written as an integer, so the registry holds a DWORD 1 or 0, which
                    // IsProxyEnable compares as the string "1".
                    nKey.SetValue("ProxyEnable", enable ? 1 : 0);
                    nKey.Close();
                }

                if (enable)
                {
                    nKey = Registry.CurrentUser.OpenSubKey(RegProxyAppPath, true);
                    if (nKey != null)
                    {
                        // Stored as "address:port", for example address "proxy" and port "8080"
                        // give "proxy:8080"; GetProxyServer hands this combined string to
                        // ProxyServer unsplit.
                        nKey.SetValue("ProxyServer", string.Format("{0}:{1}", adress, port));
                        nKey.Close();
                    }

                    // OpenRegistryKey creates the LocalMachine License path if it is missing, so
                    // the credentials have a place to go on first use.
                    using (nKey = OpenRegistryKey(Registry.LocalMachine, true))
                    {
                        nKey.SetValue("ProxyUser", userName);
                        nKey.SetValue("ProxyPass", EncryptDecrypt.Encrypt(password, "Proxy"));
                        nKey.Close();
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(string.Format("Nastala chyba pri zápise nastavení proxy servera do registra.{0}", e.Message));
            }
            finally
            {
                Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Returns the License key under the given root. When it already exists it is opened with
        /// the requested access; otherwise each missing level is created, and the key that comes
        /// back from CreateSubKey or a write-open of an existing level is writable.
        /// </summary>
        static RegistryKey OpenRegistryKey(RegistryKey keyRoot, bool write)
        {
            RegistryKey openKey = keyRoot.OpenSubKey(RegCommonAppPath, write);

            if (openKey == null)
            {
                // Walks "Software", "TALNENIX", "Terra", "License" one level at a time, because a
                // write-open of the full path fails while any part is missing.
                string[] parts = RegCommonAppPath.Split(new char[] { '\\' });
                openKey = keyRoot;
                foreach (var part in parts)
                {
                    // Existing levels are opened for writing, so that CreateSubKey can add the
                    // next level beneath them.
                    var keySub = openKey.OpenSubKey(part, true);
                    if (keySub == null)
                    {
                        keySub = openKey.CreateSubKey(part);
                    }

                    // Each intermediate key is closed once its child is open, except when the
                    // current key is the CurrentUser root.
                    if (openKey != Registry.CurrentUser)
                    {
                        openKey.Close();
                    }

                    openKey = keySub;
                }
            }

            return openKey;
        }

        /// <summary>
        /// Returns null when the LocalMachine License key is missing or an error is reported, and
        /// an empty string when the key exists but has no value under hkid.
        /// </summary>
        static string ReadLicense(string hkid)

        {
            string license = null;

            try
            {
                string licenseFolder = RegCommonAppPath;
                RegistryKey key1 = Registry.LocalMachine.OpenSubKey(licenseFolder, false);
                if (key1 != null)
                {
                    using (RegistryKey key2 = key1)
                    {
                        MachineInfo mi = new MachineInfo();
                        license = Convert.ToString(key1.GetValue(hkid));
                        key1.Close();
                    }
                }

            }
            catch (Exception e)
            {
                var errorHandler = (IErrorService)ServiceManager.Services.GetService(typeof(IErrorService));
                if (errorHandler != null)
                {
                    errorHandler.ShowError(EReportError.NEZNAMA_CHYBA, e, EReportModule.CORE);
                }

                license = null;
            }
            return license;
        }

        /// <summary>
        /// Deletes the whole License subkey from the current user's hive, which removes every
        /// activation validity mark. Every error is swallowed, so callers cannot tell whether the
        /// deletion happened.
        /// </summary>
        private static void RemoveLicenseFromCurrentUser()
        {
            try
            {
                string winFolder = @"Software\TALNENIX\Terra";
                RegistryKey key_user = Registry.CurrentUser.OpenSubKey(winFolder, true);
                if (key_user != null)
                {
                    RegistryKey key_license = key_user.OpenSubKey("License");

                    if (key_license != null)
                    {
                        key_license.Close();
                        // The child handle is closed before deleting it; DeleteSubKey also fails
                        // if the key has subkeys, and that failure is swallowed by the catch
                        // below.
                        key_user.DeleteSubKey("License");
                    }
                    key_user.Close();
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Value name of the registration email; RemoveLicense keeps this value when it clears the
        /// License key.
        /// </summary>
        private static string RegEmailKey = "RegEmail";

        /// <summary>
        /// Used under both LocalMachine and CurrentUser, so the same path holds machine-wide
        /// license data and per-user validity marks.
        /// </summary>
        private static string RegCommonAppPath = @"Software\TALNENIX\Terra\License";

        private static string RegProxyAppPath = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";

        /// <summary>
        /// Shared by every public method, so all registry access in this class runs one call at a
        /// time.
        /// </summary>
        private static object _lock = new object();
    }
}
