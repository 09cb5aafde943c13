/*
 * Chainable builder for a currencies collection call. Each option method returns the same binder,
 * and Get() or Post(body) ends the chain with a sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdCurrenciesNodeRequestBinder
    {
        ITenanciesTenancyIdCurrenciesNodeRequestBinder Select(string select);

        ITenanciesTenancyIdCurrenciesNodeRequestBinder Expand(string expand);

        ITenanciesTenancyIdCurrenciesNodeRequestBinder Filter(string filter);

        ITenanciesTenancyIdCurrenciesNodeRequestBinder OrderBy(string orderBy);

        ITenanciesTenancyIdCurrenciesNodeRequestBinder Top(int top);

        ITenanciesTenancyIdCurrenciesNodeRequestBinder Skip(int skip);

        ITenanciesTenancyIdCurrenciesNodeRequestBinder Count(bool count);

        ITenanciesTenancyIdCurrenciesNodeGetRequestSender Get();
        /// <summary>
        /// The body is taken here, so the Post sender's execute methods need no argument beyond a
        /// cancellation token.
        /// </summary>
        ITenanciesTenancyIdCurrenciesNodePostRequestSender Post(BriteNex.Client.Models.TenancyCurrency body);
    }
}
