using BriteNex.Client.Models.Requests;
using BriteNex.Client.Tenancies;
namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Node for an application's configuration collection. Index it by a Guid for one
    /// configuration. Content and Verify are fixed segments that sit beside the keyed child.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNode
    {
        /// <summary>
        /// Gets a child node by key: <c>/tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations/{identity-configuration-id}</c>.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode this[global::System.Guid IdentityConfigurationId] { get; }

        /// <summary>
        /// Gets the <c>content</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations/content
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode Content { get; }

        /// <summary>
        /// Gets the <c>verify</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations/verify
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsVerifyNode Verify { get; }
        /// <summary>
        /// Starts a chain to list or create configurations.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsNodeRequestBinder Request();
    }
}
