using System;
using Terra.Interface;

namespace Terra.Managment
{
    /// <summary>
    /// Overí uloženú licenciu a u licenčného servera zistí, či sa jej aktivácia nezmenila.
    /// </summary>
    public class VerifyLicense
    {
        private readonly LicenseDocument _license;

        public VerifyLicense(LicenseDocument license)
        {
            _license = license;
        }

        /// <summary>
        /// True, keď treba licenciu aktivovať znova. Keď server nie je dostupný, licencia platná na
        /// tomto počítači zostáva.
        /// </summary>
        /// <param name="timeout">Čas na odpoveď servera v milisekundách.</param>
        public bool TestModify(int timeout)
        {
            if (new LicenseDocumentChecker().Verify(_license) != LicenseState.Valid)
                return true;
            bool changed;
            try
            {
                using (TerraActivator.Talnenix.LicenseService4.LicenseService4 service = new TerraActivator.Talnenix.LicenseService4.LicenseService4())
                {
                    service.Proxy = TerraRegisterSource.GetProxyServer().Proxy;
                    service.Timeout = timeout;
                    service.Discover();
                    changed = service.ActivateIsChange(_license.KEY, _license.ActivateId, _license.SignatureId);
                }
            }
            catch (Exception)
            {
                return false;
            }
            TerraRegisterSource.SetActivateValidity(_license.ActivateId, !changed);
            return changed;
        }
    }
}
