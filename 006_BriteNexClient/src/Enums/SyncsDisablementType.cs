/*
 * None is 1, Temporary 2 and Permanent 3; 0 is unnamed.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum SyncsDisablementType
{
    Permanent = 3,
    None = 1,
    Temporary = 2,
}
