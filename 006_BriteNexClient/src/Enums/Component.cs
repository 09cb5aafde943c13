/*
 * Plain values 1 to 5, not bits; Components gives Authentication 8, this 3.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum Component
{
    InShop = 5,
    Identity = 1,
    Migrations = 2,
    Priverio = 4,
    Authentication = 3,
}
