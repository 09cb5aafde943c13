/*
 * Final step of a currencies collection read, reached through the binder's Get(). ExecuteAsync
 * yields a TenancyCurrenciesGetAllResponse, and the sender's Options and ServiceProvider are
 * exposed read-only.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdCurrenciesNodeGetRequestSender : global::BriteNex.Client.IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.TenancyCurrenciesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Returns the HttpResponseMessage for the same request instead of a model.
        /// </summary>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
