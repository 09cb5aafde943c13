namespace BriteNex.Client.Enums;

/// <summary>
/// AttributePrecedenceAuthorityType.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AttributePrecedenceAuthorityType
{
    /// <summary>
    /// AttributePrecedenceAuthorityType is source.
    /// </summary>
    Source = 2,
    /// <summary>
    /// AttributePrecedenceAuthorityType is None.
    /// </summary>
    None = 1,
    /// <summary>
    /// AttributePrecedenceAuthorityType is destination.
    /// </summary>
    Destination = 3,
}
