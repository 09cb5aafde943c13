/*
 * Stands for the "identifiers" segment and leads either to one identifier by Guid or to requests
 * on the whole collection. The indexer builds a new identifier node, with this node as its parent,
 * each time it is used. Request() opens a binder on GetPath() using the shared internal client.
 */
namespace BriteNex.Client.Tenancies
{
    using System = global::System;
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentifiersNode : global::BriteNex.Client.Models.RequestNode, BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNode
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentifiersNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "identifiers")
        {
            _internalClient = internalClient;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNode this[System.Guid IdentifierId]
        {
            get
            {
                // Nothing is cached, so indexing twice with the same Guid yields two separate node
                // objects.
                return new BriteNex.Client.Tenancies.TenanciesTenancyIdIdentifiersIdentifierIdNode(this, IdentifierId, this._internalClient);
            }
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Request()
        {
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdIdentifiersNodeRequestBinder(this._internalClient, this.GetPath());
        }
    }
}
