using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.CodeDom.Compiler;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>The tenanciesTenancyIdApplicationsApplicationId node in the bifrost API.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdApplicationsApplicationIdNode : RequestNode, ITenanciesTenancyIdApplicationsApplicationIdNode
{
    private readonly InternalBifrostClient _client;
    public TenanciesTenancyIdApplicationsApplicationIdNode(RequestNode? parent, Guid applicationId, InternalBifrostClient internalClient) : base(parent, "application-id", applicationId)
    {
        _client = internalClient;
    }

    /// <summary>Builds a request with explicit conformance to <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/></summary>
    /// <returns>A <see cref="ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder"/> instance.</returns>
    public ITenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdApplicationsApplicationIdNodeRequestBinder(_client, GetPath());
    }
}
