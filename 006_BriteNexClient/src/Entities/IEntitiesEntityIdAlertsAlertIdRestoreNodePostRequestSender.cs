/*
 * Last step of the Restore chain: the Restore binder's Post() returns this sender. ExecuteAsync
 * resolves to an OrganizationAlert, and its Options and ServiceProvider are exposed next to it.
 */
using BriteNex.Client.Models;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsAlertIdRestoreNodePostRequestSender : IRequestSender
{
    Options.BifrostClientOptions Options { get; }

    global::System.IServiceProvider ServiceProvider { get; }

    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.OrganizationAlert> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Resolves to the HttpResponseMessage instead of a model, so the caller reads status and body
    /// itself.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
