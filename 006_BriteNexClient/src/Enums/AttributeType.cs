namespace BriteNex.Client.Enums;

/// <summary>
/// AttributeType defines an attribute's type.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AttributeType
{
    /// <summary>
    /// AttributeType is single-valued type.
    /// </summary>
    SingleValue = 1,
    /// <summary>
    /// AttributeType is multi-valued type.
    /// </summary>
    MultiValue = 2,
    /// <summary>
    /// AttributeType is single-valued type of a container.
    /// </summary>
    SVContainer = 3,
    /// <summary>
    /// AttributeType is multi-valued type of a container.
    /// </summary>
    MVContainer = 4,
}
