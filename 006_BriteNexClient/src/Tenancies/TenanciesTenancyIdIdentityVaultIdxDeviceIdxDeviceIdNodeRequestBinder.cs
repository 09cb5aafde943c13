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
public class TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;


    private string? _select;

    private string? _expand;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal client</param>
    /// <param name="route">The route</param>
    public TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// With select OData query option
    /// </summary>
    /// <param name="select">Select clause to limit output fields.</param>
    /// <remarks>Sets the $select query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    /// <summary>
    /// With expand OData query option
    /// </summary>
    /// <param name="expand">Expand clause to include related resources.</param>
    /// <remarks>Sets the $expand query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    /// <summary>
    /// GET operation for Get Idx Device
    /// </summary>
    /// <summary>
    /// Build GET request without sending
    /// </summary>
    /// <remarks>
    /// Get Idx Device<br /><br /><br /><br /><b>Curl Sample:</b><br />curl -H "Authorization: Bearer {token}" http://localhost:9200/api/tenancies/55/identity/vault/idx-device/201
    /// </remarks>
    /// <returns>RequestMessage instance ready to send</returns>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeGetRequestSender Get(
    )
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });

        var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
        return new TenanciesTenancyIdIdentityVaultIdxDeviceIdxDeviceIdNodeGetRequestSender(_internalClient, request);
    }
}
