using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder 
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }
        

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender Post()
        {
            var queryParams = string.Empty;
            
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodePostRequestSender(_client, request);
        }
        

    }
}
