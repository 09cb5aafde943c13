namespace BriteNex.Client.Enums;

/// <summary>
/// Defines the different statuses the tenancy can be in
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum TenancyStatus
{
    /// <summary>
    /// The tenancy is a draft that has not been submitted yet
    /// </summary>
    Draft = 0,

    /// <summary>
    /// The tenancy is partially created
    /// </summary>
    InProgress = 1,

    /// <summary>
    /// The tenancy is created and active
    /// </summary>
    Active = 2,

    /// <summary>
    /// The tenancy is locked / disabled
    /// </summary>
    Inactive = 3,
}
