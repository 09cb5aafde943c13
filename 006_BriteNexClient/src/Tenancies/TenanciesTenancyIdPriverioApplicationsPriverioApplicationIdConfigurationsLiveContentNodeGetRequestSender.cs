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
    /// Get live CD binding request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender, IRequestSender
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

        public IServiceProvider ServiceProvider { get; }

        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            // Options and ServiceProvider come from the client once, at construction.
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.PriverioConfigurationContent>>? customGetAsync{ get; set; }
        
        /// <summary>
        /// Get live CD binding request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.PriverioConfigurationContent> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    // Nothing here assigns the override; when it is set it gets the request without the
		    // cancellation token.
		    if (customGetAsync != null)
			{
				return await customGetAsync(this.Request);
            }
		
            // Deserializes to the same PriverioConfigurationContent type as the non-live content read.
            return await _internalClient.SendAsync<BriteNex.Client.Models.PriverioConfigurationContent>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Get live CD binding request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Never uses the override; the returned response belongs to the caller.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
