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
public class TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNode(RequestNode? parent, Guid idxDeviceId, InternalBifrostClient internalClient) : base(parent, "idx-device-id", idxDeviceId)
    {
        _client = internalClient;
    }

    /// <summary>
    /// Build request object
    /// </summary>
    /// <remarks>Builds and returns a request builder that allows further configuration before sending</remarks>
    /// <returns>Instance of Request preconfigured for a Request</returns>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder(_client, GetPath());
    }
}
