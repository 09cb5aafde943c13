using PRIVERIO.Client.DomainModel.Interfaces;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics;

namespace PRIVERIO.Client.DomainModel.Helpers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PRIVERIO.Generated.Config;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Options;
using WELTERIA.PRIVERIO.Logger;
using Welteria.ProxyDiscovery;
using System.Net.Http;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Helpers;
using PRIVERIO.Client.Common.Helpers;
using Renrolor.Huginn.Client.Batching;
using Renrolor.Huginn.Client.Models.Requests;

/// <summary>
/// Implementation of IHttpTelemetryClient that uses Huginn client for telemetry operations
/// </summary>
public class HuginnHttpTelemetryClient : IHttpTelemetryClient
{
    private IHuginnClient? _huginnClient;
    private readonly ILog _log;
    private readonly IConfig _config;
    private readonly IProxyWrapper? _proxyWrapper;
    private Guid? _tenancyId;
    private readonly ILicenceService _licenceService;
    private static readonly int VERSION = 2;


    /// <summary>
    /// Initializes a new instance of the HuginnHttpTelemetryClient class
    /// </summary>
    /// <param name="log">Logger instance</param>
    /// <param name="config">Configuration</param>
    /// <param name="licenceService"></param>
    /// <param name="proxyWrapper"></param>
    public HuginnHttpTelemetryClient(ILog log, IConfig config, ILicenceService licenceService, IProxyWrapper proxyWrapper)
    {
        _log = new LogWithContext(log, new LogContext { Category = "Telemetry" });
        _config = config;
        _licenceService = licenceService;
        _proxyWrapper = proxyWrapper;
    }

    /// <summary>
    /// Reuses an existing client: only non-empty token, licence and tenancy values are pushed to
    /// it, and the URL is ignored. A non-empty tenancy also replaces _tenancyId, so sends use the
    /// latest tenancy.
    /// </summary>
    public void SetupClient(string telemetryUrl, string authenticationIdToken, Guid tenancyId)
    {
        string licenceKey = _licenceService.GetLicenceKey();

        // If we already configured Huginn client in a previous run, we can reuse it with the new token
        if (_huginnClient != null)
        {
            if (!string.IsNullOrEmpty(authenticationIdToken))
            {
                _huginnClient.SetMsalToken(authenticationIdToken);
            }

            if (!string.IsNullOrEmpty(licenceKey))
            {
                // This call runs whenever a licence key exists, even when the token is empty.
                _huginnClient.SetMsalCredentials(authenticationIdToken, licenceKey);
            }

            if (tenancyId != Guid.Empty)
            {
                _huginnClient.SetTenancyId(tenancyId);
                _tenancyId = tenancyId;
            }

            return;
        }

        // Store a reference to the tenancyId
        _tenancyId = tenancyId;

        try
        {
            // Configure the Huginn client options
            var huginnOptions = new HuginnClientOptions
            {
                BaseUrl = telemetryUrl,
                UseSilentRefresh = true,
                Scope = "huginn",
                MsalToken = authenticationIdToken,
                MsalPriverioLicence = _licenceService.GetLicenceKey(),
                TenancyId = tenancyId,
                BifrostUrl = _config.ApiBaseUrl
            };

            // The options are flattened into key/value pairs under the "HuginnClient" section, so
            // AddHuginnClient can bind them from an in-memory configuration.
            var values = ConfigurationHelper.CreateConfiguration(huginnOptions, "HuginnClient");

            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(values)
                .Build();

            // A private container is built just for this client. It is never disposed and lives as
            // long as the resolved client.
            var serviceCollection = new ServiceCollection();
            serviceCollection.AddHuginnClient(configuration, _proxyWrapper);

            // Build the service provider
            var serviceProvider = serviceCollection.BuildServiceProvider();

            // Get the Huginn client from the service provider
            _huginnClient = serviceProvider.GetRequiredService<IHuginnClient>();
            // GetRequiredService throws rather than returning null, so this branch only guards a
            // null registration result.
            if (_huginnClient == null)
            {
                throw
                    new InvalidOperationException("Failed to get required Huginn service from service provider");
            }

            _log.WriteDebug("Huginn client setup with URL={0}", null, "SetupClient", telemetryUrl);
        }
        catch (Exception ex)
        {
            _log.WriteError("Failed to setup Huginn API client: {0}", null, "SetupClient", ex.Message);
            _log.WriteTrace("Failed to setup Huginn API client with exception '{0}'", null, "SetupClient",
                ex.StackTrace ?? string.Empty);
        }

        return;
    }

    /// <summary>
    /// Sends telemetry data to the consumed telemetry API endpoint
    /// </summary>
    /// <param name="telemetryEvent">The event to send</param>
    /// <returns>Task representing the asynchronous operation</returns>
    public async Task SendTelemetryAsync(TelemetryEventV1 telemetryEvent)
    {
        // Sending before a successful setup is a silent no-op rather than an error.
        if (_huginnClient == null || _tenancyId is null)
        {
            _log.WriteDebug("Huginn client has not been setup", null, "SendTelemetryAsync");
            return;
        }

        _log.WriteDebug("Huginn client will send 1 event to server", null, "SendTelemetryAsync");

        // Every event is wrapped with API version 2 to match the PostV2 endpoint.
        var sendEvent = new TelemetryEventsPostRequest(version: VERSION, telemetryEvent);

        // Align to APIv2
        await _huginnClient.Tenancies[_tenancyId.Value].Priverio.Provider.Events.Request()
            .PostV2(sendEvent).ExecuteRawAsync();
    }

    /// <summary>
    /// Sends multiple telemetry events in a batch to the consumed telemetry API endpoint
    /// </summary>
    /// <param name="telemetryEvents">Collection of telemetry events to send</param>
    /// <returns>Task representing the asynchronous operation</returns>
    public async Task SendTelemetryBatchAsync(IEnumerable<TelemetryEventV1> telemetryEvents)
    {
        // Check if the client has been initialized
        if (_huginnClient == null || _tenancyId is null)
        {
            _log.WriteDebug("Huginn client has not been setup", null, "SendTelemetryBatchAsync");
            return;
        }

        // Count() enumerates the sequence once here and the loop enumerates it again, so a lazy
        // source is evaluated twice.
        _log.WriteDebug($"Huginn client will send batch of {telemetryEvents.Count()} events to server", null,
            "SendTelemetryBatchAsync");

        var batch = _huginnClient.BatchRequest();
        // Requests are only queued here; nothing goes over the network until ExecuteAsync runs. An
        // empty sequence yields an empty batch.
        foreach (var telemetryEvent in telemetryEvents)
        {
            var sendEvent = new TelemetryEventsPostRequest(version: VERSION, telemetryEvent);
            batch.AddRequest(_huginnClient.Tenancies[_tenancyId.Value].Priverio.Provider.Events.Request().PostV2(sendEvent)
                .Request);
        }

        // Align to APIv2
        await batch.ExecuteAsync();
    }


    /// <summary>
    /// Sets the Msal token for authentication
    /// </summary>
    /// <param name="token">The Msal token</param>
    public void SetMsalToken(string token)
    {
        if (_huginnClient != null)
        {
            _huginnClient.SetMsalToken(token);
        }
    }
}
