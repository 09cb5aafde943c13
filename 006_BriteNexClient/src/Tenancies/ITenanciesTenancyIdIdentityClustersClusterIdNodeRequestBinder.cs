/*
 * Binder for one cluster. It supports read, update and delete, but only Select and Expand as query
 * options.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Requests;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder
    {
        ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Select(string select);
        /// <summary>
        /// There is no Filter, OrderBy, Top, Skip or Count here, because those belong to the
        /// collection binder.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersClusterIdNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityClustersClusterIdNodeGetRequestSender Get();
        /// <summary>
        /// Patch takes a ClustersPatchRequest from the Requests models namespace, not a Cluster.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersClusterIdNodePatchRequestSender Patch(ClustersPatchRequest body);
        /// <summary>
        /// Delete takes no body and no arguments.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersClusterIdNodeDeleteRequestSender Delete();
    }
}
