/*
 * Two application kinds: Default is 1 and Scaleset is 2.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AzureApplicationType
{
    Default = 1,
    Scaleset = 2,
}
