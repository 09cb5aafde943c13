/*
 * Builds the GET request for a single configuration's content, with optional OData $select and
 * $expand. Callers set these through the fluent Select and Expand methods and then call Get. Get
 * reads the current field values into the query string, creates a RequestMessage and wraps it in a
 * sender. Options are read only when Get runs, so changes made after Get do not alter a sender
 * already returned.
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
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder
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
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            // The route comes from the content node that created this binder.
            _internalClient = internalClient;
            _route = route;
            
        }
        
        /// <summary>
        /// Odata Select Method
        /// </summary>
        /// <param name="select"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder Select(string select)
        {
            // Overwrites any earlier value, so calling Select twice keeps only the second string.
            // Returning this lets calls chain, e.g. Select("a").Expand("b").Get().
            _select = select;
            return this;
        }
        
        /// <summary>
        /// Odata Expand Method
        /// </summary>
        /// <param name="expand"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeRequestBinder Expand(string expand)
        {
            // Follows the same last-write-wins rule as Select.
            _expand = expand;
            return this;
        }
        
        /// <summary>
        /// Get Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender Get()
        {
            string filePath = string.Empty;
            
            // Both options go into the query. An option that was never set is passed as null, its
            // starting value.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>
                    {
                        { "$select", _select },
                        { "$expand", _expand },
                        
                    }
                    
                );
    
            // The GET carries no body, and the query from the step above is joined to the route by
            // plain string concatenation.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + filePath, "1", false, default, default!, false, false, null);
            
            // The sender gets the finished request and the shared client; nothing in this binder
            // changes that request afterwards.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdConfigurationsPriverioConfigurationIdContentNodeGetRequestSender(_internalClient, req);
        }
    }
}
