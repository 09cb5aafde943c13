/*
 * Sends the POST request that creates a mapping group and returns the reply as a MappingGroup. The
 * binder's Post has already put the MappingGroup body, as JSON, and any $select and $expand
 * options into the stored request. ExecuteAsync hands that request to the client's SendAsync.
 * ExecuteRawAsync hands it to SendRawAsync, which returns the HttpResponseMessage unread.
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
    /// Create mapping group request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender, IRequestSender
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
        /// Building the sender sends nothing. The request goes out only when an execute method
        /// runs, and each such call hands it to the client again.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.MappingGroup>>? customPostAsync{ get; set; }
        
        /// <summary>
        /// Create mapping group request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.MappingGroup> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    if (customPostAsync != null)
			{
				return await customPostAsync(this.Request);
            }
		
            // The created group is read back as the same MappingGroup type that was sent as the
            // body.
            return await _internalClient.SendAsync<BriteNex.Client.Models.MappingGroup>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Create mapping group request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Returns the response unread; the caller reads and disposes it.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
