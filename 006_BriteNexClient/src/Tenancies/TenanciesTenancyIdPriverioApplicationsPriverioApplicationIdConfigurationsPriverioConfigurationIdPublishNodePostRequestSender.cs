/*
 * Sends the publish request that its binder built and reads the reply. ExecuteAsync passes the
 * stored request and token to the client's SendAsync and deserializes the body as a
 * PriverioConfiguration. ExecuteRawAsync sends the same stored request through SendRawAsync and
 * returns the HttpResponseMessage without reading it. The sender also exposes the client's Options
 * and ServiceProvider alongside the request, so code holding it can reach both.
 */
using System;
using global::System.Net.Http;
using global::System.Threading.Tasks;
using BriteNex.Client.Options;
using System.Threading;
using global::Microsoft.AspNetCore.Http.Features;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
	
    /// <summary>
    /// Publish CD request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender, IRequestSender
    {
        /// <summary>
        /// Internal Client
        /// </summary>
        private InternalBifrostClient _internalClient;
	
	    /// <summary>
        /// Request Message
        /// </summary>
        public RequestMessage Request { get; }

        /// <summary>
        /// Bifrost Client Options
        /// </summary>
        public BifrostClientOptions Options { get; }

        /// <summary>
        /// Taken from the client rather than passed in, so every sender built on one client shares
        /// its provider.
        /// </summary>
        public IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Options and ServiceProvider are read from the client once, here, and not again on each
        /// execute call.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.PriverioConfiguration>>? customPostAsync{ get; set; }
        
        /// <summary>
        /// Publish CD request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.PriverioConfiguration> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    if (customPostAsync != null)
			{
				return await customPostAsync(this.Request);
            }
		
            // The response is read as the published PriverioConfiguration, not as its content.
            return await _internalClient.SendAsync<BriteNex.Client.Models.PriverioConfiguration>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Publish CD request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Nothing is deserialized, so the caller gets the response as returned and is
            // responsible for reading and disposing it.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
