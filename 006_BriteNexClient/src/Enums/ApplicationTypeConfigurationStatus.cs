/*
 * Six statuses numbered 1 to 6; Approved is 1 though listed last.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ApplicationTypeConfigurationStatus
{
    InDevelopment = 3,
    InApproval = 2,
    Active = 5,
    Rejected = 4,
    Inactive = 6,
    Approved = 1,
}
