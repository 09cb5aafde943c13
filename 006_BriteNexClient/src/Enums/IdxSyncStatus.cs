namespace BriteNex.Client.Enums;

/// <summary>
/// Represent an ID's sync status when the sync has occurred.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IdxSyncStatus
{
    /// <summary>
    /// Values run from 1 to 8; each name keeps its own number.
    /// </summary>
    ExportExtensionFailure = 5,
    Retry = 8,
    PartiallySuccessful = 3,
    Failed = 2,
    PermanentlyFailed = 7,
    Successful = 1,
    Deleted = 6,
    CreatedNotUpdated = 4,
}
