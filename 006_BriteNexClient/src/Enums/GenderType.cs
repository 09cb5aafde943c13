/*
 * Seven values numbered 1 to 7; Other is 6 and PreferNotToSay is 7.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum GenderType
{
    Male = 1,
    NonBinary = 3,
    Other = 6,
    Transgender = 4,
    Female = 2,
    PreferNotToSay = 7,
    GenderqueerNonConforming = 5,
}
