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
/// Idx Contact: API for managing idx contacts.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxContactNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxContactNode
{
    private InternalBifrostClient _client;
    public TenanciesTenancyIdIdentityVaultIdxContactNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "idx-contact")
    {
        _client = internalClient;
    }

    /// <summary>Access IdxContactId in parent's tenancies -> tenancyId -> identity -> vault -> idx-contact</summary>
    public ITenanciesTenancyIdIdentityVaultIdxContactIdxContactIdNode this[Guid IdxContactId]
    {
        get
        {
            return new TenanciesTenancyIdIdentityVaultIdxContactIdxContactIdNode(this, IdxContactId, _client);
        }
    }


    /// <summary>
    /// Build request object
    /// </summary>
    /// <remarks>Builds and returns a request builder that allows further configuration before sending</remarks>
    /// <returns>Instance of Request preconfigured for a Request</returns>
    public ITenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxContactNodeRequestBinder(_client, GetPath());
    }
}
