/*
 * Xml is 1 and Json is 2; 0 names neither.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PreferredFormat
{
    Json = 2,
    Xml = 1,
}
