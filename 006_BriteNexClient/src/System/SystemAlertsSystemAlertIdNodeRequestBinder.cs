/*
 * Turns a system alert route into PATCH or DELETE requests that are ready to send. Each verb
 * method builds a new request from the stored route and returns a sender that owns that request.
 * Nothing goes over the wire until the sender executes. The binder holds no per-call state, so one
 * binder can produce several independent requests.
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
/// Binds the alert route to concrete HTTP verbs. It is created by the alert node's Request method.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemAlertsSystemAlertIdNodeRequestBinder : ISystemAlertsSystemAlertIdNodeRequestBinder {
	private InternalBifrostClient azs;

	/// <summary>
	/// This route comes from the node when the binder was created. Every request built here starts
	/// from it.
	/// </summary>
	private string azt;

	public SystemAlertsSystemAlertIdNodeRequestBinder(InternalBifrostClient internalClient, string route) {
		azs = internalClient;
		azt = route;
	}

	/// <summary>
    /// Sends a PATCH request to /system/alerts/{systemAlertId}.
    /// </summary>
    public ISystemAlertsSystemAlertIdNodePatchRequestSender Patch(BifrostModelsRequests.AlertsPatchRequest body)
    {
        var queryParams = string.Empty;
        // The parameter dictionary is empty, and its result is appended directly to the route with
        // no separator added here.
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // The patch body is passed as given with a JSON content type. The request is complete
        // before the sender ever sees it.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Patch, azt + queryParams, "1", false, body, "application/json");
        return new SystemAlertsSystemAlertIdNodePatchRequestSender(azs, __request);
    }
	/// <summary>
    /// Sends a DELETE request to /system/alerts/{systemAlertId}.
    /// </summary>
    public ISystemAlertsSystemAlertIdNodeDeleteRequestSender Delete()
    {
        var queryParams = string.Empty;
        queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
        {
        });

        // DELETE carries no body and no content type, which is why both arguments are null.
        var __request = InternalBifrostClient.CreateRequest(HttpMethod.Delete, azt + queryParams, "1", false, null, null);
        return new SystemAlertsSystemAlertIdNodeDeleteRequestSender(azs, __request);
    }
}
