/*
 * Turns a single resource route into GET, PATCH or DELETE requests and returns a sender for each.
 * Select and Expand store optional values that only Get reads, while Patch and Delete always build
 * an empty query string. Each verb call builds a new request from the stored route at that moment,
 * so Select or Expand must be set before Get to take effect. The binder can be reused, and a later
 * Get reflects the latest stored values.
 */
namespace BriteNex.Client.System;

using global::System;
using global::System.Collections.Generic;
using global::System.Net.Http;
using BifrostClient = BriteNex.Client;
using global::System.Threading.Tasks;
using BifrostModels = BriteNex.Client.Models;
using BifrostModelsRequests = BriteNex.Client.Models.Requests;
using BifrostModelsResponses = BriteNex.Client.Models.Responses;

/// <summary>
/// Binds one resource route to three verbs. The route comes from the resource id node.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesResourceTypeResourceIdNodeRequestBinder : ISystemResourcesResourceTypeResourceIdNodeRequestBinder {
	private InternalBifrostClient bap;

	/// <summary>
	/// This route already contains both the resource type and the Guid from the node chain.
	/// </summary>
	private string baq;

	public SystemResourcesResourceTypeResourceIdNodeRequestBinder(InternalBifrostClient internalClient, string route) {
		bap = internalClient;
		baq = route;
	}

	/// <summary>
	/// Both options stay null until their setter runs. Get then passes null for any option that was
	/// never set.
	/// </summary>
	private string? _select;

	private string? _expand;

	/// <summary>
    /// Adds the select query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeResourceIdNodeRequestBinder Select(string select)
    {
        // The last call wins, and the value is stored without any check, then the same binder is
        // returned for chaining.
        this._select = select;
        return this;
    }
	/// <summary>
    /// Adds the expand query parameter.
    /// </summary>
    public ISystemResourcesResourceTypeResourceIdNodeRequestBinder Expand(string expand)
    {
        this._expand = expand;
        return this;
    }

	/// <summary>
    /// Sends a GET request to /system/resources/{resourceType}/{resourceId}.
    /// </summary>
    public ISystemResourcesResourceTypeResourceIdNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        // Only select and expand are sent, both keyed with a leading dollar sign. For example,
        // after Select("name") the dictionary holds $select set to "name" and $expand set to null.
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
            { "$select", _select },
            { "$expand", _expand },
        });

        // The query string is fixed into the request here. Later setter calls do not change a
        // sender that has already been returned.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Get, baq + queryParams, "1", false, null, null);
        return new SystemResourcesResourceTypeResourceIdNodeGetRequestSender(bap, __request);
    }
	/// <summary>
    /// Sends a PATCH request to /system/resources/{resourceType}/{resourceId}.
    /// </summary>
    public ISystemResourcesResourceTypeResourceIdNodePatchRequestSender Patch(BifrostModelsRequests.SystemResourcesPatchRequest body)
    {
        var queryParams = string.Empty;
        // Select and expand are not included, so setting them before Patch has no effect on this
        // request.
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // The patch body is passed as given with a JSON content type.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, baq + queryParams, "1", false, body, "application/json");
        return new SystemResourcesResourceTypeResourceIdNodePatchRequestSender(bap, __request);
    }
	/// <summary>
    /// Sends a DELETE request to /system/resources/{resourceType}/{resourceId}.
    /// </summary>
    public ISystemResourcesResourceTypeResourceIdNodeDeleteRequestSender Delete()
    {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // Delete sends no body and ignores the stored select and expand values.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, baq + queryParams, "1", false, null, null);
        return new SystemResourcesResourceTypeResourceIdNodeDeleteRequestSender(bap, __request);
    }
}
