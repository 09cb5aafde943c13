using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Net.Http.Json;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// RequestBinder for tenancies.By.TenancyId.Inshop.Suppliers.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSuppliersNodeRequestBinder : ITenanciesTenancyIdInshopSuppliersNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    /// <summary>
    /// Null means not sent. Query options can only be set, never cleared, on a given binder.
    /// </summary>
    private string? _select;
    private string? _expand;
    private string? _filter;
    private string? _orderBy;
    /// <summary>
    /// Nullable, so an unset value leaves the parameter out rather than sending 0.
    /// </summary>
    private int? _top;
    private int? _skip;
    private bool? _count;

    /// <summary>
    /// Sets the backing fields to allow the GetAsync or PostAsync to invoke the internal code generated from the input provided here.
    /// </summary>
    public TenanciesTenancyIdInshopSuppliersNodeRequestBinder(InternalBifrostClient internalClient, string route)
    {
        this._internalClient = internalClient;
        this._route = route;
    }
               

    /// <summary>
    /// Sets the RAP select to use when sending the request.
    /// </summary>
    /// <value>Comma separated list of properties to include in response.</value>
    /// <param name="select"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Select(string select)
    {
        _select = select;
        return this;
    }    

    /// <summary>
    /// Sets the RAP expand to use when sending the request.
    /// </summary>
    /// <value>Navigation properties to include in response.</value>
    /// <param name="expand"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }    

    /// <summary>
    /// Sets the RAP filter to use when sending the request.
    /// </summary>
    /// <value>Filter rows. Supports eq, ne, gt, lt, ge, le, and, or, not, contains, startswith, endswith.</value>
    /// <param name="filter"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Filter(string filter)
    {
        // The filter text is passed through as given. Its syntax is checked by the server, not
        // here.
        _filter = filter;
        return this;
    }    

    /// <summary>
    /// Sets the RAP orderBy to use when sending the request.
    /// </summary>
    /// <value>Sort order. e.g. Name asc or Created desc.</value>
    /// <param name="orderBy"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder OrderBy(string orderBy)
    {
        _orderBy = orderBy;
        return this;
    }    

    /// <summary>
    /// Sets the RAP top to use when sending the request.
    /// </summary>
    /// <value>Maximum number of rows to return per page (maximum 100).</value>
    /// <param name="top"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Top(int top)
    {
        // The value is not range-checked here. The server enforces the per-page limit, for example
        // a top of 500 against a limit of 100.
        _top = top;
        return this;
    }    

    /// <summary>
    /// Sets the RAP skip to use when sending the request.
    /// </summary>
    /// <value>Number of rows to skip before returning results.</value>
    /// <param name="skip"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Skip(int skip)
    {
        // Negative values are accepted and sent as they are.
        _skip = skip;
        return this;
    }    

    /// <summary>
    /// Sets the RAP count to use when sending the request.
    /// </summary>
    /// <value>Include total count of rows matching filter in the response.</value>
    /// <param name="count"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersNodeRequestBinder Count(bool count)
    {
        // Count(false) still stores false, which is different from never calling Count. Whether
        // false ends up in the query depends on BuildQueryParams.
        _count = count;
        return this;
    }    

    /// <summary>
    /// Sends a GET request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopSuppliersNodeGetRequestSender Get()
    {
        // The collection Get is the only operation that sends filter, orderBy, top, skip and
        // count. Post sends only select and expand.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
            { "$filter", _filter },
            { "$orderBy", _orderBy },
            { "$top", _top },
            { "$skip", _skip },
            { "$count", _count },
        });
        

        // The route plus query string together form the full relative URL.
        var _request = InternalBifrostClient.CreateRequest(
            HttpMethod.Get, 
            $"{this._route}{query}",
            "1", 
            false,
            null,
            null,
            false,
            false,
            null);
        return new TenanciesTenancyIdInshopSuppliersNodeGetRequestSender(this._internalClient, _request);
    }

    /// <summary>
    /// Sends a POST request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopSuppliersNodePostRequestSender Post(Supplier body)
    {
        // Any filter or paging options set on this binder are not sent with Post.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });
        

        // The Supplier body is sent with the "application/json" content type.
        var _request = InternalBifrostClient.CreateRequest(
            HttpMethod.Post, 
            $"{this._route}{query}",
            "1", 
            false,
            body,
            "application/json",
            false,
            false,
            null);
        return new TenanciesTenancyIdInshopSuppliersNodePostRequestSender(this._internalClient, _request);
    }
}
