/*
 * Links the configurations content node to its single child, the live node. It declares no Request
 * method, so this node offers no call on its own path.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentNode
    {
        /// <summary>
        /// Gets the <c>live</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations/content/live
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsContentLiveNode Live { get; }

    }
}
