using System.Net.Http;
using BriteNex.Client.Models;
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Tenancies
{
    [System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNode
    {
        private readonly InternalBifrostClient _client;

        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryClearObjectTypeNodeRequestBinder(_client, GetPath());
        }
    }
}
