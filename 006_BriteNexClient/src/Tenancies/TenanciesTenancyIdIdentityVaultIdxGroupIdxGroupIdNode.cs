using System.CodeDom.Compiler;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using BriteNex.OpenApi.Common;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request builder for Request
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNode(RequestNode? parent, Guid idxGroupId, InternalBifrostClient internalClient) : base(parent, "idx-group-id", idxGroupId)
    {
        _client = internalClient;
    }

    /// <summary>
    /// Build request object
    /// </summary>
    /// <remarks>Builds and returns a request builder that allows further configuration before sending</remarks>
    /// <returns>Instance of Request preconfigured for a Request</returns>
    public ITenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNodeRequestBinder(_client, GetPath());
    }
}
