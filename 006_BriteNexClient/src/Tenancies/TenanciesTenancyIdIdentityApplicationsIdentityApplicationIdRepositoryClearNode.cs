using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "clear")
        {
            _client = internalClient;
        }


        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode this[string ObjectType]
        {
            get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode(this, ObjectType, _client); }
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearNodeRequestBinder(_client, GetPath());
        }
    }
}
