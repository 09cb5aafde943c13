/*
 * One member, Default, valued 1; 0 and every other number have no name.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxResourceType
{
    Default = 1,
}
