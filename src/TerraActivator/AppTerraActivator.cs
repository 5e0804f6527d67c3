using System;
using System.Windows.Forms;
using Microsoft.Practices.ServiceLocation;
using Terra.Managment;

namespace TerraActivator
{
  internal static class AppTerraActivator
  {
    /// <summary>
    /// Hlavná vstupná metóda programu.
    /// </summary>
    [STAThread]
    private static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      // Must run before any window or message box exists; GetHaspID below may already show one.
      Application.SetCompatibleTextRenderingDefault(false);
      ServiceManager.Services.AddService(new ErrorService());
      // Read once up front; 0 means no key was read or the user stopped retrying.
      decimal haspId = GetHaspID();
      string cmd = args != null && args.Length > 0 ? args[0] : string.Empty;
      switch (cmd)
      {
        case "-i": ActivateLicense(haspId); break;
        case "-x": ActivateLicenseEx(haspId); break;
        case "-r": RemoveLicense(haspId); break;
        // No argument or an unknown one falls back to plain activation.
        default: ActivateLicense(haspId); break;
      }
      ServiceManager.Services.UnloadAllServices();
    }
    /// <summary>
    /// Zistuje HaspID ak nie je možné získať pôvodnu ID tak urobi test ključa a znovu sa pokusi
    /// získat HaspID.
    /// </summary>
    /// <returns></returns>
    private static decimal GetHaspID()
    {
      bool blnGetHasp = true;
      decimal haspID = new decimal(0);
      // Repeats until the key reads or the user answers No, with no retry limit.
      while (blnGetHasp)
      {
        try
        {
          haspID = MachineInfo.CTestKey();
          blnGetHasp = false;
        }
        catch (Exception)
        {
          if (DialogResult.Yes != MessageBox.Show("Chyba v testovaní hardwarového kľúča.\nSpustiť nový test hardwarového kľúča ?",
                 "Terra", MessageBoxButtons.YesNo, MessageBoxIcon.Question) )
          {
            // Callers treat 0 as a missing key.
            return new decimal(0);
          }
        }
      }
      return haspID;
    }

    /// <summary>
    /// Aktivácia programu. Nakontaktuje sa na licencny server, a vytvorí aktivačný kód.
    /// Kod sa zapíší na license modul. K licencnému modulu a do DSN registra sa zapíše aktivačný císlo.
    /// </summary>
    /// <param name="haspId">Hasp ID.</param>
    private static void ActivateLicense(decimal haspId)
    {
      if (new decimal(0) == haspId)
      {
        MessageBox.Show("Aktivácia programu bola ukončená neúspešne, chýba hardwarový kľúč!",
          "TALNENIX Aktivácia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      LicenseDocument license = new LicenseDocument(Convert.ToString(haspId));
      FormActivatorNew formAt = new FormActivatorNew(license);
      formAt.ShowDialog();
    }
    /// <summary>
    /// Spúšta aktiváciu licencie v prípade ak je licencia aktivovaná vykona sa kontrola
    /// licencie. Ak je licencia validná vykona sa aktivácia licencie v opačnom prípade sa neprejde na
    /// aktiváciu licencie.
    /// </summary>
    /// <param name="haspId"></param>
    private static void ActivateLicenseEx(decimal haspId)
    {
      // There is no zero check here: a 0 ID still goes to the record lookup, and ActivateLicense
      // rejects it afterwards.
      LicenseDocument license = TerraRegisterSource.ReadLicenseDocument(Convert.ToString(haspId));
      if (license != null && !string.IsNullOrEmpty(license.ActivateId))
      {
        // Vykonáme test licencie
        VerifyLicense licVer = new VerifyLicense(license);
        // Only a false result skips reactivation. A true result, no record or an empty ActivateId
        // all open the activation dialog.
        if (false == licVer.TestModify(10000))
        {
          // Licencia je validna nemusime ju prcerabat
          return;
        }
      }
      ActivateLicense(haspId);
    }
    /// <summary>
    /// Vymaže licenciu z registrov a modulu. Udelá odhlásenie z centrálnej registrácie
    /// s ohladom na to či je to licencia na kluč alebo číslo licencie.
    /// </summary> 
    /// <param name="haspId">Hasp ID.</param>
    private static void RemoveLicense(decimal haspId)
    {
      if (new decimal(0) == haspId)
      {
        MessageBox.Show("Odobranie aktivácie programu bolo predčasne ukončené, chýba hardwarový kľúč!",
          "TALNENIX Aktivácia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        return;
      }
      // Spytame sa, ci naozaj chceme odstrániť aktivaciu
      FormDeActivator form = new FormDeActivator();
      // Any answer but Yes, including closing the dialog, stops before anything is read or sent.
      if (DialogResult.Yes != form.ShowDialog())
      {
        return;
      }
      // Nacitame aktivacnu zaznam
      LicenseDocument license = TerraRegisterSource.ReadLicenseDocument(Convert.ToString(haspId));
      if (license == null)
      {
        string msg = string.Format("Nepodarilo sa načítať licenciu pre hardwarový kľúč {0}", haspId);
        MessageBox.Show(msg, "Terra", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      // Zavolame webovu sluzbu
      try
      {
        // The server must release the licence before the local record is deleted. On any failure
        // here the method returns and the local record stays.
        using (TerraActivator.Talnenix.LicenseService4.LicenseService4 svc = new TerraActivator.Talnenix.LicenseService4.LicenseService4())
        {
          svc.Proxy = TerraRegisterSource.GetProxyServer().Proxy;
          string assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
          string user = System.Security.Principal.WindowsIdentity.GetCurrent().Name;
          string compName = System.Environment.MachineName;
          try
          {
            svc.DeActivate(license.KEY, license.ActivateId,
              license.SignatureId, license.X1, license.X3, license.X2, license.X4, assemblyVersion, compName, user);
          }
          catch (Exception ex)
          {
            // Rewrapped so the outer message shows a server-communication prefix before the
            // original text.
            throw new ApplicationException($"Chyba pri komunikácii z licenčným serverom.\r\n{ex.Message}");
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show($"Licencia je naďalej viazaná na tento počítač. \r\n{ex.Message}",
          "Terra", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        return;
      }
      // Vymazeme aktivacny udaj
      try
      {
        // Reached only after DeActivate succeeded, so a failure here leaves the local record
        // although the server has released it.
        TerraRegisterSource.RemoveLicense();
      }
      catch (Exception ex)
      {
        MessageBox.Show($"Licencia je naďalej viazaná na tento počítač. \r\n{ex.Message}",
          "Terra", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
  }
}
