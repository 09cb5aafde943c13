/*
 * Sends the currency body given to the binder's Post and yields a TenancyCurrency. The sender
 * carries its Options and ServiceProvider.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdCurrenciesNodePostRequestSender : global::BriteNex.Client.IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.TenancyCurrency> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// Raw variant: the same send, returned as an HttpResponseMessage rather than a
        /// TenancyCurrency.
        /// </summary>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
