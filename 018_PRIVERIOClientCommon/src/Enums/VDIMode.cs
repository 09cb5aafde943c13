namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// VDI or Terminal Services mode
  /// </summary>
  public enum VDIMode
  {
    /// <summary>
    /// Auto is 0 and the default, and VDIHelper enables it only on Windows Server.
    /// </summary>
    Auto,
    Forced,
    Disabled
  }
}
