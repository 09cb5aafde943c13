namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// Type of configuration origin.
  /// </summary>
  public enum OriginType
  {
    /// <summary>
    /// Every value is explicit, so reordering the members keeps their numbers.
    /// </summary>
    Unspecified = 0,

    Drive = 1,

    Provider = 2,

    Global = 3,

    Database = 4
  }
}
