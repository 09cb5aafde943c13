namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// Possible state of the session
  /// </summary>
  public enum SessionState
  {
    /// <summary>
    /// Creating is 0, so an unset value reads as Creating.
    /// </summary>
    Creating,

    Running,

    Destroyed,

    LoginRequired
  }
}
