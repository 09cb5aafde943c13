/*
 * Intermediate node for the fixed "attributes" segment. It has no request of its own, only an
 * indexer that opens a child node for each attribute name, passing itself as parent and sharing
 * its client.
 */
#nullable enable
using System;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesNode : RequestNode, ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesNode
    {
        private readonly InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "attributes")
        {
            _internalClient = internalClient;
        }

        public ITenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNode this[string Attribute]
        {
            // Each access builds a new child object; nothing is cached, so two lookups with the
            // same name give two separate nodes built from the same arguments.
            get { return new TenanciesTenancyIdIdentityVaultClearIdxTypeAttributesAttributeNode(this, Attribute, this._internalClient); }
        }
    }
}
