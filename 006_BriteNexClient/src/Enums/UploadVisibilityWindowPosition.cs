namespace BriteNex.Client.Enums;

/// <summary>
/// Defines the position for upload visibility window notifications.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum UploadVisibilityWindowPosition
{
    /// <summary>Top right corner of the window.</summary>
    TopRight = 1,

    /// <summary>Center of the window.</summary>
    Center = 2,

    /// <summary>Bottom right corner of the window.</summary>
    BottomRight = 3,
}
