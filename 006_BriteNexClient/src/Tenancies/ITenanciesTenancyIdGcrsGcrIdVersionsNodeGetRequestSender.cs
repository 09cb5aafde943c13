/*
 * Ends a read of a Gcr's versions collection. ExecuteAsync yields a
 * GcrVersionsTenanciesGetAllResponse and ExecuteRawAsync the HttpResponseMessage. Options and
 * ServiceProvider are readable, and the cancellation token defaults to none.
 */
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdGcrsGcrIdVersionsNodeGetRequestSender : global::BriteNex.Client.IRequestSender
    {
        BriteNex.Client.Options.BifrostClientOptions Options
        {
            get;
        }
        global::System.IServiceProvider ServiceProvider
        {
            get;
        }
        global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.GcrVersionsTenanciesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);

        global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
    }
}
