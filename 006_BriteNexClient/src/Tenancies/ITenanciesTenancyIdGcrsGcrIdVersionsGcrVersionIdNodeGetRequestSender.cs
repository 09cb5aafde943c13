/*
 * Runs the read of one Gcr version from the binder's Get(). ExecuteAsync returns a GcrVersion and
 * ExecuteRawAsync the HttpResponseMessage, with an optional cancellation token. Options and
 * ServiceProvider are readable.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsGcrVersionIdNodeGetRequestSender : global::BriteNex.Client.IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.GcrVersion> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
