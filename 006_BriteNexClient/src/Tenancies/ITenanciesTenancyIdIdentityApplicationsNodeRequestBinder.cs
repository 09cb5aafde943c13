/*
 * Binder for the identity applications collection. Chained query setters feed Get, while Post
 * sends an IdentityApplication body to create one.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder
    {
        /// <summary>
        /// Each setter returns this binder interface, so query options can be chained before Get is
        /// called.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take ints with no bound given here.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityApplicationsNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get yields the listing sender.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsNodeGetRequestSender Get();
        /// <summary>
        /// Post yields a different sender type from Get, and whether query setters called earlier
        /// affect it is not stated by this contract.
        /// </summary>
        ITenanciesTenancyIdIdentityApplicationsNodePostRequestSender Post(IdentityApplication body);
    }
}
