/*
 * Off is 1 and Auto is 2; default 0 matches no member.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum CheckoutType
{
    Off = 1,
    Auto = 2,
}
