using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNode(RequestNode? parent, string flow, InternalBifrostClient internalClient) : base(parent, "flow", flow)
        {
            _client = internalClient;
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNodeRequestBinder(_client, GetPath());
        }
    }
}
