using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System;
using System.CodeDom.Compiler;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>The tenanciesTenancyIdAuthenticationApplications node in the bifrost API.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationApplicationsNode : RequestNode, ITenanciesTenancyIdAuthenticationApplicationsNode
{
    private readonly InternalBifrostClient _client;
    public TenanciesTenancyIdAuthenticationApplicationsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "applications")
    {
        _client = internalClient;
    }

    /// <summary>Gets the tenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationId node using the provided authenticationApplicationId.</summary>
    public ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNode this[Guid AuthenticationApplicationId]
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdNode(this, AuthenticationApplicationId, _client);
        }
    }

    /// <summary>Builds a request with explicit conformance to <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder"/> instance.</returns>
    public ITenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdAuthenticationApplicationsNodeRequestBinder(_client, GetPath());
    }
}
