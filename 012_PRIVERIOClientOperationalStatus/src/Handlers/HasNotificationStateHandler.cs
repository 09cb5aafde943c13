/*
 * Turns the notifications-enabled value from each poll into HasNotificationsEnabled or
 * HasNotificationsDisabled events, raised only when the value changes. A Stateless machine starts
 * in Unknown, and the first poll moves it to Enabled or Disabled. Later polls that repeat the
 * current value are ignored, so subscribers see one event per change. The handler subscribes to
 * the polling service in its constructor, so it reacts to polls from the moment it is built.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.OperationalStatus.Enums;
using PRIVERIO.Client.OperationalStatus.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using Stateless;

namespace PRIVERIO.Client.OperationalStatus.Handlers;

public class HasNotificationStateHandler : IHasNotificationStateHandler
{
    private readonly ILog _logger;
    private readonly IPollingService _pollingService;

    public event EventHandler? HasNotificationsDisabled;
    public event EventHandler? HasNotificationsEnabled;

    /// <summary>
    /// Starts in Unknown, which has no entry action; leaving it raises the event for whichever
    /// state is entered.
    /// </summary>
    private readonly StateMachine<HasNotificationState, HasNotificationStateTrigger> _stateMachine =
        new(HasNotificationState.Unknown);

    public HasNotificationStateHandler(IPollingService pollingService, ILog logger)
    {
        _logger = new LogWithContext(logger, new LogContext { Category = "Operational" });
        _pollingService = pollingService;

        _stateMachine.OnTransitioned(OnTransitioned);
        // Replaces Stateless's default of throwing on a trigger that is not permitted with a trace
        // log.
        _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

        _stateMachine.Configure(HasNotificationState.Unknown)
            .Permit(HasNotificationStateTrigger.Enable, HasNotificationState.Enabled)
            .Permit(HasNotificationStateTrigger.Disable, HasNotificationState.Disabled);

        // Ignore makes a repeated Enable a no-op, so OnEnterEnabled does not run again and no
        // duplicate event is raised.
        _stateMachine.Configure(HasNotificationState.Enabled)
            .OnEntry(OnEnterEnabled)
            .Permit(HasNotificationStateTrigger.Disable, HasNotificationState.Disabled)
            .Ignore(HasNotificationStateTrigger.Enable);

        _stateMachine.Configure(HasNotificationState.Disabled)
            .OnEntry(OnEnterDisabled)
            .Permit(HasNotificationStateTrigger.Enable, HasNotificationState.Enabled)
            .Ignore(HasNotificationStateTrigger.Disable);

        // Subscribing after all states are configured means any trigger fired by a poll already
        // has a rule.
        _pollingService.NotificationsEnabledPoll += OnPollingServiceHasNotificationsEnabledPoll;
    }

    /// <summary>
    /// Maps the polled value to a trigger; values other than Enabled and Disabled fire nothing.
    /// </summary>
    private void OnPollingServiceHasNotificationsEnabledPoll(object? sender, NotificationsEnabledEnum e)
    {
        switch (e)
        {
            case NotificationsEnabledEnum.Enabled:
                _stateMachine.FireAsync(HasNotificationStateTrigger.Enable);
                break;
            case NotificationsEnabledEnum.Disabled:
                _stateMachine.FireAsync(HasNotificationStateTrigger.Disable);
                break;
        }
    }

    private void OnTransitioned(StateMachine<HasNotificationState, HasNotificationStateTrigger>.Transition transition)
    {
        _logger.WriteTrace($"HasNotificationStateHandler transition: {transition.Source} -> {transition.Destination} ({transition.Trigger})");
    }

    private void OnUnhandledTransition(HasNotificationState state, HasNotificationStateTrigger trigger)
    {
        _logger.WriteTrace($"HasNotificationStateHandler ignoring transition from {state} via {trigger} because it is not allowed");
    }

    /// <summary>
    /// Runs only on entry from Unknown or Disabled, so it fires once per change to enabled.
    /// </summary>
    private void OnEnterEnabled()
    {
        HasNotificationsEnabled?.Invoke(this, EventArgs.Empty);
    }

    private void OnEnterDisabled()
    {
        HasNotificationsDisabled?.Invoke(this, EventArgs.Empty);
    }
}
