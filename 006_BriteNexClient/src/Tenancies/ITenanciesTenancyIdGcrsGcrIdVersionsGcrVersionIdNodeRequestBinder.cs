/*
 * Chainable builder for one Gcr version. Select, Expand, OrderBy, Top, Skip and Count each return
 * this binder, and Get(), Patch(GcrVersionsPatchRequest) or Delete() ends the chain with its own
 * sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder
    {
        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Select(string select);

        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Top(int top);

        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender Get();
        /// <summary>
        /// The patch body is bound here, so the Patch sender's ExecuteAsync needs no request
        /// argument.
        /// </summary>
        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.GcrVersionsPatchRequest body);
        ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeDeleteRequestSender Delete();
    }
}
