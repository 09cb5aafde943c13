/*
 * Node for one Guid cloud vault id in the clear branch, recorded under the label "cloud-vault-id".
 * A caller can go deeper through Attributes or call Request() to build a POST for this level. Both
 * pass this node on, as parent or as a path, together with the shared client.
 */
#nullable enable
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNode(RequestNode? parent, Guid cloudVaultId, InternalBifrostClient internalClient) : base(parent, "cloud-vault-id", cloudVaultId)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesNode Attributes
        {
            // A new child object is made on each read of the property.
            get { return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesNode(this, this._internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
