/*
 * Stands for one version segment in the request path. The base RequestNode receives the parent,
 * the fixed name "version" and the caller's version string. Each read of the Content property
 * creates a new child node and passes this node as that child's parent, along with the shared
 * internal client.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public partial class TenanciesTenancyIdGcrsGcrIdVersionsVersionNode : global::BriteNex.Client.Models.RequestNode, BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionNode
    {
        private global::BriteNex.Client.InternalBifrostClient _internalClient;
        public TenanciesTenancyIdGcrsGcrIdVersionsVersionNode(global::BriteNex.Client.Models.RequestNode? parent, string version, InternalBifrostClient internalClient) : base(parent, "version", version)
        {
            _internalClient = internalClient;
        }
        
        public BriteNex.Client.Tenancies.ITenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode Content
        {
            get
            {
                return new BriteNex.Client.Tenancies.TenanciesTenancyIdGcrsGcrIdVersionsVersionContentNode(this, this._internalClient);
            }
        }
    }
}
