/*
 * Node for the fixed "relationships" segment below a cloud vault id. It has no children; its only
 * job is to hand its path and the shared client to a binder through Request(), which builds a GET
 * with optional query options.
 */
#nullable enable
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "relationships")
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// Each call returns a new binder, so option values set on one binder never carry over to
        /// another.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
