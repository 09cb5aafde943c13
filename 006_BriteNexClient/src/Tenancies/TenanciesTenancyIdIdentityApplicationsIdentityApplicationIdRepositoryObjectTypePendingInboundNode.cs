using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNode
    {
        private readonly InternalBifrostClient _client;

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypePendingInboundNodeRequestBinder(_client, GetPath());
        }
    }
}
