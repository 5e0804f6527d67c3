using System.Data;
using Terra.Managment;

namespace Terra.Interface
{
  /// <summary>
  /// Enumeration of license status.
  /// </summary>
  public enum LicenseState
  {
    /// <summary>
    /// License is valid.
    /// </summary>
    Valid,
    /// <summary>
    /// License is invalid.
    /// </summary>
    Invalid,
    /// <summary>
    /// There is no license.
    /// </summary>
    None,
    /// <summary>
    /// Blockovany prístup na vobšt kerý moduľ.
    /// </summary>
    Exit
  }
  /// <summary>
  /// Definuje metody sluzby pre spravu licencie.
  /// </summary>
  public interface IManagmentService
  {
    #region License
    /// <summary>
    /// Return license on application.
    /// </summary>
    LicenseDocument License { get; }
    /// <summary>
    /// Validate license on application
    /// </summary>
    LicenseState LicenseState { get; }
    #endregion License
    /// <summary>
    /// Get curent product version.
    /// </summary>
    string ProductVersion { get; }
    /// <summary>
    /// Vrati list zariadení na ktore ma nainstalovany sw povolene kupit, a pre ktore treba zobraziť inštalačný modul.
    /// </summary>
    /// <returns></returns>
    DataSet GetModuleDataSet();
  }
}
