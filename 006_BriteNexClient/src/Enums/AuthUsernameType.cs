/*
 * Three username sources numbered 1 to 3, in listing order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AuthUsernameType
{
    UserPrincipalName = 1,
    EmailAddress = 2,
    CustomAttribute = 3,
}
