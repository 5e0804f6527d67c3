/*
 * Reports errors either to Trace, as an event number with a message or exception, or to the user.
 * Every ShowError overload ends in the four-argument one, with modul 0 and msg null by default,
 * which shows one modal error box and adds the exception's Message on a new line.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Practices.ServiceLocation;
using Terra.Interface;

namespace TerraActivator
{
  /// <summary>
  /// Služba, ktorej sa hlásia chyby (napr. z TerraRegisterSource): zobrazí ich alebo zapíše do logu.
  /// </summary>
  public class ErrorService : BaseService, IErrorService
  {
    public void ErrorAddLog(string msg, int eventID)
    {
      Trace.TraceError("{0}: {1}", eventID, msg);
    }

    public void ErrorAddLog(Exception exc, int eventID)
    {
      Trace.TraceError("{0}: {1}", eventID, exc);
    }

    public void ShowError(int error, Exception exc)
    {
      ShowError(error, exc, 0, null);
    }

    public void ShowError(int error, Exception exc, int modul)
    {
      ShowError(error, exc, modul, null);
    }

    public void ShowError(int error, Exception exc, int modul, string msg)
    {
      // Example: error 1 with no msg and the default modul gives "Nastala chyba číslo 1 (modul
      // 0)."; a given msg replaces this whole line.
      string text = msg ?? string.Format("Nastala chyba číslo {0} (modul {1}).", error, modul);
      if (exc != null)
        text += "\r\n" + exc.Message;
      MessageBox.Show(text, "Terra", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
  }
}
