/*
 * Sends a prebuilt PATCH request for one resource through the shared internal client. The id
 * binder builds the request with its JSON body, and this class captures it together with the
 * client's Options and ServiceProvider references. ExecuteAsync returns the SystemResource
 * produced by the custom delegate when set, and by the client otherwise. ExecuteRawAsync skips the
 * delegate and returns the client's HttpResponseMessage.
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
using BriteNex.Client.Models;
using BriteNex.Client.Options;

/// <summary>
/// Provides execution methods for PATCH requests.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesResourceTypeResourceIdNodePatchRequestSender : ISystemResourcesResourceTypeResourceIdNodePatchRequestSender, IRequestSender {
	private InternalBifrostClient bas;

	/// <summary>
	/// The body is already inside the request, so nothing here can replace it.
	/// </summary>
	public SystemResourcesResourceTypeResourceIdNodePatchRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
		bas = internalClient;
		Request = request;
		this.Options = bas.Options;
		ServiceProvider = bas.ServiceProvider;
	}

	public BriteNex.Client.Models.RequestMessage Request { get; }

	public BriteNex.Client.Options.BifrostClientOptions Options { get; }

	public IServiceProvider ServiceProvider { get; }

	/// <summary>
	/// This is an override for the typed patch. It takes the request and no cancellation token.
	/// </summary>
	private Func<RequestMessage, Task<BifrostClient::Models.SystemResource>>? customPatchAsync { get; set; }

	/// <summary>
    /// Executes the PATCH request.
    /// </summary>
    public async Task<BifrostModels.SystemResource> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {

        // The client path runs only when the delegate is null.
        if (this.customPatchAsync != null)
        {
            return await this.customPatchAsync(this.Request);
        }

        // The patch asks the client for the same result type as the GET on this route.
        return await bas.SendAsync<BifrostModels.SystemResource>(this.Request, cancellationToken);
    }
	/// <summary>
    /// Executes the PATCH request and returns the raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // This call always goes to the client, so it ignores any delegate.
        return await bas.SendRawAsync(this.Request, cancellationToken);
    }
}
