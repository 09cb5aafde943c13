/*
 * Two link targets: Organization is 1 and Entity is 2.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AlertLinkType
{
    Organization = 1,
    Entity = 2,
}
