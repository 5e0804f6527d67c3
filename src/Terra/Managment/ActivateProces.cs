/*
 * Drives one license activation for a license document and a user registration, and reports each
 * failure through Message and Error instead of throwing. ReadCompiuterInfo writes the hardware
 * values and the app, user and PC names into the document. RetrieveLicense sends the key and
 * hardware values to the license web service and loads the signed reply into that same document.
 * WriteLicense stores the document through TerraRegisterSource. RegisterUser records the user's
 * email on the server and locally. Each step returns false on failure, so a caller can stop the
 * sequence at the first false.
 */
using System;
using System.Web;
using TerraActivator.Talnenix.LicenseService4;

namespace Terra.Managment
{
    public class ActivateProces
    {
        private  LicenseDocument _license;
        private LicenseUserRegistration _registration;
        private bool _registrationIsSuccess;
        private bool _canRegistration;
        private bool _firstRegistration;
        /// <summary>
        /// _message and _exception describe the last failing step. They are emptied when
        /// ReadCompiuterInfo, RetrieveLicense or WriteLicense starts.
        /// </summary>
        private string _message;
        private Exception _exception;

        public ActivateProces(LicenseDocument lic,LicenseUserRegistration registration)
        {
          
            if (lic == null)
                throw new ArgumentNullException("lic");
            if (registration == null)
                throw new ArgumentNullException("registration");
    
            _license = lic;
            _registration = registration;
            _canRegistration = true;
            // A null or empty email marks a first registration, so RegisterUser will require the
            // email to be new on the server. A filled email means an existing server registration
            // is reused.
            _firstRegistration = String.IsNullOrEmpty(_registration.Email);// true -prvo registracia
            _registrationIsSuccess = false;
        }

        public LicenseDocument Document {
            get { return _license; }
        }
        public bool CanRegistration
        {
            get { return _canRegistration; }
            set { _canRegistration = value; }
        }
        public bool FirstRegistration
        {
            get { return _firstRegistration; }
            set { _firstRegistration = value; }
        }
        public  bool RegistrationIsSuccess
        {
           get {return _registrationIsSuccess;}
           set { _registrationIsSuccess=value; }
        }
        public LicenseUserRegistration Registration
        {
            get { return _registration; }
            set { _registration = value; }
        }
        public string Message {
            get { return _message; }
        }
        public Exception Error
        {
            get { return _exception; }
        }
        public bool ReadCompiuterInfo()
        {
            ClearErrorState();
            try
            {
                // The four hardware values land in X1 to X4, which RetrieveLicense later sends to
                // the service. A failure in any of them returns before AppVersion, UserName and
                // PCName are filled.
                _license.X1 = MachineInfo.GetCPUId();
                _license.X2 = MachineInfo.GetMACAddress();
                _license.X3 = MachineInfo.GetVolumeSerial(null);
                _license.X4 = MachineInfo.GetBoardNumber();
            }
            catch (Exception ex)
            {
                _exception = ex;
                _message = "Služba WMI nie je dostupná - zabezpečte jej spustenie.";
                return false;
            }
            _license.AppVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            _license.UserName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
            _license.PCName = System.Environment.MachineName;
            return true;
        }
        public bool RetrieveLicense()
        {
            ClearErrorState();
            String soapResult=string.Empty;
            using (TerraActivator.Talnenix.LicenseService4.LicenseService4 service = new TerraActivator.Talnenix.LicenseService4.LicenseService4())
            {
                // The proxy comes from the stored settings that UcProxyServer saves through
                // TerraRegisterSource.
                service.Proxy = TerraRegisterSource.GetProxyServer().Proxy;
                try
                {
                    // Discover is tried on its own so that an unreachable server gets a different
                    // message from a failed Activate call. Returning inside the using block still
                    // disposes the service.
                    service.Discover();
                }
                catch (Exception ex)
                {
                    _exception = ex;
                    _message = "Nepodarilo sa spojenie s aktivačným serverom. Preverte internetové pripojenie.";
                    return false;
                }
                try
                {
                    string appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    string userName = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
                    string pcName = System.Environment.MachineName;
                    // The key and hardware values are taken from the document, so
                    // ReadCompiuterInfo must have run first. The version, user and PC name are
                    // read afresh here rather than from the document.
                    soapResult = service.Activate(_license.KEY, _license.X1, _license.X3, _license.X2, _license.X4, appVersion, null, pcName, userName);
                }
                catch (Exception ex)
                {
                    _exception = ex;
                    _message = "Nepodarila sa komunikácia s aktivačným serverom.";
                    return false;
                }
            }
            // The outgoing document is saved as XML before the reply overwrites it, so it can be
            // put back if the reply's signature check fails.
            string request = _license.GetXml();
            _license.LoadFromXml(soapResult);
            if (!_license.IsValidSaign())
            {
                // An empty Error gives 0, and the message stays "Neznáma chyba". For example,
                // Error "-2" gives -2 and selects the message that activations are used up. Codes
                // other than -1, -2 and -3 also keep the default message.
                int err = string.IsNullOrEmpty(_license.Error) ? 0 : Convert.ToInt32(_license.Error);
                _message = "Neznáma chyba";
                switch (err)
                {
                    case -1: _message = "Neplatný identifikátor aktivácie.";
                        break;
                    case -2: _message = "Aktivácie sú už vyčerpané.";
                        break;
                    case -3: _message = "Prekročený počet aktivácií, kontaktujte dodávateľa aplikácie.";
                        break;
                }
                // A refusal carries no KEY: the request stays for a request file or a new try.
                _license.LoadFromXml(request);
                return false;
            }
            return true;
        }
        public bool WriteLicense()
        {
            ClearErrorState();
            try
            {
                // The document is stored as it stands, so after a successful RetrieveLicense it
                // holds the signed reply.
                TerraRegisterSource.WriteLicenseDocument(_license);
            }
            catch (Exception ex)
            {
                _exception = ex;
                _message = "Chyba pri ukladaní licencie do windows registra.";
                return false;
            }
            return true;
        }
        public bool RegisterUser()
        {
            
            try
            {
                // The outer try catches failures of IsRegisterUser, RegisterUser,
                // RegisterUserEmail and the local email write, and reports them all with the
                // generic registration message.
                using (TerraActivator.Talnenix.LicenseService4.LicenseService4 service = new TerraActivator.Talnenix.LicenseService4.LicenseService4())
                {
                    service.Proxy = TerraRegisterSource.GetProxyServer().Proxy;
                    try
                    {
                        service.Discover();
                    }
                    catch (Exception ex)
                    {
                        _exception = ex;
                        _message = "Nepodarilo sa spojenie s registračným serverom. Preverte internetové pripojenie.";
                        return false;
                    }
                    // The two branches test opposite conditions on the server: a first
                    // registration fails if the email already exists, and a repeat one fails if it
                    // does not. Both of these refusals return false without setting Error.
                    if (FirstRegistration)
                    {
                        //existuej tento email v db?
                        if (service.IsRegisterUser(Registration.Email))
                        {
                            _message = String.Format("Používateľ s emailom {0} je už registrovaný. Použite pri prrvej registrácii iný email alebo zvoľte voľbu použiť už existujúcu registráciu.", Registration.Email);
                            return false;
                        }
                        //nie je => ulozime registraciu do db
                        service.RegisterUser(Document.KEY,Registration.Email,Registration.Password, Registration.FirstName, Registration.LastName,Registration.Title,Registration.HasSendEmail);
                    }
                    else
                    {
                        // už by sa mal nachadzat servery
                        if (!service.IsRegisterUser(Registration.Email))
                        {
                            _message = String.Format("Používateľ s emailom {0} nie je registrovaný. Použite voľbu prvá registrácia alebo opravte registračný email.", Registration.Email);
                            return false;
                        }
                        //uloz email do licencneho servra (ak sa nemenil tak bude ignorovany)
                        service.RegisterUserEmail(Document.KEY, Registration.Email);
                    }
                    //ulozime do registra identifikator pouzivatelske
                    TerraRegisterSource.SetCurrentUserRegistrationEmail(Registration.Email);
                }
            }
            catch (Exception ex)
            {
                _message = "Registrácia používateľa nebola úspešná.";
                _exception = ex;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets the outcome so that Message and Error describe only the call that just ran.
        /// </summary>
        private void ClearErrorState()
        {
            _message = String.Empty;
            _exception = null;
        }
    }
}
