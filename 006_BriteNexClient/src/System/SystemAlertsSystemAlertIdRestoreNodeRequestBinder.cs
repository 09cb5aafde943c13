/*
 * Builds the PATCH request for the restore route and returns a sender for it. The request is
 * assembled from the stored route plus an empty query string, without any body. Each Patch call
 * produces a separate request and sender.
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
/// Binds the restore route to its single verb. The route is supplied by the restore node.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemAlertsSystemAlertIdRestoreNodeRequestBinder : ISystemAlertsSystemAlertIdRestoreNodeRequestBinder {
	private InternalBifrostClient azx;

	private string azy;

	public SystemAlertsSystemAlertIdRestoreNodeRequestBinder(InternalBifrostClient internalClient, string route) {
		azx = internalClient;
		azy = route;
	}

	/// <summary>
    /// Sends a PATCH request to /system/alerts/{systemAlertId}/restore.
    /// </summary>
    public ISystemAlertsSystemAlertIdRestoreNodePatchRequestSender Patch()
    {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // Unlike the alert PATCH, which sends JSON, this PATCH is built with a null body and a
        // null content type.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, azy + queryParams, "1", false, null, null);
        return new SystemAlertsSystemAlertIdRestoreNodePatchRequestSender(azx, __request);
    }
}
