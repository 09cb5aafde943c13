namespace BriteNex.Client.Enums;

/// <summary>The type of settings in the policy</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PriverioPolicyType
{
    /// <summary>
    /// Values skip 1, 4 and 6, so those numbers have no name.
    /// </summary>
    Cleanup = 7,
    UserInterface = 2,
    Logging = 5,
    FolderRedirection = 3,
    Bandwidth = 8,
    DriveCollaboration = 9,
    Telemetry = 10,
}
