/*
 * Builds the requests for an application's mapping groups collection: GET to list groups and POST
 * to create one. Seven fluent setters store OData options on the binder and return it, so calls
 * chain. Get reads all seven options into the query string, while Post reads only $select and
 * $expand. Each build method makes a new RequestMessage from the route and the option values
 * current at that moment, then wraps it in its own sender, so later setter calls never change a
 * sender already returned.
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
    public class TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder : ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder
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
        /// OData $filter Query
        /// </summary>
        private string _filter = default!;
        /// <summary>
        /// OData $orderBy Query
        /// </summary>
        private string _orderBy = default!;
        /// <summary>
        /// OData $top Query
        /// </summary>
        private int? _top = default!;
        /// <summary>
        /// OData $skip Query
        /// </summary>
        private int? _skip = default!;
        /// <summary>
        /// OData $count Query
        /// </summary>
        private bool? _count = default!;
        
        /// <summary>
        /// TenanciesTenancyId Request Builder Constructor
        /// </summary>
        /// <param name="internalClient"></param>
        /// <param name="route"></param>
        public TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            // The route is the collection node's path.
            _internalClient = internalClient;
            _route = route;
            
        }
        
        /// <summary>
        /// Odata Select Method
        /// </summary>
        /// <param name="select"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Select(string select)
        {
            // Used by both Get and Post; the last value set wins.
            _select = select;
            return this;
        }
        
        /// <summary>
        /// Odata Expand Method
        /// </summary>
        /// <param name="expand"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Expand(string expand)
        {
            // Also used by both Get and Post.
            _expand = expand;
            return this;
        }
        
        /// <summary>
        /// Odata Filter Method
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Filter(string filter)
        {
            // Read only by Get; Post ignores it.
            _filter = filter;
            return this;
        }
        
        /// <summary>
        /// Odata OrderBy Method
        /// </summary>
        /// <param name="orderBy"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder OrderBy(string orderBy)
        {
            // Sent under the key "$orderBy", as written in Get, and read only by Get.
            _orderBy = orderBy;
            return this;
        }
        
        /// <summary>
        /// Odata Top Method
        /// </summary>
        /// <param name="top"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Top(int top)
        {
            // Stored as a nullable int, so never calling Top leaves null, which differs from
            // Top(0). Only Get uses it.
            _top = top;
            return this;
        }
        
        /// <summary>
        /// Odata Skip Method
        /// </summary>
        /// <param name="skip"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Skip(int skip)
        {
            // Same null-until-set rule as Top; for example, Top(20).Skip(40) puts 20 and 40 into
            // the Get query.
            _skip = skip;
            return this;
        }
        
        /// <summary>
        /// Odata Count Method
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeRequestBinder Count(bool count)
        {
            // Stored as a nullable bool, so an unset value stays null while Count(false) passes
            // false. Only Get uses it.
            _count = count;
            return this;
        }
        
        /// <summary>
        /// Post Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender Post(BriteNex.Client.Models.MappingGroup body)
        {
            string filePath = string.Empty;
            
            // Only $select and $expand are passed here; the filter, ordering, paging and count
            // settings do not reach the create request.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>
                    {
                        { "$select", _select },
                        { "$expand", _expand },
                        
                    }
                    
                );
    
            // The new group is sent as the body with the content type "application/json".
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + filePath, "1", false, body, "application/json",
                        false, false, null);
            
            // Returns the create sender; the request inside it is already fixed.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodePostRequestSender(_internalClient, req);
        }
        /// <summary>
        /// Get Request Sender
        /// </summary>
        /// <returns></returns>
        public ITenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender Get()
        {
            string filePath = string.Empty;
            
            // All seven options go in. Any option that was not set is passed as null, while
            // numbers and flags that were set are passed as boxed values.
            filePath = InternalBifrostClient.BuildQueryParams(
                	new Dictionary<string, object?>
                    {
                        { "$filter", _filter },
                        { "$select", _select },
                        { "$expand", _expand },
                        { "$orderBy", _orderBy },
                        { "$top", _top },
                        { "$skip", _skip },
                        { "$count", _count },
                        
                    }
                    
                );
    
            // Like the single-group GET, this passes true and "Jwks" as its last two arguments,
            // where Post passes false and null.
            var req = InternalBifrostClient.CreateRequest(HttpMethod.Get, _route + filePath, "1", false, default, default!, false, true, "Jwks");
			
            // Returns the list sender over the request built here.
            return new TenanciesTenancyIdPriverioApplicationsPriverioApplicationIdMappingGroupsNodeGetRequestSender(_internalClient, req);
        }
    }
}
