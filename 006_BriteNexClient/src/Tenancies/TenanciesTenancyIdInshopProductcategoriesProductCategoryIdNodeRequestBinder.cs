using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Net.Http.Json;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// RequestBinder for tenancies.By.TenancyId.Inshop.Productcategories.By.ProductCategoryId.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder : ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    /// <summary>
    /// Null means not set, and the same binder can be reused, so a value set once applies to every
    /// later Get or Patch built from it.
    /// </summary>
    private string? _select;
    private string? _expand;

    /// <summary>
    /// Sets the backing fields to allow the GetAsync or PostAsync to invoke the internal code generated from the input provided here.
    /// </summary>
    public TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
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
    public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder Select(string select)
    {
        // Calling this again replaces the previous value rather than adding to it. The string is
        // stored as given and is not checked here.
        _select = select;
        return this;
    }    

    /// <summary>
    /// Sets the RAP expand to use when sending the request.
    /// </summary>
    /// <value>Navigation properties to include in response.</value>
    /// <param name="expand"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }    


    

    /// <summary>
    /// Sends a GET request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeGetRequestSender Get()
    {
        // Both query options go into Get and Patch alike, so whatever select and expand are set
        // also shapes the response to a Patch.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });
        

        // The URL is the route with the query string appended directly, so BuildQueryParams has to
        // return its own leading separator or an empty string. The remaining arguments are passed
        // positionally and their meaning is set by CreateRequest.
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
        return new TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeGetRequestSender(this._internalClient, _request);
    }

    /// <summary>
    /// Sends a PATCH request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodePatchRequestSender Patch(ProductCategoriesPatchRequest body)
    {
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });
        

        // The body goes in as an object together with the "application/json" content type. How it
        // is serialized is up to CreateRequest.
        var _request = InternalBifrostClient.CreateRequest(
            HttpMethod.Patch, 
            $"{this._route}{query}",
            "1", 
            false,
            body,
            "application/json",
            false,
            false,
            null);
        return new TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodePatchRequestSender(this._internalClient, _request);
    }

    /// <summary>
    /// Sends a DELETE request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeDeleteRequestSender Delete()
    {
        // The dictionary is empty on purpose: Delete ignores any select or expand set on this
        // binder, so the query stays whatever BuildQueryParams makes of no entries.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });
        

        var _request = InternalBifrostClient.CreateRequest(
            HttpMethod.Delete, 
            $"{this._route}{query}",
            "1", 
            false,
            null,
            null,
            false,
            false,
            null);
        return new TenanciesTenancyIdInshopProductcategoriesProductCategoryIdNodeDeleteRequestSender(this._internalClient, _request);
    }
}
