using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode(RequestNode? parent, string objectType, InternalBifrostClient internalClient) : base(parent, "object-type", objectType)
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder(_client, GetPath());
        }
    }
}
