/*
 * Node for a single cluster, reached through the int indexer of the clusters node. Request is its
 * only member.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Requests;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;
    using global::BriteNex.Client.Tenancies;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityClustersClusterIdNode
    {
        ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Request();
    }
}
