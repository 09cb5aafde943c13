/*
 * Unverified is 1 and Verified is 2, the reverse of listing order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum DomainStatus
{
    Verified = 2,
    Unverified = 1,
}
