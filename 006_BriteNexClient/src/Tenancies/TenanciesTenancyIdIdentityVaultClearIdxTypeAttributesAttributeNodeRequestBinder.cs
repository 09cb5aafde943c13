using System.CodeDom.Compiler;
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using System.Text.Json;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using BriteNex.OpenApi.Common;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// Request binder for Request from Request collection
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodeRequestBinder : ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal client</param>
    /// <param name="route">The route</param>
    public TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// POST operation for POST
    /// </summary>
    /// <summary>
    /// Build POST request without sending
    /// </summary>
    /// <remarks>
    /// Provide vault token in Post Body<br />Empty json is sufficient<br /><br /><br /><br /><b>Curl Sample:</b><br />curl -d '{}' -X POST -H "Authorization: Bearer {vaultToken}" http://localhost:9200/api/tenancies/55/identity/vault/clear-idx-type-attributes
    /// </remarks>
    /// <returns>RequestMessage instance ready to send</returns>
    public ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodePostRequestSender Post()
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false);
        return new TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodePostRequestSender(_internalClient, request);
    }
}
