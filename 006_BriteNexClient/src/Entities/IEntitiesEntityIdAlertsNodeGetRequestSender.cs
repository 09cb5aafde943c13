/*
 * Sender that the Alerts binder's Get() returns. ExecuteAsync resolves to an
 * AlertsEntityGetAllResponse, and both execute methods take an optional cancellation token.
 */
using BriteNex.Client.Models.Responses;

namespace BriteNex.Client.Entities;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public interface IEntitiesEntityIdAlertsNodeGetRequestSender : IRequestSender
{
    Options.BifrostClientOptions Options { get; }

    global::System.IServiceProvider ServiceProvider { get; }

    global::System.Threading.Tasks.Task<global::BriteNex.Client.Models.Responses.AlertsEntityGetAllResponse> ExecuteAsync(global::System.Threading.CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Gives back the HttpResponseMessage rather than an AlertsEntityGetAllResponse, leaving status
    /// checks and parsing to the caller.
    /// </summary>
    global::System.Threading.Tasks.Task<global::System.Net.Http.HttpResponseMessage> ExecuteRawAsync(global::System.Threading.CancellationToken cancellationToken = default);
}
