/*
 * Stands for the fixed "content" path segment below a parent node; VersionNode creates it with
 * itself as that parent. Request() builds a binder from the base's GetPath() result and the shared
 * internal client.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode : global::BriteNex.Client.Models.RequestNode, BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "content")
        {
            _internalClient = internalClient;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder Request()
        {
            return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNodeRequestBinder(this._internalClient, this.GetPath());
        }
    }
}
