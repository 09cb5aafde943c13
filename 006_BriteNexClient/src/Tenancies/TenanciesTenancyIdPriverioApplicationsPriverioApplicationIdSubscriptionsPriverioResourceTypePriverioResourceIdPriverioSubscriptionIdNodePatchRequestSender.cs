/*
 * Sends one already-built request and returns the result either as a PriverioSubscription model or
 * as the raw HTTP response. The constructor keeps the shared client and the RequestMessage, and
 * exposes the client's Options and ServiceProvider through this object. ExecuteAsync checks an
 * optional delegate first and otherwise asks the client for a typed result. ExecuteRawAsync goes
 * straight to the client.
 */
#nullable enable
#region Using Directives

using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using BriteNex.Client;
using BriteNex.Client.Models;
using BriteNex.Client.Options;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;

#endregion


namespace BriteNex.Client.Tenancies;

    /// <summary>
    /// Defines the TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNodePatchRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNodePatchRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNodePatchRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Shared client that performs both the typed send and the raw send, and that supplies
        /// Options and ServiceProvider.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// Optional replacement for the typed send. When it is non-null, ExecuteAsync hands it
        /// Request and returns what it produces instead of calling the client.
        /// </summary>
        private Func<RequestMessage, Task<PriverioSubscription>>? customPatchAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNodePatchRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdSubscriptionsPriverioResourceTypePriverioResourceIdPriverioSubscriptionIdNodePatchRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            this.Request = request;
            // Options and ServiceProvider are read once here, so this sender keeps the instances
            // the client exposed when the sender was constructed.
            this.Options = _internalClient.Options;
            this.ServiceProvider = _internalClient.ServiceProvider;
        }
        
        /// <inheritdoc />
        public RequestMessage Request { get; }
        
        /// <inheritdoc />
        public BifrostClientOptions Options { get; }
        
        /// <inheritdoc />
        public IServiceProvider ServiceProvider { get; }
        
        /// <summary>
        /// Sends the request and returns the response model
        /// </summary>
        /// <param name="cancellationToken">The cancellation token</param>
        /// <returns>PriverioSubscription</returns>
        public async Task<PriverioSubscription> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            // The delegate is checked before the client. When it is set it takes precedence, and
            // no typed send goes through _internalClient.
            if(this.customPatchAsync != null)
            {
                // Only Request is passed to the delegate, because its signature has no
                // cancellation token.
                PriverioSubscription result = await this.customPatchAsync(this.Request);
                return result;
            }
            
            // Typed path. The client sends the request and turns the response into a
            // PriverioSubscription.
            PriverioSubscription response = await _internalClient.SendAsync<
            PriverioSubscription>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // The raw path never consults the delegate. The HttpResponseMessage is returned as is
            // and is not disposed here, so the caller owns its lifetime.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
