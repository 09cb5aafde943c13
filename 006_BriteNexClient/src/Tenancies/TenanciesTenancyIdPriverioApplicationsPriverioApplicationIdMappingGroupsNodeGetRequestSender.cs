/*
 * Sends the GET request that lists an application's mapping groups and returns a
 * MappingGroupsGetAllResponse. The binder's Get fixes the request, including any $filter,
 * $orderBy, $top, $skip and $count options, before this sender is made. ExecuteAsync passes the
 * request to the client's SendAsync, which sends it and deserializes the reply. ExecuteRawAsync
 * passes it to SendRawAsync and returns the unread HttpResponseMessage.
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
    /// Get collection of mapping groups request sender
    /// </summary>
    
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender, IRequestSender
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
        /// Read from the client in the constructor, so every sender on one client exposes the same
        /// provider.
        /// </summary>
        public IServiceProvider ServiceProvider { get; }

        /// <summary>
        /// Stores the binder's request and the shared client; Options and ServiceProvider are taken
        /// from that client once, here.
        /// </summary>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender(
            InternalBifrostClient internalClient,
            RequestMessage request)
        {
            _internalClient = internalClient;
            Request = request;
            Options = _internalClient.Options;
            ServiceProvider = _internalClient.ServiceProvider;
        }
        
        
        
        
        private Func< RequestMessage ,Task<BriteNex.Client.Models.Responses.MappingGroupsGetAllResponse>>? customGetAsync{ get; set; }
        
        /// <summary>
        /// Get collection of mapping groups request
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<BriteNex.Client.Models.Responses.MappingGroupsGetAllResponse> ExecuteAsync(CancellationToken cancellationToken = default)
        {
		    if (customGetAsync != null)
			{
				return await customGetAsync(this.Request);
            }
		
            // The list comes back as one MappingGroupsGetAllResponse rather than as a bare
            // collection of MappingGroup.
            return await _internalClient.SendAsync<BriteNex.Client.Models.Responses.MappingGroupsGetAllResponse>(this.Request, cancellationToken); 
        }
        
        
        /// <summary>
        /// Get collection of mapping groups request response
        /// </summary>
        /// <param name="cancellationToken"></param>
        /// <returns></returns>
        public async Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default)
        {
            // Sends the same stored request as ExecuteAsync but leaves the body unread; the caller
            // reads and disposes the response.
            return await _internalClient.SendRawAsync(this.Request, cancellationToken); 
        }
    }
}
