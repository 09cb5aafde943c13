/*
 * Sends the PATCH request that updates one mapping group and returns the server's reply as a
 * MappingGroup. The binder's Patch method builds the request, with its JSON body, before this
 * sender exists. The sender only stores the request and passes it to the client's SendAsync, or to
 * SendRawAsync for ExecuteRawAsync, which returns the HttpResponseMessage unread.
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
    /// Update mapping group request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodePatchRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodePatchRequestSender, IRequestSender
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
        /// Nothing is sent when the sender is built; the request goes out only when ExecuteAsync or
        /// ExecuteRawAsync runs.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodePatchRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.MappingGroup>>? customPatchAsync{ get; set; }
        
        /// <summary>
        /// Update mapping group request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.MappingGroup> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    if (customPatchAsync != null)
			{
				return await customPatchAsync(this.Request);
            }
		
            // Deserializes the reply as MappingGroup, the same type that the GET of a single group
            // returns.
            return await _internalClient.SendAsync<BriteNex.Client.Models.MappingGroup>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Update mapping group request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Use this when the status or headers matter more than the typed body; the caller must
            // read and dispose the response.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
