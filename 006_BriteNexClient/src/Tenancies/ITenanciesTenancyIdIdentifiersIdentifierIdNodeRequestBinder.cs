/*
 * Builds calls on one tenancy identifier. Six option methods return this binder for chaining, and
 * the chain ends in one of three senders. The Get and Patch senders both return a
 * TenancyIdentifier from ExecuteAsync, while the Delete sender returns a ResponseMessage.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Select(string select);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Expand(string expand);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder OrderBy(string orderBy);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Top(int top);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Skip(int skip);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeRequestBinder Count(bool count);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeGetRequestSender Get();
        /// <summary>
        /// Patch takes a TenancyIdentifiersPatchRequest body and returns a sender typed for PATCH,
        /// separate from the Get sender even though both return TenancyIdentifier.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodePatchRequestSender Patch(global::BriteNex.Client.Models.Requests.TenancyIdentifiersPatchRequest body);
        /// <summary>
        /// Delete takes no argument, unlike Patch, so no body is bound before the sender is
        /// returned.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersIdentifierIdNodeDeleteRequestSender Delete();
    }
}
