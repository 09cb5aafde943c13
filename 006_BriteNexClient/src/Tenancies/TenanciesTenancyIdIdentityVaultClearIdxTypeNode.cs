/*
 * Node for one IDxType value in the clear branch, recorded under the label "idx-type". From here a
 * caller can index by a Guid cloud vault id, take the Attributes segment that has no vault id, or
 * call Request() to POST at this level. All three children share this node as parent and the one
 * client.
 */
#nullable enable
using System;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearIdxTypeNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearIdxTypeNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultClearIdxTypeNode(RequestNode? parent, global::BriteNex.Client.Enums.IDxType idxType, InternalBifrostClient internalClient) : base(parent, "idx-type", idxType)
        {
            _internalClient = internalClient;
        }

        /// <summary>
        /// System refers to the global alias declared above, so System.Guid always means the
        /// framework Guid even if a nearer name System exists.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNode this[System.Guid CloudVaultId]
        {
            get { return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdNode(this, CloudVaultId, this._internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesNode Attributes
        {
            get { return new TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesNode(this, this._internalClient); }
        }
        /// <summary>
        /// Each call builds a new binder from the path as it stands at that moment.
        /// </summary>
        public ITenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
