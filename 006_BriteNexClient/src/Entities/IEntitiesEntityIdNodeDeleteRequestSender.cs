/*
 * Sender that the entity binder's Delete() returns. ExecuteAsync resolves to a ResponseMessage
 * rather than an Entity, and it takes only an optional cancellation token.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdNodeDeleteRequestSender : IRequestSender
{
    Options.BifrostClientOptions Options { get; }

    global::System.IServiceProvider ServiceProvider { get; }

    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.ResponseMessage> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Resolves to the HttpResponseMessage, for callers that need the status or headers directly.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
