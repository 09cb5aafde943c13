/*
 * Runs the PATCH request built by the license binder's Patch method and returns a License from the
 * typed path or the HttpResponseMessage from the raw path. The constructor keeps that request and
 * the shared client and takes the client's Options and ServiceProvider references. ExecuteAsync
 * checks an optional delegate first and falls back to SendAsync.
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
    /// Defines the TenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender : ITenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender, IRequestSender
    {
        
        /// <summary>
        /// Shared client, the same instance that the binder received.
        /// </summary>
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// If set, it replaces the client call in ExecuteAsync and is given Request to produce the
        /// License.
        /// </summary>
        private Func<RequestMessage, Task<License>>? customPatchAsync;
        /// <summary>
        /// Initializes a new instance of the <see cref="TenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender" /> class.
        /// </summary>
        /// <param name="internalClient">The internal bifrost client</param>
        /// <param name="request">The generated request</param>
        public TenanciesTenancyIdPriverioLicensesLicenseIdNodePatchRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            // Request already holds the method, the route with its query string, and the JSON
            // body; nothing in this class changes it.
            this.Request = request;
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
        /// <returns>License</returns>
        public async Task<License> ExecuteAsync(
            CancellationToken cancellationToken = default)
        {
            // A set delegate is awaited instead of SendAsync, so in that case this method sends
            // nothing through the client.
            if(this.customPatchAsync != null)
            {
                License result = await this.customPatchAsync(this.Request);
                return result;
            }
            
            // The typed result comes from SendAsync<License>, and errors it raises propagate
            // without being caught here.
            License response = await _internalClient.SendAsync<
            License>(this.Request, cancellationToken);
            return response;
        }
        
        /// <inheritdoc />
        public async Task<HttpResponseMessage> ExecuteRawAsync(
            CancellationToken cancellationToken = default)
        {
            // Raw path: sends the same Request with the cancellation token and never consults the
            // delegate.
            HttpResponseMessage response = await _internalClient.SendRawAsync(this.Request, cancellationToken);
            return response;
        }
    }
