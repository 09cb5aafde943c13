using System;
using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;
using System.Collections.Generic;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder : ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder 
    {
        private readonly InternalBifrostClient _client;
        private readonly string _route;
        private string _objectId;
        private string _attribute;
        
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder(InternalBifrostClient internalClient, string route)
        {
            _client = internalClient;
            _route = route;
        }
        
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder ObjectId(string objectId)
        {
            _objectId = objectId;
            return this;
        }
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder Attribute(string attribute)
        {
            _attribute = attribute;
            return this;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodePostRequestSender Post()
        {
            var queryParams = string.Empty;
            
            queryParams = InternalBifrostClient.BuildQueryParams(new Dictionary<string, object?>
            {
                { "objectId", _objectId },
                { "attribute", _attribute }
            });
            
            var request = InternalBifrostClient.CreateRequest(HttpMethod.Post, _route + queryParams, "1", false, null, null, false, false, null);
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodePostRequestSender(_client, request);
        }
        

    }
}
