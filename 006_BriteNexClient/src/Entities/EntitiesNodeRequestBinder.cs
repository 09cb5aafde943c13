using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Serialization;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Entities;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class EntitiesNodeRequestBinder : IEntitiesNodeRequestBinder
{
    private InternalBifrostClient _client;
    private string _baseRoute;
    private string _select;
    private string _expand;
    private string _orderBy;
    private string _filter;
    private int? _top;
    private int? _skip;
    private bool? _count;


    ///<summary>
    /// Retrieves all entities accessible to the current platform user.
    ///<para>
    /// Returns entities visible in the platform user's current tenant context. Use $count=true
    /// to include total count for pagination in grids and search screens.
    ///</para>
    ///</summary>
    public EntitiesNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        _client = internalClient;
        _baseRoute = route;
    }
    /// <summary>
    /// Selects which properties to include in the response.
    /// </summary>
    public IEntitiesNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }



    /// <summary>
    /// Expands related entities inline within the response.
    /// </summary>
    public IEntitiesNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }



    /// <summary>
    /// Orders results by one or more fields. Example: $orderBy=name asc, createdAt desc
    /// </summary>
    public IEntitiesNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }



    /// <summary>
    /// Filters results using OData syntax. Example: $filter=status eq 'Active' and price gt 100
    /// </summary>
    public IEntitiesNodeRequestBinder Filter(string filter)
    {
        _filter = filter;
        return this;
    }



    ///<summary>
    ///   Maximum number of records to return
    /// </summary>
    public IEntitiesNodeRequestBinder Top(int top)
    {
        _top = top;
        return this;
    }



    ///<summary>
    ///   Number of records to skip
    /// </summary>
    public IEntitiesNodeRequestBinder Skip(int skip)
    {
        _skip = skip;
        return this;
    }



    ///<summary>
    ///   Includes a count of total records in the response
    /// </summary>
    public IEntitiesNodeRequestBinder Count(bool count)
    {
        _count = count;
        return this;
    }
    public IEntitiesNodeGetRequestSender Get()
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
            { "$orderBy", _orderBy },
            { "$filter", _filter },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count }
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Get, _baseRoute + querystring, "1", false, null, null, false, false, null);
        return new EntitiesNodeGetRequestSender(_client, requestMessage);
    }

    ///<summary>
    /// Creates an Entity.
    ///<para>
    /// Creates a new entity.
    ///</para>
    ///</summary>
    ///
    /// <param name="body">
    /// Entity Body (Of Type Entity)
    /// </param>
    public IEntitiesNodePostRequestSender Post(Entity body)
    {
        var querystring = string.Empty;

        querystring = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand }
        });
        var requestMessage = InternalBifrostClient.CreateRequest(HttpMethod.Post, _baseRoute + querystring, "1", false, body, "application/json", false, false, null);
        return new EntitiesNodePostRequestSender(_client, requestMessage);
    }

}
