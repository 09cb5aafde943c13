using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "synchronize")
        {
            _client = internalClient;
        }


        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNode this[string Flow]
        {
            get { return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeFlowNode(this, Flow, _client); }
        }

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNodeRequestBinder(_client, GetPath());
        }
    }
}
