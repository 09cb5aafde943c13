using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Featureflags;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class FeatureflagsNodeRequestBinder : IFeatureflagsNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _baseRoute;
    private string _select;
    private string _filter;
    private string _orderBy;
    private int? _top;
    private int? _skip;
    private bool? _count;


    ///<summary>
    /// Retrieves all feature flags configured for the tenant.
    ///</summary>
    public FeatureflagsNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _baseRoute = route;
    }
    /// <summary>
    /// Selects which properties to include in the response.
    /// </summary>
    public IFeatureflagsNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }



    /// <summary>
    /// Filters results using OData syntax. Example: $filter=status eq 'Active' and price gt 100
    /// </summary>
    public IFeatureflagsNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }



    /// <summary>
    /// Orders results by one or more fields. Example: $orderBy=name asc, createdAt desc
    /// </summary>
    public IFeatureflagsNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }



    ///<summary>
    ///   Maximum number of records to return
    /// </summary>
    public IFeatureflagsNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }



    ///<summary>
    ///   Number of records to skip
    /// </summary>
    public IFeatureflagsNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }



    ///<summary>
    ///   Includes a count of total records in the response
    /// </summary>
    public IFeatureflagsNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }
    public IFeatureflagsNodeGetRequestSender Get()
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$filter", _filter },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count }
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _baseRoute + querystring, "1", false, null, null, false, true, "Jwks");
        return new FeatureflagsNodeGetRequestSender(_client, requestMessage);
    }

}
