/*
 * Binder for the clusters collection. Chained query setters lead to Get for listing, and Post
 * sends a Cluster to create one.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityClustersNodeRequestBinder
    {
        /// <summary>
        /// Every setter returns this binder interface, so options can be chained in any order.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip are ints with no limits set by this contract.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityClustersNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get yields the listing sender.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersNodeGetRequestSender Get();
        /// <summary>
        /// Post takes a Cluster body, while updating a single cluster takes ClustersPatchRequest
        /// instead.
        /// </summary>
        ITenanciesTenancyIdIdentityClustersNodePostRequestSender Post(Cluster body);
    }
}
