using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodeRequestBinder 
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }
        

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodePostRequestSender Post(BriteNex.Client.Models.IdxFullDeltaSynchronization body)
        {
            var queryParams = string.Empty;
            
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json", false, false, null);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodePostRequestSender(_client, request);
        }
        

    }
}
