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
/// Idx Group: API for managing idx groups.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxGroupNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxGroupNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdIdentityVaultIdxGroupNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "idx-group")
    {
        _client = internalClient;
    }

    /// <summary>Access IdxGroupId in parent's tenancies -> tenancyId -> identity -> vault -> idx-group</summary>
    public ITenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNode this[Guid IdxGroupId]
    {
        get
        {
            return new TenanciesTenancyIdIdentityVaultIdxGroupIdxGroupIdNode(this, IdxGroupId, _client);
        }
    }


    /// <summary>
    /// Build request object
    /// </summary>
    /// <remarks>Builds and returns a request builder that allows further configuration before sending</remarks>
    /// <returns>Instance of Request preconfigured for a Request</returns>
    public ITenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxGroupNodeRequestBinder(_client, GetPath());
    }
}
