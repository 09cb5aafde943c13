/*
 * Chainable builder for one domain. Each option method returns the same binder, and the chain
 * closes with Get(), Patch(body) or Delete(), each handing back a sender of its own type.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder
    {
        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Select(string select);

        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Top(int top);

        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdDomainsDomainIdNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdDomainsDomainIdNodeGetRequestSender Get();
        ITenanciesTenancyIdDomainsDomainIdNodePatchRequestSender Patch(BriteNex.Client.Models.Requests.TenancyDomainsPatchRequest body);
        /// <summary>
        /// Delete takes no body, unlike Patch, so its sender needs only a cancellation token to
        /// execute.
        /// </summary>
        ITenanciesTenancyIdDomainsDomainIdNodeDeleteRequestSender Delete();
    }
}
