namespace BriteNex.Client.Enums;

/// <summary>
/// Status of the most recent ID Sync.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum SyncStatusFilter
{
    /// <summary>
    /// Current Sync.
    /// </summary>
    Active = 1,
    /// <summary>
    /// Sync that has failed.
    /// </summary>
    Failed = 2,
    /// <summary>
    /// Sync that is pending an update.
    /// </summary>
    Queued = 4,
    /// <summary>
    /// A previous sync that has been superceded or is an historical event.
    /// </summary>
    Previous = 3,
}
