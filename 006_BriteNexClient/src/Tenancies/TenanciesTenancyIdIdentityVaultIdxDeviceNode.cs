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
/// <summary>
/// Idx Device: API for managing idx devices associated to an identity data contact.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxDeviceNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxDeviceNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdIdentityVaultIdxDeviceNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "idx-device")
    {
        _client = internalClient;
    }

    /// <summary>Access IdxDeviceId in parent's tenancies -> tenancyId -> identity -> vault -> idx-device</summary>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNode this[Guid IdxDeviceId]
    {
        get
        {
            return new TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNode(this, IdxDeviceId, _client);
        }
    }


    /// <summary>
    /// Build request object
    /// </summary>
    /// <remarks>Builds and returns a request builder that allows further configuration before sending</remarks>
    /// <returns>Instance of Request preconfigured for a Request</returns>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder(_client, GetPath());
    }
}
