/*
 * Binder for the rules collection. Query setters chain and feed Get, and Post sends a Rule body to
 * create one.
 */
namespace BriteNex.Client.Tenancies
{
    using global::System.Net.Http;
    using BriteNex.Client.Models;
    using BriteNex.Client.Models.Responses;
    using BriteNex.Client.Options;

    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityRulesNodeRequestBinder
    {
        /// <summary>
        /// Each setter returns this binder interface, so calls chain in any order.
        /// </summary>
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Select(string select);
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Filter(string filter);
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Expand(string expand);
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder OrderBy(string orderBy);
        /// <summary>
        /// Top and Skip take plain ints, and this contract sets no bound on them.
        /// </summary>
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Top(int top);
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Skip(int skip);
        ITenanciesTenancyIdIdentityRulesNodeRequestBinder Count(bool count);
        /// <summary>
        /// Get yields the listing sender.
        /// </summary>
        ITenanciesTenancyIdIdentityRulesNodeGetRequestSender Get();
        /// <summary>
        /// Post takes a Rule body and returns a sender typed for creation.
        /// </summary>
        ITenanciesTenancyIdIdentityRulesNodePostRequestSender Post(Rule body);
    }
}
