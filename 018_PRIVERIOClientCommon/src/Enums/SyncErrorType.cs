namespace PRIVERIO.Client.Common.Enums
{
  public enum SyncErrorType
  {
    /// <summary>
    /// Undefined is 0, Generic 1, Locked 2 and Forbidden 3.
    /// </summary>
    Undefined,
    Generic,
    Locked,

    /// <summary>
    /// When the IT admin create a policy to forbid modification access
    /// </summary>
    Forbidden,
  }
}
