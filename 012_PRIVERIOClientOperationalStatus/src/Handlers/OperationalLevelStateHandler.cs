/*
 * Turns polled operation levels into OperationLevelNormal and OperationLevelSuspend events,
 * raising each only when the state changes, and adds a manual override that holds the client in
 * Normal. A Stateless machine starts in Unknown; Normal ignores repeated Normal triggers and
 * Suspended ignores repeated Suspend triggers. While the override flag is set, the guard on Normal
 * blocks the Suspend trigger, so a polled Suspended value is refused and only logged.
 * EnableOverride sets the flag and forces Normal; DisableOverride clears it and requests a fresh
 * poll so the real level applies again.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.OperationalStatus.Enums;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using Stateless;

namespace PRIVERIO.Client.OperationalStatus.Handlers;

public class OperationalLevelStateHandler : IOperationalLevelStateHandler
{
    private readonly ILog _logger;
    private readonly IPollingService _pollingService;
    /// <summary>
    /// When true, the guard in Normal blocks TriggerSuspend; EnableOverride sets it and
    /// DisableOverride clears it.
    /// </summary>
    private bool _isIgnoreSuspendedMode;

    public event EventHandler? OperationLevelSuspend;
    public event EventHandler? OperationLevelNormal;

    private readonly StateMachine<OperationalLevelState, OperationalLevelStateTrigger> _stateMachine =
        new(OperationalLevelState.Unknown);

    public OperationalLevelStateHandler(IPollingService pollingService, ILog logger)
    {
        _logger = new LogWithContext(logger, new LogContext { Category = "Operational" });
        _pollingService = pollingService;

        _stateMachine.OnTransitioned(OnTransitioned);
        _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

        _stateMachine.Configure(OperationalLevelState.Unknown)
            .Permit(OperationalLevelStateTrigger.TriggerNormal, OperationalLevelState.Normal)
            .Permit(OperationalLevelStateTrigger.TriggerSuspend, OperationalLevelState.Suspended);

        // Example: with the override on, a poll returning Suspended fires TriggerSuspend here, the
        // guard is false, and the machine stays in Normal with only a trace log from
        // OnUnhandledTransition.
        _stateMachine.Configure(OperationalLevelState.Normal)
            .OnEntry(OnEnterNormal)
            .PermitIf(OperationalLevelStateTrigger.TriggerSuspend, OperationalLevelState.Suspended, () => _isIgnoreSuspendedMode == false)
            .Ignore(OperationalLevelStateTrigger.TriggerNormal);

        _stateMachine.Configure(OperationalLevelState.Suspended)
            .OnEntry(OnEnterSuspended)
            .Permit(OperationalLevelStateTrigger.TriggerNormal, OperationalLevelState.Normal)
            .Ignore(OperationalLevelStateTrigger.TriggerSuspend);

        _pollingService.OperationLevelPoll += OnPollingServiceOperationLevelPoll;
    }

    private void OnPollingServiceOperationLevelPoll(object? sender, OperationLevelEnum operationLevel)
    {
        switch (operationLevel)
        {
            case OperationLevelEnum.Normal:
                _stateMachine.FireAsync(OperationalLevelStateTrigger.TriggerNormal);
                break;
            case OperationLevelEnum.Suspended:
                _stateMachine.FireAsync(OperationalLevelStateTrigger.TriggerSuspend);
                break;
        }
    }

    private void OnTransitioned(StateMachine<OperationalLevelState, OperationalLevelStateTrigger>.Transition transition)
    {
        _logger.WriteTrace($"OperationalLevelStateHandler transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
    }

    private void OnUnhandledTransition(OperationalLevelState state, OperationalLevelStateTrigger trigger)
    {
        _logger.WriteTrace($"OperationalLevelStateHandler ignoring transition from {state} via {trigger} because it is not allowed");
    }

    /// <summary>
    /// Starts the polling service, which runs one poll before starting its interval timer.
    /// </summary>
    public async Task InitialiseAsync(Guid tenancyId, Guid applicationId)
    {
        await _pollingService.StartAsync(tenancyId, applicationId);
    }

    private void OnEnterNormal()
    {
        OperationLevelNormal?.Invoke(this, EventArgs.Empty);
    }

    private void OnEnterSuspended()
    {
        OperationLevelSuspend?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The flag is set before firing, so a Suspend poll arriving after entry into Normal is already
    /// blocked. From Unknown or Suspended this raises OperationLevelNormal; from Normal the trigger
    /// is ignored.
    /// </summary>
    public void EnableOverride()
    {
        _isIgnoreSuspendedMode = true;
        _stateMachine.FireAsync(OperationalLevelStateTrigger.TriggerNormal);
    }

    /// <summary>
    /// Clearing the flag does not leave Normal by itself; the fresh poll reports the current level,
    /// and a Suspended result then passes the guard.
    /// </summary>
    public void DisableOverride()
    {
        _isIgnoreSuspendedMode = false;
        _pollingService.PollAsync();
    }

    /// <summary>
    /// Raises OperationLevelNormal directly, outside the state machine, without changing its state.
    /// </summary>
    public void OnEnterSuspendedOverride()
    {
        OperationLevelNormal?.Invoke(this, EventArgs.Empty);
    }
}
