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
    /// Get CD content request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender, IRequestSender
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
        /// Taken from the internal client at construction, so it is the same provider the client
        /// was built with, not one resolved per request.
        /// </summary>
        public IServiceProvider ServiceProvider { get; }

        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            // Options and ServiceProvider are copied once when the sender is created; changes the
            // client makes later to these properties are not seen here.
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.PriverioConfigurationContent>>? customGetAsync{ get; set; }
        
        /// <summary>
        /// Get CD content request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.PriverioConfigurationContent> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    // The override is private and nothing here assigns it, so unless another part of this
		    // partial class sets it the request always goes through the internal client.
		    if (customGetAsync != null)
			{
				// The override receives only the request and not the cancellation token, so
				// cancelling has no effect once an override is in use.
				return await customGetAsync(this.Request);
            }
		
            // This path deserializes the body into PriverioConfigurationContent, unlike
            // ExecuteRawAsync, which hands back the unread response.
            return await _internalClient.SendAsync<BriteNex.Client.Models.PriverioConfigurationContent>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Get CD content request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // The custom override is skipped here, so ExecuteRawAsync always goes to the network.
            // The caller owns the returned response and must dispose it.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
