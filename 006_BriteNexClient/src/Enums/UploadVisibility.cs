namespace BriteNex.Client.Enums;

/// <summary>
/// Defines the visibility level for upload progress notifications.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum UploadVisibility
{
    /// <summary>Show full progress details.</summary>
    Full = 1,

    /// <summary>Don't show any notifications.</summary>
    None = 2,

    /// <summary>Show minimal notifications.</summary>
    Minimal = 3,
}
