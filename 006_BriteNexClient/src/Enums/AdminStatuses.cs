/*
 * Pending is 1, Accepted 2, Rejected 3 and Deleted 4.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum AdminStatuses
{
    Rejected = 3,
    Accepted = 2,
    Deleted = 4,
    Pending = 1,
}
