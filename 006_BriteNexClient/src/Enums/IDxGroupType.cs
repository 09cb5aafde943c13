/*
 * Five group kinds numbered 1 to 5; Default is 1 and MailEnabled is 5.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxGroupType
{
    Default = 1,
    Distribution = 3,
    Security = 4,
    Unified = 2,
    MailEnabled = 5,
}
