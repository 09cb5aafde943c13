using System.CodeDom.Compiler;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Models.Requests;

namespace Renrolor.Huginn.Client.Tenancies
{
    /// <summary>Typed operations available at /tenancies/{tenancyId}/priverio/provider/events.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioProviderEventsNode
    {
        /// <summary>Configures and creates a request.</summary>
        ITenanciesTenancyIdPriverioProviderEventsNodeRequestBinder Request();
    }

    /// <summary>Request binder for /tenancies/{tenancyId}/priverio/provider/events.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioProviderEventsNodeRequestBinder
    {
        /// <summary>Creates a POST request.</summary>
        ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSender Post(TelemetryEventsPostRequest body);

        /// <summary>Creates a POST request for API version 2.</summary>
        ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2 PostV2(TelemetryEventsPostRequest body);
    }

    /// <summary>Request sender for POST /tenancies/{tenancyId}/priverio/provider/events.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSender : IRequestSender
    {
        Renrolor.Huginn.Client.Options.HuginnClientOptions Options { get; }

        IServiceProvider ServiceProvider { get; }

        /// <summary>Executes the request; a failure status throws the matching Lanlalor exception.</summary>
        Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default);

        /// <summary>Executes the request and returns the raw HTTP response, whatever its status.</summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>Request sender for POST /v2/tenancies/{tenancyId}/priverio/provider/events.</summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdPriverioProviderEventsNodePostRequestSenderV2 : IRequestSender
    {
        Renrolor.Huginn.Client.Options.HuginnClientOptions Options { get; }

        IServiceProvider ServiceProvider { get; }

        /// <summary>Executes the request; a failure status throws the matching Lanlalor exception.</summary>
        Task<ResponseMessage> ExecuteAsync(CancellationToken cancellationToken = default);

        /// <summary>Executes the request and returns the raw HTTP response, whatever its status.</summary>
        Task<HttpResponseMessage> ExecuteRawAsync(CancellationToken cancellationToken = default);
    }
}
