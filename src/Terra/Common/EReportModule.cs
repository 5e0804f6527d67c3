namespace Terra.Common
{
  /// <summary>
  /// Moduly, z ktorých sa hlási chyba.
  /// </summary>
  public class EReportModule
  {
    // Jadro programu: licencia, register a hardwarový kľúč.
    public static readonly int CORE = 0;
  }
}
