using BriteNex.Client.Options;
using System.CodeDom.Compiler;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    #region Nodes

    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode : RequestNode, ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode
    {
        private readonly InternalBifrostClient _client;
        public TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "relationships")
        {
            _client = internalClient;
        }

        /// <summary>GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/relationships/pendingExport</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNode PendingExport => new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingExportNode(this, _client);
        /// <summary>GET /tenancies/{tenancyId}/identityApplications/{identityApplicationId}/repository/{objectType}/{objectId}/relationships/pendingInbound</summary>
        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode PendingInbound => new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsPendingInboundNode(this, _client);


        public ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityApplicationsIdentityApplicationIdRepositoryObjectTypeObjectIdRelationshipsNodeRequestBinder(_client, GetPath());
        }
    }

    #endregion
}
