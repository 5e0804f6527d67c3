/*
 * Checks a loaded license document against this machine and build, and reports one of three states
 * plus a Slovak message naming the first check that failed. Verify runs its checks in a fixed
 * order and stops at the first failure, so StateMessage always carries at most one reason. Besides
 * the document's own fields, it asks TerraRegisterSource whether the current user's registry holds
 * a revocation mark for the document's ActivateId, so a license can pass every content check and
 * still be rejected.
 */
namespace Terra.Managment
{
    using System;
    using System.Reflection;
    using Terra.Interface;

    public class LicenseDocumentChecker
    {
        /// <summary>
        /// Reset to empty at the start of every Verify call, so it stays empty after a Valid result
        /// and holds only the latest call's reason.
        /// </summary>
        string _stateMessage;

        public LicenseDocumentChecker()
        {
        }

        public string StateMessage
        {
            get { return _stateMessage; }
        }
   
        /// <summary>
        /// Returns None only for a null document; any document yields Valid or Invalid. The order
        /// of checks decides which message is kept: a tampered license issued for another machine
        /// reports the modification message, not the machine one.
        /// </summary>
        public LicenseState Verify(LicenseDocument ld)
        {         
            _stateMessage = string.Empty;

            if (ld==null)
            {                
                _stateMessage = "Chýba licencia pre tento počítač.";
                return LicenseState.None;
            }

            bool isValidLicense = true;         

            if (!ld.IsValidSaign())
            {
                _stateMessage = "Obsah licencie bol neoprávnene modifikovaný.";
                isValidLicense = false;
            }
            
            else if (ld.WinTest() != 0)
            {
                // WinTest returning zero counts as a match for this machine; any other value
                // rejects the license.
                _stateMessage = "Licencia nie je určená pre tento počítač.";
                isValidLicense = false;
            }
            
            else if (string.Compare(ld.Application, "1") != 0)
            {
                // The Application field must compare equal to "1"; a null field also fails here,
                // since string.Compare(null, "1") is negative.
                _stateMessage = "Licencia nie je určená pre aplikáciu Terra desktop.";
                isValidLicense = false;
            }
           
            else if (!TestVersion(ld.Version))
            {
                // TestVersion rejects a license whose version number is below this assembly's
                // major version or cannot be parsed as an unsigned number.
                _stateMessage = "Licencia je určená pre staršiu verziu."; 
                isValidLicense = false;
            }

            else if (!string.IsNullOrEmpty(ld.Expire) && !TestExpire(ld.Expire))
            {
                // Expiry is checked only when Expire is set, so an empty value means the license
                // has no end date.
                _stateMessage = string.Format("Platnosť licencie vypršala {0}.", ld.Expire);
                isValidLicense = false;
            }

            else if (isValidLicense && TerraRegisterSource.IsActivateFalse(ld.ActivateId))
            {
                // Revoked only when a mark for this ActivateId exists and LicenseValidity rejects
                // it; a missing mark lets the license through.
                _stateMessage = string.Format("Licencia pre tento počítač bola zrušená.", ld.Expire);
                isValidLicense = false;
            }
            else if (string.IsNullOrEmpty(ld.ActivateId))
            {
                _stateMessage = string.Format("Licencia určená pre staršie verzie ako 3.05.2.1.", ld.Expire);
                isValidLicense = false;
            }                          

            return isValidLicense ? LicenseState.Valid : LicenseState.Invalid;
        }

        /// <summary>
        /// Parses with the current culture; an unparsable string counts as expired. The comparison
        /// is strict and a date-only value parses to midnight, so a license stops being valid at
        /// the very start of its expiry day.
        /// </summary>
        private static bool TestExpire(string expire)
        {
            var valid = false;
            try
            {
                var dat = DateTime.Now;
                var expireDate = System.DateTime.Parse(expire);
                valid = expireDate > dat;
            }
            catch
            {
            }

            return valid;
        }

        /// <summary>
        /// Example: with an assembly major version of 3, a license version "4" or "3" passes, "2"
        /// fails, and "abc" or "-1" make Convert.ToUInt32 throw, which leaves the result false.
        /// </summary>
        private static bool TestVersion(string version)
        {
            var valid = false;

            try
            {
                Version ver = Assembly.GetExecutingAssembly().GetName().Version;
                int mayor = ver.Major;
                valid = mayor <= Convert.ToUInt32(version);
            }
            catch
            {
            }
            return valid;
        }
    }
}
