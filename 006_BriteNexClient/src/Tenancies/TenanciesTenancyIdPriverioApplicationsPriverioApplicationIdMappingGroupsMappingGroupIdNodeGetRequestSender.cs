/*
 * Sends the GET request built for one mapping group and returns the group as a MappingGroup.
 * ExecuteAsync passes the stored request and cancellation token to the client's SendAsync, which
 * sends the request and deserializes the reply. ExecuteRawAsync sends the same request through
 * SendRawAsync and returns the unread HttpResponseMessage. Both use the one RequestMessage created
 * by the binder, so repeated calls send that same message each time.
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
    /// Get mapping group by MappingGroupId request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeGetRequestSender, IRequestSender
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

        /// <summary>
        /// The client is kept for sending, and its Options and ServiceProvider are exposed through
        /// this sender's properties.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.MappingGroup>>? customGetAsync{ get; set; }
        
        /// <summary>
        /// Get mapping group by MappingGroupId request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.MappingGroup> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    if (customGetAsync != null)
			{
				return await customGetAsync(this.Request);
            }
		
            // The result type MappingGroup decides how SendAsync reads the response body.
            return await _internalClient.SendAsync<BriteNex.Client.Models.MappingGroup>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Get mapping group by MappingGroupId request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // The raw response is not read here; the caller reads it and is responsible for
            // disposing it.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
