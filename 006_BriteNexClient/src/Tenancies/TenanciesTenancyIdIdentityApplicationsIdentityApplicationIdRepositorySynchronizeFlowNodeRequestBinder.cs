using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder 
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }
        

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodePostRequestSender Post(BriteNex.Client.Models.IdxFullDeltaSynchronizationFlow body)
        {
            var queryParams = string.Empty;
            
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
            });
            
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, body, "application/json", false, false, null);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodePostRequestSender(_client, request);
        }
        

    }
}
