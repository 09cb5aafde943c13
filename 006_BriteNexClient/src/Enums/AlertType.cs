/*
 * Two alert kinds: UpdateRequired is 1 and UpdateRecommended is 2.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AlertType
{
    UpdateRequired = 1,
    UpdateRecommended = 2,
}
