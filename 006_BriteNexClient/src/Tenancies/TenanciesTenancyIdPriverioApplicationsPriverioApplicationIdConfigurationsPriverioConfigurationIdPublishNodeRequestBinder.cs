/*
 * Builds the POST request that publishes a configuration. Select and Expand store OData options
 * and return the binder for chaining. Post reads them into the query string, creates a POST
 * RequestMessage on the route and hands it, with the shared client, to a sender. The binder stays
 * mutable after Post, so each later Post builds from the options set at the time of that call.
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
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder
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
        /// OData $select Query
        /// </summary>
        private string _select = default!;
        /// <summary>
        /// OData $expand Query
        /// </summary>
        private string _expand = default!;
        
        /// <summary>
        /// TenanciesTenancyId Request Builder Constructor
        /// </summary>
        /// <param name="internalClient"></param>
        /// <param name="route"></param>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            // The route is the publish node's path, handed over by its Request method.
            _internalClient = internalClient;
            _route = route;
            
        }
        
        /// <summary>
        /// Odata Select Method
        /// </summary>
        /// <param name="select"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder Select(string select)
        {
            // Replaces any earlier value; the last call before Post wins.
            _select = select;
            return this;
        }
        
        /// <summary>
        /// Odata Expand Method
        /// </summary>
        /// <param name="expand"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodeRequestBinder Expand(string expand)
        {
            // Same rule as Select: only the last value set is used.
            _expand = expand;
            return this;
        }
        
        /// <summary>
        /// Post Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender Post()
        {
            string filePath = string.Empty;
            
            // Only $select and $expand are put in the query, and either one that was never set
            // goes in as null.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>
                    {
                        { "$select", _select },
                        { "$expand", _expand },
                        
                    }
                    
                );
    
            // The POST is built with no body and no content type; the arguments after the route
            // match those of the content GET binder.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + filePath, "1", false, default, default!, false, false, null);
            
            // Each Post call yields a new sender over its own request.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdPublishNodePostRequestSender(_internalClient, req);
        }
    }
}
