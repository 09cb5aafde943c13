/*
 * Five statuses numbered 1 to 5: Live is 1 and Deleted is 5.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ComponentConfigurationStatus
{
    InProgress = 3,
    Inactive = 2,
    Live = 1,
    Archived = 4,
    Deleted = 5,
}
