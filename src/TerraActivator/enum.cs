namespace TerraActivator
{
  /// <summary>
  /// Stav aktivácie programu.
  /// </summary>
  public enum ActivatorStatus
  {
    /// <summary>
    /// Empty is 0, so it is the value of an unset ActivatorStatus.
    /// </summary>
    Empty,
    Progress,
    Success,
    Failed,
    Canceled,
    Alert
  }
  /// <summary>
  /// Typ okna na aktivaciu programu.
  /// </summary>
  public enum AFormType
  {
    None,
    Welcome,
    Registration,
    Activate,
    Success,
    Failed,
    FilePath,
    FileAcitvate,
    XmlSend,
    End
  }
  /// <summary>
  /// Urcuje typ správy ktore sa generuju v metode ShowMessage.
  /// </summary>
  public enum MsgType
  {
    /// <summary>
    /// None is last, so default(MsgType) is Information.
    /// </summary>
    Information,
    Error,
    Alert,
    None
  }
}
