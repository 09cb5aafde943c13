/*
 * Sends the TenancyDomain body passed to the collection binder's Post and yields a TenancyDomain
 * back. ExecuteRawAsync returns the HttpResponseMessage instead, and Options and ServiceProvider
 * are readable from the sender.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsNodePostRequestSender : global::BriteNex.Client.IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.TenancyDomain> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
