namespace PRIVERIO.Client.Common.Enums;

/// <summary>
/// Provider oepration level
/// </summary>
public enum OperationLevelEnum
{
  /// <summary>
  /// Normal is 0 and is therefore the default.
  /// </summary>
  Normal,
  Suspended
}
