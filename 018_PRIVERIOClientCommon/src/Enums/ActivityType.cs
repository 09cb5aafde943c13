namespace PRIVERIO.Client.Common.Enums;

/// <summary>
///   The activity type.
/// </summary>
public enum ActivityType
{
  /// <summary>
  /// Undefined is 0 and the default; Create is 1.
  /// </summary>
  Undefined,
  Create,
  Deleted,
  Renamed,
  Downloading,
  Uploading,
  Coauth,
  Update
}
