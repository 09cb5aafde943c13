/*
 * Sends a prebuilt GET request that lists resources of one type through the shared internal
 * client. The binder builds the request, including any query options already set on it, and this
 * class captures it together with the client's Options and ServiceProvider references.
 * ExecuteAsync returns a SystemResourcesGetAllResponse, from the custom delegate when one is set
 * and from the client otherwise. ExecuteRawAsync always calls the client.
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
/// Provides execution methods for GET requests.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemResourcesResourceTypeNodeGetRequestSender : ISystemResourcesResourceTypeNodeGetRequestSender, IRequestSender {
	private InternalBifrostClient ban;

	/// <summary>
	/// The query string is already part of this request. Changes to the binder after Get cannot
	/// affect this sender.
	/// </summary>
	public SystemResourcesResourceTypeNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
		ban = internalClient;
		Request = request;
		this.Options = ban.Options;
		ServiceProvider = ban.ServiceProvider;
	}

	public BriteNex.Client.Models.RequestMessage Request { get; }

	public BriteNex.Client.Options.BifrostClientOptions Options { get; }

	public IServiceProvider ServiceProvider { get; }

	/// <summary>
	/// This override for the typed list call receives only the request, not the cancellation token.
	/// </summary>
	private Func<RequestMessage, Task<BifrostModelsResponses::SystemResourcesGetAllResponse>>? customGetAsync { get; set; }

	/// <summary>
    /// Executes the GET request.
    /// </summary>
    public async Task<BifrostModelsResponses.SystemResourcesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {

        // The delegate is preferred. The client is used only when it is null.
        if (this.customGetAsync != null)
        {
            return await this.customGetAsync(this.Request);
        }

        // The result type asked of the client here is a response type, unlike the model types used
        // by the other senders.
        return await ban.SendAsync<BifrostModelsResponses.SystemResourcesGetAllResponse>(this.Request, cancellationToken);
    }
	/// <summary>
    /// Executes the GET request and returns the raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // This call bypasses the delegate and returns the HttpResponseMessage from the client.
        return await ban.SendRawAsync(this.Request, cancellationToken);
    }
}
