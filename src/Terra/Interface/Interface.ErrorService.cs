namespace Terra.Interface
{
  /// <summary>
  /// Phao moze zobrazovat chybove hlasky.
  /// </summary>
  public interface IErrorService
  {
    #region ErrorAddLog()
    /// <summary>
    /// Pridava log do systemu.
    /// </summary>
    /// <param name="msg">Message.</param>
    /// <param name="eventID">Event ID.</param>
    void ErrorAddLog(string msg, int eventID);
    /// <summary>
    /// Pridava log do systemu.
    /// </summary>
    /// <param name="exc">Exception.</param>
    /// <param name="eventID">Event ID.</param>
    void ErrorAddLog(System.Exception exc, int eventID);
    #endregion ErrorAddLog()

    #region ShowError()
    /// <summary>
    /// Zobrazi chybu o vypise dat.
    /// </summary>
    /// <param name="error">Cislo chyby</param>
    /// <param name="exc">Exception.</param>
    void ShowError(int error, System.Exception exc);
    /// <summary>
    /// Zobrazi chybu o vypise dat.
    /// </summary>
    /// <param name="error">Cislo chyby</param>
    /// <param name="exc">Exception.</param>
    /// <param name="modul">Oznaceuje aky query 1=Breaks, 2=Units</param>
    void ShowError(int error, System.Exception exc, int modul);
    /// <summary>
    /// Zobrazi chybu o vypise dat.
    /// </summary>
    /// <param name="error">Cislo chyby</param>
    /// <param name="exc">Exception.</param>
    /// <param name="modul">Oznaceuje aky query 1=Breaks, 2=Units</param>
    /// <param name="msg">Message.</param>
    void ShowError(int error, System.Exception exc, int modul, string msg);
    #endregion ShowError()
  }
}
