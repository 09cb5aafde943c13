using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.CodeDom.Compiler;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>The tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationId node in the bifrost API.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNode : RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNode
{
    private readonly InternalBifrostClient _client;
    public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNode(RequestNode? parent, Guid authenticationApplicationId, InternalBifrostClient internalClient) : base(parent, "authentication-application-id", authenticationApplicationId)
    {
        _client = internalClient;
    }

    /// <summary>Gets the tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurations node.</summary>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNode Configurations
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNode(this, _client);
        }
    }
    /// <summary>Gets the tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPolicies node.</summary>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNode Policies
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdPoliciesNode(this, _client);
        }
    }

    /// <summary>Builds a request with explicit conformance to <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder"/></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder"/> instance.</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNodeRequestBinder(_client, GetPath());
    }
}
