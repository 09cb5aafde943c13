using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Node interface for endpoints at 'authentication/applications/authenticationApplicationId/configurations'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNode
{
    /// <summary>
    /// Access items by key.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNode this[Guid AuthenticationConfigurationId]
    {
        get;
    }

    /// <summary>
    /// Sub-node at /live
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNode Live
    {
        get;
    }

    /// <summary>
    /// Request builder for this node.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Request();
}
