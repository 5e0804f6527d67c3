namespace Terra.Common
{
  /// <summary>
  /// Kódy správ ktore sa zobrazujú v okne o prebehu automatického výkazu.
  /// </summary>
  public class EReportError
  {
    // Common errors that we need for error reporting.
    public static readonly int NEZNAMA_CHYBA = 1;
    // Testovacia chyba, v tomto pripade je to chyba v aktivatore.
    public static readonly int TESTOVACIA = 3;
  }
}
