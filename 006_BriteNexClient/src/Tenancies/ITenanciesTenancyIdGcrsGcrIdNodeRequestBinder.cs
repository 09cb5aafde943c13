/*
 * Chainable builder for one Gcr. Select, Expand, OrderBy, Top, Skip and Count return this binder,
 * and Get(), Patch(GcrsPatchRequest) or Delete() ends the chain with its matching sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder
    {
        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Select(string select);

        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Top(int top);

        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdGcrsGcrIdNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdGcrsGcrIdNodeGetRequestSender Get();
        ITenanciesTenancyIdGcrsGcrIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.GcrsPatchRequest body);
        /// <summary>
        /// Delete takes no body, so its sender is ready to execute with only a cancellation token.
        /// </summary>
        ITenanciesTenancyIdGcrsGcrIdNodeDeleteRequestSender Delete();
    }
}
