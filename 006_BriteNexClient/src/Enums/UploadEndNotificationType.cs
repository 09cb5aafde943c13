namespace BriteNex.Client.Enums;

/// <summary>
/// Defines when the end notification should be shown to the user.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum UploadEndNotificationType
{
    /// <summary>Always show the notification.</summary>
    Always = 1,

    /// <summary>Never show the notification.</summary>
    Never = 2,

    /// <summary>Show the notification only when visibility is hidden.</summary>
    OnHiddenVisibility = 3,
}
