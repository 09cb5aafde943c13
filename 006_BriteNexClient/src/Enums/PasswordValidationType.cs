/*
 * NTLM is 1 and Password is 2, the reverse of listing order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PasswordValidationType
{
    Password = 2,
    NTLM = 1,
}
