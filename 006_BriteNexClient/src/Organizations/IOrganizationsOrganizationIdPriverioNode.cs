#pragma warning disable CS1591

namespace BriteNex.Client.Organizations;

/// <summary>
/// Groups the Priverio routes of one organization; only Usage is offered.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IOrganizationsOrganizationIdPriverioNode
{
    /// <summary>
    /// Leads to the license usage of this organization.
    /// </summary>
    IOrganizationsOrganizationIdPriverioUsageNode Usage { get; }
}
