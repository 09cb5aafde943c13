using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>The tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurations node in the bifrost API.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNode : RequestNode, ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNode
{
    private readonly InternalBifrostClient _client;
    public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "configurations")
    {
        _client = internalClient;
    }

    /// <summary>Gets the tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationId node using the provided authenticationConfigurationId.</summary>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNode this[Guid AuthenticationConfigurationId]
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdNode(this, AuthenticationConfigurationId, _client);
        }
    }
    /// <summary>Gets the tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLive node.</summary>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNode Live
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsLiveNode(this, _client);
        }
    }

    /// <summary>Builds a request with explicit conformance to <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder"/></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder"/> instance.</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsNodeRequestBinder(_client, GetPath());
    }
}
