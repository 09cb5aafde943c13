/*
 * Builds the GET request for the live content route. The binder keeps the client and route given
 * by the content node. Get turns them into a RequestMessage and wraps it in a sender, whose
 * ExecuteAsync or ExecuteRawAsync performs the call. This binder offers no query options, so the
 * only suffix the route receives is the query built from an empty dictionary.
 */
using global::System.Linq;
using global::System.Net.Http;
using global::System.Threading.Tasks;
using global::System.Threading;
using global::System.Collections.Generic;
using global::System.Net.Http.Headers;
using global::Microsoft.Extensions.Http;
using global::Microsoft.AspNetCore.WebUtilities;
using BriteNex.Client.Models.Requests;
using global::System.ComponentModel.DataAnnotations;

namespace BriteNex.Client.Tenancies
{
    /// <summary>
    /// Service Request Builder
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder
    {
        /// <summary>
        /// Internal client
        /// </summary>
        private InternalBifrostClient _internalClient;
        /// <summary>
        /// Route
        /// </summary>
        private string _route;
        
        /// <summary>
        /// TenanciesTenancyId Request Builder Constructor
        /// </summary>
        /// <param name="internalClient"></param>
        /// <param name="route"></param>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _internalClient = internalClient;
            _route = route;
            
        }
        
        /// <summary>
        /// Get Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender Get()
        {
            string filePath = string.Empty;
            
            // An empty dictionary is passed, so whatever BuildQueryParams returns for no
            // parameters is appended to the route unchanged.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>()
                    
                );
    
            // No body and no content type are sent. The request is built once here, and the sender
            // passes that same message on every execute.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + filePath, "1", false, default, default!, false, false, null);
            
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsLiveContentNodeGetRequestSender(_internalClient, req);
        }
    }
}
