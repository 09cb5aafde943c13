namespace PRIVERIO.Client.Common.Enums
{
  /// <summary>
  /// The Sync Conflict type
  /// </summary>
  public enum SyncConflictType
  {
    /// <summary>
    /// Unspecified is 0 and the default; the three named conflicts are 1 to 3.
    /// </summary>
    Unspecified,

    /// <summary>
    /// Update on the server and the client
    /// </summary>
    ContentClash,

    /// <summary>
    /// Rename on the server and the client
    /// </summary>
    NameClash,

    /// <summary>
    /// File deleted on the server while it has been updated on the client
    /// </summary>
    UploadRemoteDeleted
  }
}
