using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "pending-inbound")
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder(_client, GetPath());
        }
    }
}
