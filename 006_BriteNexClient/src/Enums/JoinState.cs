/*
 * Joined is 1, Detached 2 and Rescinded 3, in listing order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum JoinState
{
    Joined = 1,
    Detached = 2,
    Rescinded = 3,
}
