using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Buffers;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using System.Net.Http;
using System.Text.Json;
namespace BriteNex.Client.Tenancies;
/// <summary>
/// A request binder for the TenanciesTenancyIdApplicationsNodeRequestBinder.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdApplicationsNodeRequestBinder : ITenanciesTenancyIdApplicationsNodeRequestBinder
{
    private readonly InternalBifrostClient internalClient;
    private readonly string route;
    private string? _select;
    private string? _filter;
    private string? _expand;
    private string? _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;

    /// <summary>
    /// Initializes a new instance of the <see cref="TenanciesTenancyIdApplicationsNodeRequestBinder "/> class.
    /// </summary>    
    public TenanciesTenancyIdApplicationsNodeRequestBinder( InternalBifrostClient internalClient,  string route)
    {
        this.internalClient = internalClient;
        this.route = route;
    }

    /// <summary>
    /// Selects the specified fields or expressions to include in the request.
    /// </summary>
    /// <param name="select">A comma-separated list of fields to select.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }

    /// <summary>
    /// Filters the results based on the specified condition.
    /// </summary>
    /// <param name="filter">The condition to filter the results.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }

    /// <summary>
    /// Expands related entities in the request. Specify the related entities to be included.
    /// </summary>
    /// <param name="expand">The related entities to expand.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }



    /// <summary>
    /// Orders the results based on the specified field and sort direction.
    /// </summary>
    /// <param name="orderBy">The field and direction by which to order the results.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }

    /// <summary>
    /// Limits the number of results returned to the specified count.
    /// </summary>
    /// <param name="top">The maximum number of results to return.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }

    /// <summary>
    /// Skips the specified number of results.
    /// </summary>
    /// <param name="skip">The number of results to skip.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }

    /// <summary>
    /// Includes the count of results in the response. Set to true to include the count.
    /// </summary>
    /// <param name="count">Set to true to include the count of results.</param>
    public ITenanciesTenancyIdApplicationsNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }

    /// <summary>
    /// Builds and configures an HTTP GET request.
    /// </summary>
    public ITenanciesTenancyIdApplicationsNodeGetRequestSender Get()
    {
        string queryParams = string.Empty;
                queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$filter", _filter },
            { "$expand", _expand },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count }
        });
        var request = InternalBifrostClient.CreateRequest(HttpMethod.Get, route + queryParams, "1", false, null, null, false, false, null);
        return new TenanciesTenancyIdApplicationsNodeGetRequestSender(internalClient, request);
    }


}
