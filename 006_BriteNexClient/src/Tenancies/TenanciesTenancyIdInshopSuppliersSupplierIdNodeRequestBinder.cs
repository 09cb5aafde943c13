using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json;
using System.Net.Http.Json;

namespace BriteNex.Client.Tenancies;

/// <summary>
/// RequestBinder for tenancies.By.TenancyId.Inshop.Suppliers.By.SupplierId.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder : ITenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder
{
    private readonly InternalBifrostClient _internalClient;
    private readonly string _route;

    /// <summary>
    /// Null means the option is not sent. Values stay on this binder for every later Get or Patch
    /// built from it.
    /// </summary>
    private string? _select;
    private string? _expand;

    /// <summary>
    /// Sets the backing fields to allow the GetAsync or PostAsync to invoke the internal code generated from the input provided here.
    /// </summary>
    public TenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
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
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder Select(string select)
    {
        // Calling again overwrites the earlier value.
        _select = select;
        return this;
    }    

    /// <summary>
    /// Sets the RAP expand to use when sending the request.
    /// </summary>
    /// <value>Navigation properties to include in response.</value>
    /// <param name="expand"></param>
    /// <returns></returns>
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNodeRequestBinder Expand(string expand)
    {
        _expand = expand;
        return this;
    }    


    

    /// <summary>
    /// Sends a GET request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNodeGetRequestSender Get()
    {
        // Only select and expand apply to a single supplier.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });
        

        // The query string is appended straight onto the route.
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
        return new TenanciesTenancyIdInshopSuppliersSupplierIdNodeGetRequestSender(this._internalClient, _request);
    }

    /// <summary>
    /// Sends a PATCH request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNodePatchRequestSender Patch(SuppliersPatchRequest body)
    {
        // Select and expand are sent with Patch too, so they shape the returned Supplier.
        var query = string.Empty;
        query = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });
        

        // The patch body is sent with the "application/json" content type.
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
        return new TenanciesTenancyIdInshopSuppliersSupplierIdNodePatchRequestSender(this._internalClient, _request);
    }

    /// <summary>
    /// Sends a DELETE request to the url provided by the current definition.
    /// </summary>
    public ITenanciesTenancyIdInshopSuppliersSupplierIdNodeDeleteRequestSender Delete()
    {
        // No query options are sent with Delete, whatever is set on this binder.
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
        return new TenanciesTenancyIdInshopSuppliersSupplierIdNodeDeleteRequestSender(this._internalClient, _request);
    }
}
