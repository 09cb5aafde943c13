/*
 * Values run 1 to 3 out of listing order; the explicit numbers fix each member.
 */
namespace BriteNex.Client.Enums;

/// <summary>Access type</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AccessType
{
    Explicit = 2,
    Inherited = 1,
    Implicit = 3,
}
