/*
 * Completed is 1, New 2 and Cancelled 3; the numbers, not the order, count.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum FutureActionStatus
{
    Completed = 1,
    New = 2,
    Cancelled = 3,
}
