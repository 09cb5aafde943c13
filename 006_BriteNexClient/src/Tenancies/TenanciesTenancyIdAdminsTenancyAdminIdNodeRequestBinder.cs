using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Buffers;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A request binder for the TenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder : ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder
{
    private readonly InternalBifrostClient internalClient;
    private readonly string route;
    private string? _select;
    private string? _expand;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder "/> class.
    /// </summary>    
    public TenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder( InternalBifrostClient internalClient,  string route)
    {
        this.internalClient = internalClient;
        this.route = route;
    }

    /// <summary>
    /// Selects the specified fields or expressions to include in the request.
    /// </summary>
    /// <param name="select">A comma-separated list of fields to select.</param>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }


    /// <summary>
    /// Expands related entities in the request. Specify the related entities to be included.
    /// </summary>
    /// <param name="expand">The related entities to expand.</param>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }



    /// <summary>
    /// Builds and configures an HTTP GET request.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodeGetRequestSender Get()
    {
        string queryParams = string.Empty;
                queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand }
        });
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, route + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdAdminsTenancyAdminIdNodeGetRequestSender(internalClient, request);
    }

    /// <summary>
    /// Builds and configures an HTTP Post request.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodePostRequestSender Post(BriteNex.Client.Models.TenancyAdminPatch body)
    {
        string queryParams = string.Empty;
                queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, route + queryParams, "1", true, body, "application/json", false, false, null);
        return new TenanciesTenancyIdAdminsTenancyAdminIdNodePostRequestSender(internalClient, request);
    }

    /// <summary>
    /// Builds and configures an HTTP Patch request.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.TenancyAdminsPatchRequest body)
    {
        string queryParams = string.Empty;
                queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, route + queryParams, "1", true, body, "application/json", false, false, null);
        return new TenanciesTenancyIdAdminsTenancyAdminIdNodePatchRequestSender(internalClient, request);
    }

    /// <summary>
    /// Builds and configures an HTTP Delete request.
    /// </summary>
    public ITenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender Delete()
    {
        string queryParams = string.Empty;
                queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, route + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdAdminsTenancyAdminIdNodeDeleteRequestSender(internalClient, request);
    }


}
