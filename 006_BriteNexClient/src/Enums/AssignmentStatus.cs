namespace BriteNex.Client.Enums;

/// <summary>
/// AssignmentStatus denotes whether an attribute is populated or not.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AssignmentStatus
{
    /// <summary>
    /// The attribute has a value assigned.
    /// </summary>
    Assigned = 2,
    /// <summary>
    /// The attribute is unassigned.
    /// </summary>
    Waiting = 1,
}
