/*
 * Builds the GET request for the resource map route and returns a sender that owns it. No query
 * options can be set, so the request is the stored route plus the result of an empty parameter
 * build. Each Get call yields an independent request.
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
/// Binds the resource-map route to GET. The route comes from the resource-map node.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourceMapNodeRequestBinder : ISystemResourceMapNodeRequestBinder {
	private InternalBifrostClient bag;

	private string bah;

	public SystemResourceMapNodeRequestBinder(InternalBifrostClient internalClient, string route) {
		bag = internalClient;
		bah = route;
	}

	/// <summary>
    /// Sends a GET request to /system/resource-map.
    /// </summary>
    public ISystemResourceMapNodeGetRequestSender Get()
    {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // GET carries no body and no content type, so both are null.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Get, bah + queryParams, "1", false, null, null);
        return new SystemResourceMapNodeGetRequestSender(bag, __request);
    }
}
