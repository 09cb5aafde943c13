namespace BriteNex.Client.Enums;

/// <summary>
/// Possible types the fonti can be in
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum VersionType
{
    /// <summary>
    /// A development version of a fonti
    /// </summary>
    Development = 1,

    /// <summary>
    /// A production version of a fonti
    /// </summary>
    Production = 2,
}
