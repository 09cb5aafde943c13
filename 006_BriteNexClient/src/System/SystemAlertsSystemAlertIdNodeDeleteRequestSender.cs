/*
 * Holds one DELETE request for a system alert, already built by the alert binder, and sends it
 * through the shared internal client. At construction the sender copies the client's Options and
 * ServiceProvider references into its own properties. ExecuteAsync asks the client for a typed
 * ResponseMessage, unless a custom delegate is set, in which case the delegate is awaited instead.
 * ExecuteRawAsync skips the delegate and returns the client's HttpResponseMessage. Both methods
 * send the same stored request, so calling both sends it twice.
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
/// Provides execution methods for DELETE requests.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public class SystemAlertsSystemAlertIdNodeDeleteRequestSender : ISystemAlertsSystemAlertIdNodeDeleteRequestSender, IRequestSender {
	private InternalBifrostClient azv;

	/// <summary>
	/// The request arrives fully built. Nothing on this sender can change its route, method or body
	/// afterwards.
	/// </summary>
	public SystemAlertsSystemAlertIdNodeDeleteRequestSender(InternalBifrostClient internalClient, RequestMessage request) {
		azv = internalClient;
		Request = request;
		this.Options = azv.Options;
		ServiceProvider = azv.ServiceProvider;
	}

	public BriteNex.Client.Models.RequestMessage Request { get; }

	public BriteNex.Client.Options.BifrostClientOptions Options { get; }

	public IServiceProvider ServiceProvider { get; }

	/// <summary>
	/// This optional delegate replaces the network call in ExecuteAsync. It receives only the
	/// stored request, so the cancellation token is not passed to it.
	/// </summary>
	private Func<RequestMessage, Task<BriteNex.Client.Models.ResponseMessage>>? customDeleteAsync { get; set; }

	/// <summary>
    /// Executes the DELETE request.
    /// </summary>
    public async Task<BifrostModels.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {

        // The delegate takes priority. The client path below runs only while the delegate is null.
        if (this.customDeleteAsync != null)
        {
            return await this.customDeleteAsync(this.Request);
        }

        return await azv.SendAsync<BifrostModels.ResponseMessage>(this.Request, cancellationToken);
    }
	/// <summary>
    /// Executes the DELETE request and returns the raw HttpResponseMessage.
    /// </summary>
    public async Task<HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default)
    {
        // The raw path always goes to the client, even when the delegate is set.
        return await azv.SendRawAsync(this.Request, cancellationToken);
    }
}
