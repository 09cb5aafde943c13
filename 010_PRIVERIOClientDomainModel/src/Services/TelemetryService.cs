/*
 * Turns UI and provider telemetry into events on an ITelemetryQueue and sends the queued batches
 * through an HTTP telemetry client. A Stateless state machine decides when the queue may send.
 * Start moves Idle into Active, which drops straight into Active_InProgress and turns sending on.
 * A failed batch turns sending off and goes to Active_TemporaryError, where a single-shot retry
 * timer fires Retry back to InProgress. Connectivity changes move between InProgress and
 * Active_Offline, and reaching the error threshold moves to PersistentError, which also stops
 * accepting events. SetupTelemetryClient supplies the policy limits, client settings and the ids
 * added to each sent event.
 */
using PRIVERIO.Client.Common.Options;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.DomainModel.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;
using PRIVERIO.Client.DomainModel.Services.Options;
using Renrolor.Huginn.Client.Models;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Extensions.Options;
using Stateless;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Timer = System.Timers.Timer;
using System.Timers;

namespace PRIVERIO.Client.DomainModel.Services;

public class TelemetryService : ITelemetryService, IProviderTelemetry, IUITelemetry
{
    private readonly ILog _logger;
    /// <summary>
    /// Triggers not permitted in the current state are logged and ignored through
    /// OnUnhandledTrigger instead of throwing.
    /// </summary>
    private readonly StateMachine<TelemetryServiceState, TelemetryServiceStateTrigger> _stateMachine;
    private readonly ITelemetryQueue _telemetryQueue;
    private readonly IHttpTelemetryClient _telemetryClient;
    private readonly IConnectivityHelper _connectivityHelper;
    private readonly Timer _retryTimer;
    /// <summary>
    /// Number of failed batches in a row that moves the service to PersistentError. A value of zero
    /// or one makes the first failure persistent.
    /// </summary>
    private readonly int _maxErrorCount;
    private readonly string _priverioVersion;
    private readonly object _lockObject = new object();

    // State (will be accessed via lock)
    private int _errorCount;
    /// <summary>
    /// Starts as online. It is stored on every connectivity change even when the matching trigger
    /// is ignored, so OnEnter_Active_InProgress can check the latest value.
    /// </summary>
    private bool _systemOnline = true;
    private string _userMachineDiscriminator = string.Empty;
    private string _priverioSessionId = string.Empty;
    private string _bifrostMappingGroupId = string.Empty;
    /// <summary>
    /// Filled by SetupTelemetryClient and read by SendProviderTelemetry to fill ProviderAppId.
    /// </summary>
    private Dictionary<string, string> _bifrostProviderAppIds = new();  // ProviderAppId -> azureAppId

    public TelemetryService(
        ILog logger,
        IHttpTelemetryClient httpTelemetryClient,
        IOptions<TelemetryServiceOptions> telemetryServiceOptions,
        IOptions<PriverioVersionOptions> priverioVersionOptions,
        IConnectivityHelper connectivityHelper,
        ITelemetryQueue telemetryQueue)
    {
        _logger = new LogWithContext(logger, new LogContext() { Category = "Telemetry" });
        _maxErrorCount = telemetryServiceOptions.Value.MaxErrorThreshold;
        _telemetryClient = httpTelemetryClient;
        _connectivityHelper = connectivityHelper;
        _priverioVersion = priverioVersionOptions.Value.PriverioVersion;
        _telemetryQueue = telemetryQueue;
        // The queue calls back into this service for each batch, which is how send failures reach
        // the state machine.
        _telemetryQueue.OnBatchReady = async args => await OnBatchReady(args);

        _stateMachine = new StateMachine<TelemetryServiceState, TelemetryServiceStateTrigger>(TelemetryServiceState.Idle);
        _stateMachine.OnTransitioned(OnTransitioned);
        _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

        _stateMachine.Configure(TelemetryServiceState.Idle)
            .Permit(TelemetryServiceStateTrigger.Start, TelemetryServiceState.Active);

        // Firing Start lands in Active_InProgress, so its entry action runs and sending turns on.
        _stateMachine.Configure(TelemetryServiceState.Active)
            .InitialTransition(TelemetryServiceState.Active_InProgress)
            .Permit(TelemetryServiceStateTrigger.Stop, TelemetryServiceState.Idle)
            .Permit(TelemetryServiceStateTrigger.PersistentErrorOccurred, TelemetryServiceState.PersistentError);

        // Leaving InProgress for any reason turns sending off. Errors and going offline are the
        // only ways to leave it within Active.
        _stateMachine.Configure(TelemetryServiceState.Active_InProgress)
            .SubstateOf(TelemetryServiceState.Active)
            .OnEntry(OnEnter_Active_InProgress)
            .OnExit(OnExit_Active_InProgress)
            .Permit(TelemetryServiceStateTrigger.TemporaryErrorOccurred, TelemetryServiceState.Active_TemporaryError)
            .Permit(TelemetryServiceStateTrigger.SystemOffline, TelemetryServiceState.Active_Offline);

        // From here only SystemOnline is permitted. Retry and error triggers that arrive here are
        // ignored.
        _stateMachine.Configure(TelemetryServiceState.Active_Offline)
            .SubstateOf(TelemetryServiceState.Active)
            .Permit(TelemetryServiceStateTrigger.SystemOnline, TelemetryServiceState.Active_InProgress);

        // The retry timer runs only while in this state. Leaving by Retry or Stop stops it.
        _stateMachine.Configure(TelemetryServiceState.Active_TemporaryError)
            .SubstateOf(TelemetryServiceState.Active)
            .OnEntry(OnEnterActive_TemporaryError)
            .OnExit(OnExitActive_TemporaryError)
            .Permit(TelemetryServiceStateTrigger.Retry, TelemetryServiceState.Active_InProgress);

        // Has no permitted triggers, so Start, Stop, Retry and connectivity changes are all
        // ignored once here.
        _stateMachine.Configure(TelemetryServiceState.PersistentError)
            .OnEntry(OnEnterPersistentError);

        // Single-shot, so each temporary error gives exactly one retry after RetryTimerTimeout.
        _retryTimer = new Timer(telemetryServiceOptions.Value.RetryTimerTimeout) { AutoReset = false };
        _retryTimer.Elapsed += OnRetryTimerElapsed;
        _connectivityHelper.OnConnectivityChange += OnConnectivityHelperOnConnectivityChange;
    }

    #region IMetricsAndProviderLogging

    public async Task StartAsync()
    {
        await _stateMachine.FireAsync(TelemetryServiceStateTrigger.Start);
    }

    /// <summary>
    /// Flushes before stopping, because leaving Active_InProgress turns sending off. The flush only
    /// sends if sending is currently on.
    /// </summary>
    public async Task StopAsync()
    {
        await _telemetryQueue.FlushAsync();
        await _stateMachine.FireAsync(TelemetryServiceStateTrigger.Stop);
    }

    #endregion

    #region State
    
    private void OnTransitioned(StateMachine<TelemetryServiceState, TelemetryServiceStateTrigger>.Transition transition)
    {
        _logger.WriteTrace($"TelemetryService transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
    }

    private void OnUnhandledTransition(TelemetryServiceState state, TelemetryServiceStateTrigger trigger)
    {
        _logger.WriteTrace($"TelemetryService ignoring transition from {state} via {trigger} because it is not allowed");
    }

    /// <summary>
    /// Select is deferred, so events are converted while the client enumerates the batch. Session,
    /// mapping group and machine ids are read at that moment and apply to the whole batch.
    /// </summary>
    private async Task OnBatchReady(IEnumerable<PriverioTelemetryEvent> priverioTelemetryBatch)
    {
        try
        {
            var huginnBatch = priverioTelemetryBatch
                .Select(e => new TelemetryEventV1()
                {
                    Method = e.Method,
                    RequestType = e.RequestType,
                    ResponseCode = e.ResponseCode,
                    ProviderAppId = e.ProviderAppId,
                    ProviderTenancyId = e.ProviderTenancyId,
                    RetryAttempt = e.RetryAttempt,
                    RetryAfterInSeconds = e.RetryAfterInSeconds,
                    Metadata = e.Metadata,
                    EndpointType = e.EndpointType,
                    BackendService = e.BackendService,
                    RequestCategory = e.RequestCategory.ToString(),
                    CategoryResourceId = e.CategoryResourceId,
                    SessionId = _priverioSessionId,
                    MappingGroupId = _bifrostMappingGroupId,
                    PriverioVersion = _priverioVersion,
                    UserMachineDiscriminator = _userMachineDiscriminator
                });

            await _telemetryClient.SendTelemetryBatchAsync(huginnBatch);

            lock (_lockObject)
            {
                // Any success clears the count, so only failures in a row lead to PersistentError.
                _errorCount = 0;
            }
        }
        catch (Exception e)
        {
            _logger.WriteDebug("Unable to send telemetry data due to '{0}'", args: e.Message);
            _logger.WriteTrace("Unable to send telemetry data with exception '{0}'", args: e.StackTrace ?? string.Empty);
            // Every failed batch counts toward the error threshold; a successful send resets the
            // count.
            OnError();
        }
    }

    /// <summary>
    /// Turns sending off first, so the queue's drain loop stops after this batch and unsent events
    /// stay queued. Then it counts the error. With a threshold of 3, failures one and two give
    /// TemporaryError and the third gives PersistentError. The FireAsync calls are not awaited.
    /// </summary>
    private void OnError()
    {
        lock (_lockObject)
        {
            _telemetryQueue.SetSendingEnabled(false);
            _errorCount++;

            if (_errorCount >= _maxErrorCount)
            {
                _logger.WriteError($"TelemetryService error threshold exceeded: {_errorCount} >= {_maxErrorCount}, PersistentError");
                _stateMachine.FireAsync(TelemetryServiceStateTrigger.PersistentErrorOccurred);
            }
            else
            {
                _logger.WriteDebug($"TelemetryService gets error report #{_errorCount}, TemporaryError");
                _stateMachine.FireAsync(TelemetryServiceStateTrigger.TemporaryErrorOccurred);
            }
        }
    }

    /// <summary>
    /// SystemOffline is permitted only from InProgress and SystemOnline only from Offline. From
    /// TemporaryError or Idle the trigger is ignored, but the stored flag still applies on the next
    /// entry to InProgress.
    /// </summary>
    private void OnConnectivityHelperOnConnectivityChange(object source, ConnectivityChangeEventArgs e)
    {
        lock (_lockObject)
        {
            _systemOnline = e.IsConnected;
            _logger.WriteDebug($"TelemetryService gets state: systemOnline={_systemOnline}");
            if (_systemOnline)
            {
                _stateMachine.FireAsync(TelemetryServiceStateTrigger.SystemOnline);
            }
            else
            {
                _stateMachine.FireAsync(TelemetryServiceStateTrigger.SystemOffline);
            }
        }
    }

    /// <summary>
    /// Covers entering InProgress by Start or Retry while offline. It moves straight on to
    /// Active_Offline and does not turn sending on.
    /// </summary>
    private void OnEnter_Active_InProgress()
    {
        lock (_lockObject)
        {
            if (!_systemOnline)
            {
                _stateMachine.FireAsync(TelemetryServiceStateTrigger.SystemOffline);
                return;
            }
        }

        // Turning sending on also starts a drain of whatever queued up in the meantime.
        _telemetryQueue.SetSendingEnabled(true);
    }

    private void OnExit_Active_InProgress()
    {
        _telemetryQueue.SetSendingEnabled(false);
    }

    private void OnRetryTimerElapsed(object sender, ElapsedEventArgs e)
    {
        _logger.WriteDebug("TelemetryService retry timer is elapsed");
        _stateMachine.FireAsync(TelemetryServiceStateTrigger.Retry);
    }

    private void OnEnterActive_TemporaryError()
    {
        _retryTimer.Start();
    }

    private void OnExitActive_TemporaryError()
    {
        _retryTimer.Stop();
    }

    /// <summary>
    /// Both switches are turned off, so new events are dropped and queued ones are never sent.
    /// </summary>
    private void OnEnterPersistentError()
    {
        _telemetryQueue.SetSendingEnabled(false);
        _telemetryQueue.SetQueueEnabled(false);
    }

    #endregion

    #region ITelemetryReporter

    /// <summary>
    /// UI events have no provider context, so provider fields are blank and retry values are zero.
    /// Any failure is logged and swallowed, so reporting never throws to the caller.
    /// </summary>
    public void SendUITelemetry(UITelemetryEvent uiTelemetryEvent)
    {
        try
        {
            var message = new PriverioTelemetryEvent()
            {
                Method = uiTelemetryEvent.Method,
                RequestType = uiTelemetryEvent.RequestType,
                ResponseCode = uiTelemetryEvent.ResponseCode,
                ProviderAppId = string.Empty,
                ProviderTenancyId = string.Empty,
                RetryAttempt = 0,
                RetryAfterInSeconds = 0,
                Metadata = string.Empty,
                EndpointType = uiTelemetryEvent.EndpointType,
                BackendService = uiTelemetryEvent.BackendService,
                RequestCategory = uiTelemetryEvent.RequestCategory,
                CategoryResourceId = string.Empty,
            };
            
            _telemetryQueue.AddToQueue(message);
        }
        catch (Exception e)
        {
            _logger.WriteDebug("Unable to add telemetry data to queue due to '{0}'", args: e.Message);
            _logger.WriteTrace("Unable to add telemetry data to queue due with exception '{0}'", args: e.StackTrace ?? string.Empty);
        }
    }

    public void SendProviderTelemetry(GrpcHttpTelemetryEvent grpcHttpTelemetryEvent)
    {
        try
        {
            // A provider not registered by SetupTelemetryClient gets an empty ProviderAppId. A
            // null ProviderId throws here and is caught below.
            _bifrostProviderAppIds.TryGetValue(grpcHttpTelemetryEvent.ProviderId, out string? providerAppId);

            var message = new PriverioTelemetryEvent()
            {
                Method = grpcHttpTelemetryEvent.Method,
                RequestType = grpcHttpTelemetryEvent.RequestType,
                ResponseCode = grpcHttpTelemetryEvent.ResponseCode,
                ProviderAppId = providerAppId ?? string.Empty,
                ProviderTenancyId = grpcHttpTelemetryEvent.ProviderTenancyId,
                RetryAttempt = grpcHttpTelemetryEvent.RetryAttempt,
                RetryAfterInSeconds = grpcHttpTelemetryEvent.RetryAfterInSeconds,
                Metadata = grpcHttpTelemetryEvent.Metadata,
                EndpointType = grpcHttpTelemetryEvent.EndpointType,
                BackendService = grpcHttpTelemetryEvent.BackendService,
                RequestCategory = grpcHttpTelemetryEvent.RequestCategory.ToString(),
                CategoryResourceId = grpcHttpTelemetryEvent.CategoryResourceId,
            };

            _telemetryQueue.AddToQueue(message);
        }
        catch (Exception e)
        {
            _logger.WriteDebug("Unable to add telemetry data to queue due to '{0}'", args: e.Message);
            _logger.WriteTrace("Unable to add telemetry data to queue with exception '{0}'", args: e.StackTrace ?? string.Empty);
        }
    }

    #endregion

    #region Startup

    /// <summary>
    /// Depends on backend
    /// </summary>
    public void SetupTelemetryClient(StartupPolicy startupPolicy, MappingGroup mappingGroup, string authenticationIdToken, string userMachineDiscriminator, string sessionId)
    {
        if (mappingGroup.TelemetryPolicy == null)
        {
            _logger.WriteWarning("Mapping group does not contain telemetry policy");

            _telemetryQueue.SetQueueEnabled(false);
            _telemetryQueue.SetSendingEnabled(false);
            return;
        }

        if (!mappingGroup.TelemetryPolicy.PolicyData.Data.IsTelemetryEnabled)
        {
            _logger.WriteDebug("Telemetry is disabled by policy");
            _telemetryQueue.SetQueueEnabled(false);
            _telemetryQueue.SetSendingEnabled(false);
            return;
        }

        if (string.IsNullOrEmpty(mappingGroup.TelemetryPolicy.PolicyData.Data.TelemetryUrl))
        {
            _logger.WriteWarning("Telemetry is enabled by policy but a telemetry URL is not specified");
            _telemetryQueue.SetQueueEnabled(false);
            _telemetryQueue.SetSendingEnabled(false);
            return;
        }

        _logger.WriteDebug("Telemetry is enabled by policy");

        _telemetryQueue.SetQueueEnabled(true);
        _telemetryQueue.BatchSize = mappingGroup.TelemetryPolicy.PolicyData.Data.BatchSize;
        // The policy gives the period in seconds. A zero period means partial batches go out only
        // on flush.
        _telemetryQueue.ReportingPeriod = TimeSpan.FromSeconds(mappingGroup.TelemetryPolicy.PolicyData.Data.ReportingPeriod);

        _bifrostMappingGroupId = mappingGroup.Id.ToString();
        _userMachineDiscriminator = userMachineDiscriminator;
        _priverioSessionId = sessionId;
     
        foreach (var provider in startupPolicy.Providers)
        {
            // Entries are keyed by provider application id and overwritten on repeat calls.
            // Entries from earlier calls that are not in this policy remain.
            _bifrostProviderAppIds[provider.ApplicationId.ToString()] = provider.ProviderSettings.Data.AzureAppId.ToString() ?? string.Empty;
        }

        _telemetryClient.SetupClient(mappingGroup.TelemetryPolicy.PolicyData.Data.TelemetryUrl, authenticationIdToken, startupPolicy.TenancyId);

        _logger.WriteDebug("Telemetry client set up with: URL={0}, BatchSize={1}, ReportingPeriod={2}",
            args: [mappingGroup.TelemetryPolicy.PolicyData.Data.TelemetryUrl,
            _telemetryQueue.BatchSize,
            _telemetryQueue.ReportingPeriod]);
    }

    /// <summary>
    /// Passes the token straight to the HTTP client without touching queue or state.
    /// </summary>
    public void SetMsalToken(string msalToken)
    {
        _telemetryClient.SetMsalToken(msalToken);
    }

    #endregion
}
