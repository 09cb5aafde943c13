/*
 * Runs the domains collection read from the binder's Get(). ExecuteAsync yields a
 * TenancyDomainsGetAllResponse and ExecuteRawAsync the HttpResponseMessage.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdDomainsNodeGetRequestSender : global::BriteNex.Client.IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.TenancyDomainsGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        /// <summary>
        /// This is the same request as ExecuteAsync, and only the return shape differs. The
        /// optional token defaults to CancellationToken.None.
        /// </summary>
        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
