using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Node interface for endpoints at 'authentication/applications/authenticationApplicationId/configurations/live/content'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNode
{
    /// <summary>
    /// Request builder for this node.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveContentNodeRequestBinder Request();
}
