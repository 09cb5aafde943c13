/*
 * Sender that the entity binder's Get() returns, after any Select or Expand calls. ExecuteAsync
 * resolves to a single Entity, and both execute methods accept a cancellation token.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdNodeGetRequestSender : IRequestSender
{
    Options.BifrostClientOptions Options { get; }

    global::System.IServiceProvider ServiceProvider { get; }

    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Entity> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Resolves to the HttpResponseMessage instead of an Entity.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
