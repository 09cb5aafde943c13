/*
 * Leaf node for one attribute name under the attributes segment. The constructor hands the parent,
 * the label "attribute" and the given value to RequestNode, and Request() turns this node's path
 * into a binder that builds the POST.
 */
#nullable enable
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNode(RequestNode? parent, string attribute, InternalBifrostClient internalClient) : base(parent, "attribute", attribute)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodeRequestBinder Request()
        {
            // The binder receives the path string as it stands at this call and keeps no reference
            // back to this node.
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
