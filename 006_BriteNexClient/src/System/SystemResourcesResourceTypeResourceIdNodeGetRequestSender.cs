/*
 * Sends a prebuilt GET request for one resource through the shared internal client. The id binder
 * builds the request with any select or expand values already set, and this class captures it
 * along with the client's Options and ServiceProvider references. ExecuteAsync returns a
 * SystemResource, from the custom delegate when present and from the client otherwise.
 * ExecuteRawAsync always returns the client's HttpResponseMessage.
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
public class SystemResourcesResourceTypeResourceIdNodeGetRequestSender : ISystemResourcesResourceTypeResourceIdNodeGetRequestSender, IRequestSender {
	private InternalBifrostClient bar;

	/// <summary>
	/// Select and expand values are already fixed in this request. Changing the binder afterwards
	/// does not reach this sender.
	/// </summary>
	public SystemResourcesResourceTypeResourceIdNodeGetRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
		bar = internalClient;
		Request = request;
		this.Options = bar.Options;
		ServiceProvider = bar.ServiceProvider;
	}

	public BriteNex.Client.Models.RequestMessage Request { get; }

	public BriteNex.Client.Options.BifrostClientOptions Options { get; }

	public IServiceProvider ServiceProvider { get; }

	private Func<RequestMessage, Task<BriteNex.Client.Models.SystemResource>>? customGetAsync { get; set; }

	/// <summary>
    /// Executes the GET request.
    /// </summary>
    public async Task<BifrostModels.SystemResource> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {

        // A set delegate takes over completely, and the client call below is skipped.
        if (this.customGetAsync != null)
        {
            return await this.customGetAsync(this.Request);
        }

        return await bar.SendAsync<BifrostModels.SystemResource>(this.Request, cancellationToken);
    }
	/// <summary>
    /// Executes the GET request and returns the raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // The raw call is never redirected to the delegate.
        return await bar.SendRawAsync(this.Request, cancellationToken);
    }
}
