/*
 * Collection node for clusters in a tenancy's identity area. Request starts a list or create
 * chain, and the indexer selects one cluster.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityClustersNode
    {
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Request();

        /// <summary>
        /// Clusters are keyed by int, unlike identity applications, which use Guid.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersClusterIdNode this[int ClusterId] { get; }
    }
}
