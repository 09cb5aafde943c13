/*
 * Intermediate node for the "attributes" segment below a cloud vault id. It offers no request at
 * this level; its indexer makes one child node per attribute name, with this node as parent and
 * the same client passed on.
 */
#nullable enable
using System;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "attributes")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNode this[string Attribute]
        {
            // A fresh child is built on every access, so nothing is cached between lookups.
            get { return new TenanciesTenancyIdIdentityVaultClearIdxTypeCloudVaultIdAttributesAttributeNode(this, Attribute, this._internalClient); }
        }
    }
}
