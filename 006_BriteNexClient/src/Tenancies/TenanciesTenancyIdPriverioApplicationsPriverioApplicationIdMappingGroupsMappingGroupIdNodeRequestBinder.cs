/*
 * Builds the requests for one mapping group: GET to read it, PATCH to update it and DELETE to
 * remove it. Select and Expand store OData options on the binder and return it for chaining. Get
 * and Patch read those options into the query string, while Delete ignores them. Each build method
 * makes a fresh RequestMessage from the route and the current fields and wraps it in its own
 * sender type, so one binder can yield several independent senders.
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
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder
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
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            // The route comes from the mapping group node.
            _internalClient = internalClient;
            _route = route;
            
        }
        
        /// <summary>
        /// Odata Select Method
        /// </summary>
        /// <param name="select"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder Select(string select)
        {
            // The last value set wins, and it is used by both Get and Patch.
            _select = select;
            return this;
        }
        
        /// <summary>
        /// Odata Expand Method
        /// </summary>
        /// <param name="expand"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeRequestBinder Expand(string expand)
        {
            // Like Select, this setting applies to Get and Patch but not to Delete.
            _expand = expand;
            return this;
        }
        
        /// <summary>
        /// Get Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeGetRequestSender Get()
        {
            string filePath = string.Empty;
            
            // $select and $expand are both passed; an option that was never set goes in as null.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>
                    {
                        { "$select", _select },
                        { "$expand", _expand },
                        
                    }
                    
                );
    
            // This GET passes true and "Jwks" as its last two arguments, where Patch and Delete
            // pass false and null; keep these values when editing.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + filePath, "1", false, default, default!, false, true, "Jwks");
			
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeGetRequestSender(_internalClient, req);
        }
        /// <summary>
        /// Patch Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.MappingGroupsPatchRequest body)
        {
            string filePath = string.Empty;
            
            // Patch applies the same $select and $expand as Get, so options set for a read also go
            // on the update request.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>
                    {
                        { "$select", _select },
                        { "$expand", _expand },
                        
                    }
                    
                );
    
            // The body is sent with the content type "application/json". For example,
            // Select("name").Patch(body) sends the body together with a $select query.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Patch, _route + filePath, "1", false, body, "application/json",
                        false, false, null);
            
            // The sender holds the request with its body; nothing is sent until an execute method
            // runs.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodePatchRequestSender(_internalClient, req);
        }
        /// <summary>
        /// Delete Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeDeleteRequestSender Delete()
        {
            string filePath = string.Empty;
            
            // Delete takes no query options, so the dictionary is empty even after Select or
            // Expand.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>()
                    
                );
    
            // The DELETE has no body and no content type, so the group to remove is given by the
            // route alone.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Delete, _route + filePath, "1", false, default, default!, false, false, null);
            
            // Returns the delete sender over the request built here.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsMappingGroupIdNodeDeleteRequestSender(_internalClient, req);
        }
    }
}
