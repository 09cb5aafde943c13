/*
 * Builds the PATCH request for one feature flag route and returns a sender for it. The request
 * combines the stored route, an empty query string and the caller's body sent as JSON. Calling
 * Patch again produces a new, independent request.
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
/// Binds a feature flag route to its PATCH verb. The route is supplied by the flag node.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemFeatureflagsFeatureFlagNameNodeRequestBinder : ISystemFeatureflagsFeatureFlagNameNodeRequestBinder {
	private InternalBifrostClient bac;

	/// <summary>
	/// This is the route read from the flag node when the binder was made, and it already
	/// identifies the chosen flag.
	/// </summary>
	private string bad;

	public SystemFeatureflagsFeatureFlagNameNodeRequestBinder(InternalBifrostClient internalClient, string route) {
		bac = internalClient;
		bad = route;
	}

	/// <summary>
    /// Sends a PATCH request to /system/feature-flags/{featureFlagName}.
    /// </summary>
    public ISystemFeatureflagsFeatureFlagNameNodePatchRequestSender Patch(BifrostModelsRequests.SystemFeatureflagPatchRequest body)
    {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // The body is required by the signature and is passed as given, with a JSON content type.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, bad + queryParams, "1", false, body, "application/json");
        return new SystemFeatureflagsFeatureFlagNameNodePatchRequestSender(bac, __request);
    }
}
