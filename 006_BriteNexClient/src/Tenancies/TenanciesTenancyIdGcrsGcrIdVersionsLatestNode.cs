/*
 * Stands for the fixed "latest" path segment under a parent request node and opens requests
 * against it. The constructor gives the parent and the segment name to the base RequestNode.
 * Request() passes the base's GetPath() result and the shared internal client to a new binder.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdGcrsGcrIdVersionsLatestNode : global::BriteNex.Client.Models.RequestNode, BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNode
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdGcrsGcrIdVersionsLatestNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "latest")
        {
            _internalClient = internalClient;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder Request()
        {
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsLatestNodeRequestBinder(this._internalClient, this.GetPath());
        }
    }
}
