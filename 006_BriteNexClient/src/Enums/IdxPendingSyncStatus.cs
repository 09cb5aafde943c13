namespace BriteNex.Client.Enums;

/// <summary>
/// Represent an ID's sync status when the sync has not yet occurred.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IdxPendingSyncStatus
{
    /// <summary>
    /// Indicates that the ID is not pending a sync.
    /// </summary>
    Null = 1,
    /// <summary>
    /// Indicates that the ID is pending a sync.
    /// </summary>
    Pending = 2,
}
