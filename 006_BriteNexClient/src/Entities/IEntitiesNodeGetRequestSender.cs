/*
 * Sender that the collection binder's Get() returns, after any query options. ExecuteAsync
 * resolves to an EntitiesGetAllResponse, and ExecuteRawAsync resolves to the HttpResponseMessage.
 */
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesNodeGetRequestSender : IRequestSender
{
    Options.BifrostClientOptions Options { get; }

    global::System.IServiceProvider ServiceProvider { get; }

    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.EntitiesGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gives back the HttpResponseMessage itself, leaving status checks and parsing to the caller.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
