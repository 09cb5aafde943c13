using System.CodeDom.Compiler;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Node interface for endpoints at 'authentication/applications/authenticationApplicationId/configurations/authenticationConfigurationId/publish'.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNode
{
    /// <summary>
    /// Request builder for this node.
    /// </summary>
    ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodeRequestBinder Request();
}
