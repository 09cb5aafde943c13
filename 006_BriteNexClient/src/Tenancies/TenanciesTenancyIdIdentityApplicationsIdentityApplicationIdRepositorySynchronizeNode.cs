using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositorySynchronizeNode
    {
        private readonly InternalBifrostClient _client;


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
