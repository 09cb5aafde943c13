/*
 * Keeps a client's authentication alive with a Stateless state machine. Authenticated stores the
 * expiry interval and moves to AuthenticationExpiryWait, whose timer fires AuthenticationExpired
 * and enters Authenticating, which awaits the supplied callback. A false or throwing callback
 * moves to AuthenticationFailedRetryWait, whose one-shot timer fires Authenticate to try again; a
 * successful one leaves the machine in Authenticating until Authenticated is called. Entry and
 * exit actions start and stop the two timers, so each timer runs only while its own state is
 * current. Stop returns to Idle from any state, and the lock guards only the interval shared
 * between Authenticated and the expiry entry action.
 */
using PRIVERIO.Client.DomainModel.Enums;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;
using Stateless;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace PRIVERIO.Client.DomainModel.Helpers
{
    public class AuthenticationHelper
    {
        private readonly ILog _log;
        /// <summary>
        /// Awaited on every entry into Authenticating; true counts as success, while false or an
        /// exception both count as failure.
        /// </summary>
        private readonly Func<Task<bool>> _authenticateCallback;
        /// <summary>
        /// One-shot wait between failed attempts; its interval is set once from config, and it is
        /// started on entry to and stopped on exit from AuthenticationFailedRetryWait.
        /// </summary>
        private readonly System.Timers.Timer _retryWaitTimer;
        /// <summary>
        /// One-shot timer whose interval is reloaded from _authenticationExpiryInterval each time
        /// AuthenticationExpiryWait is entered.
        /// </summary>
        private readonly System.Timers.Timer _authenticationExpiryTimer;
        private readonly System.Threading.Lock _lock = new();

        private readonly StateMachine<AuthenticationHelperState, AuthenticationHelperTrigger> _stateMachine;

        /// <summary>
        /// Written under _lock by Authenticated just before it fires the trigger that leads into
        /// AuthenticationExpiryWait, so on the shown paths the initial MaxValue is replaced before
        /// the timer reads it.
        /// </summary>
        private TimeSpan _authenticationExpiryInterval;

        public AuthenticationHelper(ILog log, IConfig config, Guid applicationId, Func<Task<bool>> authenticateCallback)
        {
            _log = new LogWithContext(log, new LogContext
            {
                Category = "Providers",
                Id = applicationId.ToString()
            });
            _authenticateCallback = authenticateCallback;

            // AutoReset false makes each timer fire once per Start, so waiting again requires
            // re-entering the state whose entry action starts it.
            _retryWaitTimer = new System.Timers.Timer(TimeSpan.FromSeconds(config.UiReauthenticationRetryIntervalSecs))
            {
                AutoReset = false
            };
            _retryWaitTimer.Elapsed += async (_, _) => await OnRetryWaitTimerElapsed();
            _authenticationExpiryTimer = new System.Timers.Timer
            {
                AutoReset = false
            };
            _authenticationExpiryTimer.Elapsed += async (_, _) => await OnAuthenticationExpiryTimerElapsed();
            _authenticationExpiryInterval = TimeSpan.MaxValue;

            _stateMachine = new StateMachine<AuthenticationHelperState, AuthenticationHelperTrigger>(AuthenticationHelperState.Idle);
            _stateMachine.OnTransitioned(OnTransitioned);
            // Triggers not configured for the current state are logged here instead of raising an
            // error.
            _stateMachine.OnUnhandledTrigger(OnUnhandledTransition);

            // Idle leaves only on Authenticated; reported errors are dropped while nothing is
            // authenticated.
            _stateMachine.Configure(AuthenticationHelperState.Idle)
                .Permit(AuthenticationHelperTrigger.Authenticated, AuthenticationHelperState.AuthenticationExpiryWait)
                .PermitReentry(AuthenticationHelperTrigger.Stop)
                .Ignore(AuthenticationHelperTrigger.AuthenticationErrorReported);

            // The only state in which a reported error forces reauthentication; reentry on
            // Authenticated runs exit then entry, stopping and restarting the expiry timer with
            // the new interval.
            _stateMachine.Configure(AuthenticationHelperState.AuthenticationExpiryWait)
                .Permit(AuthenticationHelperTrigger.AuthenticationExpired, AuthenticationHelperState.Authenticating)
                .Permit(AuthenticationHelperTrigger.AuthenticationErrorReported, AuthenticationHelperState.Authenticating)
                .Permit(AuthenticationHelperTrigger.Stop, AuthenticationHelperState.Idle)
                .PermitReentry(AuthenticationHelperTrigger.Authenticated)
                .OnEntryAsync(OnEntry_AuthenticationExpiryWait)
                .OnExitAsync(OnExit_AuthenticationExpiryWait);

            // Errors reported during an attempt are ignored, as an attempt is already running.
            _stateMachine.Configure(AuthenticationHelperState.Authenticating)
                .Permit(AuthenticationHelperTrigger.AuthenticationFailed, AuthenticationHelperState.AuthenticationFailedRetryWait)
                .Permit(AuthenticationHelperTrigger.Authenticated, AuthenticationHelperState.AuthenticationExpiryWait)
                .Permit(AuthenticationHelperTrigger.Stop, AuthenticationHelperState.Idle)
                .Ignore(AuthenticationHelperTrigger.AuthenticationErrorReported)
                .OnEntryAsync(OnEntry_Authenticating);

            // A late Authenticated call can end the retry wait early; either way the exit action
            // stops the retry timer.
            _stateMachine.Configure(AuthenticationHelperState.AuthenticationFailedRetryWait)
                .Permit(AuthenticationHelperTrigger.Authenticate, AuthenticationHelperState.Authenticating)
                .Permit(AuthenticationHelperTrigger.Authenticated, AuthenticationHelperState.AuthenticationExpiryWait)
                .Permit(AuthenticationHelperTrigger.Stop, AuthenticationHelperState.Idle)
                .Ignore(AuthenticationHelperTrigger.AuthenticationErrorReported)
                .OnEntryAsync(OnEntry_AuthenticationFailedRetryWait)
                .OnExitAsync(OnExit_AuthenticationFailedRetryWait);
        }

        private void OnTransitioned(StateMachine<AuthenticationHelperState, AuthenticationHelperTrigger>.Transition transition)
        {
            _log.WriteTrace("AuthenticationHelper transition: {0} -> {1} ({2})",
                args: [transition.Source, transition.Destination, transition.Trigger]);
        }

        private void OnUnhandledTransition(AuthenticationHelperState state, AuthenticationHelperTrigger trigger)
        {
            _log.WriteTrace("AuthenticationHelper ignoring transition from {0} via {1} because it is not allowed",
                args: [state, trigger]);
        }

        public async Task OnEntry_AuthenticationExpiryWait()
        {
            TimeSpan interval;
            // Enter/Exit rather than EnterScope: the Lock.Scope ref struct can't live in an async method in C# 12.
            _lock.Enter();
            try
            {
                interval = _authenticationExpiryInterval;
            }
            finally
            {
                _lock.Exit();
            }
            // Example: after Authenticated(TimeSpan.FromMinutes(5)) the timer interval here is
            // 300000 ms.
            _authenticationExpiryTimer.Interval = interval.TotalMilliseconds;
            _authenticationExpiryTimer.Start();
            await Task.CompletedTask;
        }

        public async Task OnExit_AuthenticationExpiryWait()
        {
            _authenticationExpiryTimer.Stop();
            await Task.CompletedTask;
        }

        // Only ever called after the authentication expiry timer has elapsed
        private async Task OnAuthenticationExpiryTimerElapsed()
        {
            _log.WriteDebug("Authentication expiry timer elapsed, attempting to authenticate again");
            _stateMachine.FireAsync(AuthenticationHelperTrigger.AuthenticationExpired);
            await Task.CompletedTask;
        }

        private async Task OnEntry_Authenticating()
        {
            var success = false;
            try
            {
                _log.WriteDebug("Attempting to authenticate");
                success = await _authenticateCallback();
            }
            catch (Exception exception)
            {
                _log.WriteError("Authentication failed with exception: {0}", args: [exception]);
            }

            if (success)
            {
                _log.WriteDebug("Authentication succeeded");
            }
            else
            {
                _log.WriteDebug("Authentication failed");
                // Only failure fires a trigger; after success the machine stays in Authenticating
                // until Authenticated moves it to AuthenticationExpiryWait.
                _stateMachine.FireAsync(AuthenticationHelperTrigger.AuthenticationFailed);
            }
        }

        private async Task OnEntry_AuthenticationFailedRetryWait()
        {
            _log.WriteDebug("Waiting for {0} seconds before retrying authentication",
                args: [TimeSpan.FromMilliseconds(_retryWaitTimer.Interval).TotalSeconds]);
            _retryWaitTimer.Start();
            await Task.CompletedTask;
        }

        private async Task OnExit_AuthenticationFailedRetryWait()
        {
            _retryWaitTimer.Stop();
            await Task.CompletedTask;
        }

        // Only ever called after the retry wait timer has elapsed
        private async Task OnRetryWaitTimerElapsed()
        {
            _log.WriteDebug("Retry wait time elapsed, attempting to authenticate again");
            _stateMachine.FireAsync(AuthenticationHelperTrigger.Authenticate);
            await Task.CompletedTask;
        }

        public void Authenticated(TimeSpan authenticationExpiryInterval)
        {
            using (_lock.EnterScope())
            {
                // Example: TimeSpan.Zero or any negative value becomes 15 seconds, so the expiry
                // timer never gets a zero or negative interval.
                if (authenticationExpiryInterval <= TimeSpan.Zero)
                {
                    _log.WriteDebug("Invalid authentication expiry interval, using default value {0}",
                        args: [15]);
                    authenticationExpiryInterval = TimeSpan.FromSeconds(15);
                }
                _authenticationExpiryInterval = authenticationExpiryInterval;
            }
            // Fired after the lock is released; the entry action then takes the same lock and
            // reads the value just stored.
            _stateMachine.FireAsync(AuthenticationHelperTrigger.Authenticated);
        }

        public void AuthenticationErrorReported()
        {
            // Acted on only in AuthenticationExpiryWait, where it starts reauthentication at once;
            // every other state ignores it.
            _stateMachine.FireAsync(AuthenticationHelperTrigger.AuthenticationErrorReported);
        }

        public void Stop()
        {
            // Returns to Idle from any state, and the exit actions of the two wait states stop
            // their timers.
            _stateMachine.FireAsync(AuthenticationHelperTrigger.Stop);
        }
    }
}
