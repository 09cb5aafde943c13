/*
 * Top node of the clear branch, recorded with the fixed label "clear". Its indexer moves down to
 * an IDxType child, and Request() builds a POST for the clear route itself. Both pass the shared
 * client along.
 */
#nullable enable
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultClearNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "clear")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultClearIdxTypeNode this[BriteNex.Client.Enums.IDxType IdxType]
        {
            // A new child is built on every index access, with this node as its parent.
            get { return new TenanciesTenancyIdIdentityVaultClearIdxTypeNode(this, IdxType, this._internalClient); }
        }
        public ITenanciesTenancyIdIdentityVaultClearNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultClearNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
