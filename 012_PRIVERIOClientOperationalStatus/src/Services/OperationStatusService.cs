/*
 * Acts as the front the client uses: it re-raises the two state handlers' events as its own and
 * passes start, stop and override calls through. It starts polling through the polling service
 * directly, while the handlers only react to that service's poll events. The events raised here
 * therefore follow each poll after the handlers have filtered out repeated values.
 */
using PRIVERIO.Client.OperationalStatus.Interfaces;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.OperationalStatus.Services;

public class OperationStatusService : IOperationStatusService
{
    private readonly ILog _logger;
    private readonly IOperationalLevelStateHandler _operationalLevelStateHandler;
    private readonly IHasNotificationStateHandler _hasNotificationStateHandler;
    private readonly IPollingService _pollingService;

    public event EventHandler? OperationLevelSuspend;
    public event EventHandler? OperationLevelNormal;
    public event EventHandler? HasNotificationsDisabled;
    public event EventHandler? HasNotificationsEnabled;

    public OperationStatusService(IPollingService pollingService, IOperationalLevelStateHandler operationalLevelStateHandler, IHasNotificationStateHandler hasNotificationStateHandler, ILog logger)
    {
        _logger = new LogWithContext(logger, new LogContext { Category = "Operational" });
        _operationalLevelStateHandler = operationalLevelStateHandler;
        _hasNotificationStateHandler = hasNotificationStateHandler;
        _pollingService = pollingService;

        // Forwarding passes the handler as sender, so subscribers see the handler rather than this
        // service in the sender argument.
        _operationalLevelStateHandler.OperationLevelNormal += (s, o) => OperationLevelNormal?.Invoke(s, o);
        _operationalLevelStateHandler.OperationLevelSuspend += (s, o) => OperationLevelSuspend?.Invoke(s, o);
        _hasNotificationStateHandler.HasNotificationsEnabled += (s, o) => HasNotificationsEnabled?.Invoke(s, o);
        _hasNotificationStateHandler.HasNotificationsDisabled += (s, o) => HasNotificationsDisabled?.Invoke(s, o);
    }

    /// <summary>
    /// Polls once and then starts the interval timer, so the first state events can fire before
    /// this returns.
    /// </summary>
    public async Task StartAsync(Guid tenancyId, Guid applicationId)
    {
        await _pollingService.StartAsync(tenancyId, applicationId);
    }

    /// <summary>
    /// Stops both polling timers; the state handlers keep their last state.
    /// </summary>
    public void Stop()
    {
        _pollingService.Stop();
    }

    public void EnableOperationalLevelOverride()
    {
        _logger.WriteDebug("OperationStatusService, enable override operational level called");
        _operationalLevelStateHandler.EnableOverride();
    }

    public void DisableOperationalLevelOverride()
    {
        _logger.WriteDebug("OperationStatusService, disable override operational level called");
        _operationalLevelStateHandler.DisableOverride();
    }
}
