namespace BriteNex.Client.Enums;

/// <summary>DeltaType describes the type of object being sent to IDs from an external system</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum DeltaType
{
    /// <summary>
    /// The numbers do not follow the order of the names.
    /// </summary>
    Full = 1,
    SingleObjects = 3,
    Custom = 4,
    Delta = 2,
}
