/*
 * Builds calls on a tenancy's identifiers collection, using the same six chainable option methods
 * as the other collection binders. Get yields a sender that returns
 * TenancyIdentifiersGetAllResponse.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentifiersNodeRequestBinder
    {
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Select(string select);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Expand(string expand);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder OrderBy(string orderBy);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Top(int top);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Skip(int skip);

        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeRequestBinder Count(bool count);
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodeGetRequestSender Get();
        /// <summary>
        /// Post takes a TenancyIdentifier model as its body rather than a separate request type,
        /// and its sender also returns a TenancyIdentifier.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentifiersNodePostRequestSender Post(global::BriteNex.Client.Models.TenancyIdentifier body);
    }
}
