/*
 * Leaf node for one attribute name below a cloud vault id. It passes its parent, the label
 * "attribute" and the value to RequestNode, and Request() hands this node's path to a binder that
 * builds the POST.
 */
#nullable enable
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNode
    {
        private readonly InternalBifrostClient _internalClient;
        /// <summary>
        /// The constructor does no checking of its own on attribute; the string goes to RequestNode
        /// as given.
        /// </summary>
        public TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNode(RequestNode? parent, string attribute, InternalBifrostClient internalClient) : base(parent, "attribute", attribute)
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodeRequestBinder Request()
        {
            return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNodeRequestBinder(_internalClient, this.GetPath());
        }
    }
}
