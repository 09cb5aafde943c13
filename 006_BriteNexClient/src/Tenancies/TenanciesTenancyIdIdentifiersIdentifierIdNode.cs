/*
 * Stands for one identifier, given by a Guid, under a parent node. The base RequestNode receives
 * the parent, the name "identifier-id" and the Guid. Restore creates a child node with this node
 * as its parent, and Request() opens a binder on this node's GetPath() result using the shared
 * internal client.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdIdentifiersIdentifierIdNode : global::BriteNex.Client.Models.RequestNode, BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNode
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdIdentifiersIdentifierIdNode(global::BriteNex.Client.Models.RequestNode? parent, Guid identifierId, InternalBifrostClient internalClient) : base(parent, "identifier-id", identifierId)
        {
            _internalClient = internalClient;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdRestoreNode Restore
        {
            get
            {
                // A new node is allocated on every access and nothing is cached, so two reads
                // return two distinct objects.
                return new BriteNex.Client.Tenancies.TenanciesTenancyIdIdentifiersIdentifierIdRestoreNode(this, this._internalClient);
            }
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Request()
        {
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder(this._internalClient, this.GetPath());
        }
    }
}
