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
public class TenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder : ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;


    private string? _select;

    private string? _expand;

    private string? _filter;

    private string? _orderBy;

    private int? _top;

    private int? _skip;

    private bool? _count;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder"/> class.
    /// </summary>
    /// <param name="internalClient">The internal client</param>
    /// <param name="route">The route</param>
    public TenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _internalClient = internalClient;
        _route = route;
    }

    /// <summary>
    /// With select OData query option
    /// </summary>
    /// <param name="select">Select clause to limit output fields.</param>
    /// <remarks>Sets the $select query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    /// <summary>
    /// With expand OData query option
    /// </summary>
    /// <param name="expand">Expand clause to include related resources.</param>
    /// <remarks>Sets the $expand query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }

    /// <summary>
    /// With filter OData query option
    /// </summary>
    /// <param name="filter">Filter clause to restrict returned entities.</param>
    /// <remarks>Sets the $filter query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }

    /// <summary>
    /// With orderby OData query option
    /// </summary>
    /// <param name="orderBy">Order by clause to sort results.</param>
    /// <remarks>Sets the $orderBy query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    /// <summary>
    /// With top OData query option
    /// </summary>
    /// <param name="top">Maximum number of returned entities (used with $skip for paging).</param>
    /// <remarks>Sets the $top query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    /// <summary>
    /// With skip OData query option
    /// </summary>
    /// <param name="skip">Number of entities to skip (used with $top for paging).</param>
    /// <remarks>Sets the $skip query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    /// <summary>
    /// With count OData query option
    /// </summary>
    /// <param name="count">Include total count of matching entities.</param>
    /// <remarks>Sets the $count query parameter for this request</remarks>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    /// <summary>
    /// GET operation for Get all Idx Devices
    /// </summary>
    /// <summary>
    /// Build GET request without sending
    /// </summary>
    /// <remarks>
    /// Get all Idx Devices<br /><br /><br /><br /><b>Curl Sample:</b><br />curl -H "Authorization: Bearer {token}" http://localhost:9200/api/tenancies/55/identity/vault/idx-device
    /// </remarks>
    /// <returns>RequestMessage instance ready to send</returns>
    public ITenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender Get(
    )
    {
        var queryParams = string.Empty;


        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
            { "$filter", _filter },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count },
        });

        var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + queryParams, "1", false);
        return new TenanciesTenancyIdIdentityVaultIdxDeviceNodeGetRequestSender(_internalClient, request);
    }
}
