/*
 * Holds one prepared POST request that publishes an authentication configuration, and sends it
 * through the shared client. A binder constructs it with the client and a finished RequestMessage
 * that has no body. The constructor also exposes the client's Options and ServiceProvider.
 * ExecuteAsync returns the response deserialized as AuthenticationConfiguration, or a custom
 * delegate's result when one is set. ExecuteRawAsync always sends and returns the unparsed
 * HttpResponseMessage.
 */
#nullable enable

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Request Sender implementation for Post/Tenancies/{tenancyId}/AuthenticationApplications/{authenticationApplicationId}/Configurations/{authenticationConfigurationId}/Publish.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodePostRequestSender
        : global::BriteNex.Client.Tenancies.ITenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodePostRequestSender,
            global::BriteNex.Client.IRequestSender
    {
        /// <summary>
        /// Client that carries out the POST for both execute methods.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;

        /// <summary>
        /// Reads Options and ServiceProvider from the client at construction, so they reflect the
        /// client as it stood then.
        /// </summary>
        public TenanciesTenancyIdAuthenticationApplicationsAuthenticationApplicationIdConfigurationsAuthenticationConfigurationIdPublishNodePostRequestSender(
            InternalBifrostClient internalClient,
            BriteNex.Client.Models.RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }

        /// <summary>
        /// When non-null, ExecuteAsync returns this delegate's result and the POST is not sent
        /// through the client.
        /// </summary>
        private Func<BriteNex.Client.Models.RequestMessage, Task<BriteNex.Client.Models.AuthenticationConfiguration>>? customPostAsync { get; set; }

        /// <summary>
        /// Gets the request message.
        /// </summary>
        public BriteNex.Client.Models.RequestMessage Request { get; }
        
        /// <summary>
        /// Gets the options.
        /// </summary>
        public BifrostClientOptions Options { get; }
        
        /// <summary>
        /// Gets the services provider.
        /// </summary>
        public IServiceProvider? ServiceProvider { get; }

        /// <summary>
        /// Executes the request and returns the deserialized response.
        /// </summary>
        public async Task<BriteNex.Client.Models.AuthenticationConfiguration> ExecuteAsync(CancellationToken cancellationToken = default)
        {
            // Only Request reaches the delegate, so cancellationToken is used only when the client
            // sends the request.
            if (customPostAsync != null)
                return await customPostAsync.Invoke(Request);
            // The response is read as AuthenticationConfiguration by the client's generic
            // SendAsync.
            return await _internalClient.SendAsync<BriteNex.Client.Models.AuthenticationConfiguration>(Request, cancellationToken);
        }

        /// <summary>
        /// Executes the request and returns the raw HttpResponseMessage.
        /// </summary>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Ignores customPostAsync, so calling this method always sends the POST through the
            // client.
            return await _internalClient.SendRawAsync(Request, cancellationToken);
        }
    }
}
