/*
 * Five policy kinds numbered 1 to 5; MFA is 5 and Access is 4.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AuthenticationPolicyType
{
    Login = 1,
    Password = 2,
    MFA = 5,
    Access = 4,
    Authentication = 3,
}
