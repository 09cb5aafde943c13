/*
 * Wraps the Windows App SDK push manager. InitWrapper checks support, attaches the push handler
 * and registers. CreateChannelAsync then obtains a channel, reports its URI as a STARTUP line and
 * starts a 5-second expiry check. While StartService reads standard input, each push is forwarded
 * as a NOTIFICATION line. A single CancellationTokenSource is shared by the expiry timer,
 * StopService and the read loop, so any of them can end the loop. The methods that use the manager
 * throw NullReferenceException if InitWrapper has not run first.
 */
using PRIVERIO.Client.NotificationProcess.Handlers;
using PRIVERIO.Client.NotificationProcess.Options;
using Microsoft.Windows.PushNotifications;
using System.Timers;

namespace PRIVERIO.Client.NotificationProcess.Service;

/// <summary>
/// See the docs for details about the WNS client implementation.
/// https://docs.microsoft.com/en-us/windows/uwp/design/shell/tiles-and-notifications/windows-push-notification-services--wns--overview
/// </summary>
public class WnsClientNotificationService
{
    private readonly CancellationTokenSource _cancellationTokenSource = new();

    private readonly WnsClientNotificationServiceOptions _options;

    private readonly Guid _welteRiaNotifyAppId;

    private readonly System.Timers.Timer _expiryTimer;

    private PushNotificationManager? _pushNotificationManager;
    private DateTimeOffset? _channelExpiry = null;

    public WnsClientNotificationService(WnsClientNotificationServiceOptions options)
    {
        _options = options;
        _welteRiaNotifyAppId = options.WELTERIANotifyAppId;
        // The timer fires every 5 seconds and repeats, but stays idle until CreateChannelAsync
        // starts it.
        _expiryTimer = new System.Timers.Timer(TimeSpan.FromSeconds(5))
        {
            AutoReset = true
        };
        _expiryTimer.Elapsed += ExpiryTimerElapsed;
    }

    private void ExpiryTimerElapsed(object? sender, ElapsedEventArgs e)
    {
        // With the expiry 3 seconds away the tick just returns; the first tick at or after the
        // expiry cancels.
        if (_channelExpiry == null || DateTimeOffset.UtcNow < _channelExpiry)
        {
            return;
        }

        IPCHandler.WriteToStandardOutputInfo($"Channel is expired {_channelExpiry} < {DateTime.UtcNow}, exiting.");
        // Cancelling wakes the WhenAny in StartService, which ends the read loop.
        _cancellationTokenSource.Cancel();
    }

    /// <summary>
    /// Inits the wrapper.
    /// </summary>
    /// <exception cref="System.NotSupportedException">Environment does not support WNS</exception>
    public void InitWrapper()
    {
        if (PushNotificationManager.IsSupported() == false)
        {
            throw new NotSupportedException("Environment does not support WNS");
        }

        _pushNotificationManager = PushNotificationManager.Default;

        // Registration happens here, so a failure in it leaves InitWrapper, and Main maps that to
        // the registration error code.
        RegisterAppForPushNotifications();
    }

    /// <summary>
    /// Creates the channel.
    /// </summary>
    /// <exception cref="System.NullReferenceException">PushNotificationManager</exception>
    public async Task CreateChannelAsync()
    {
        if (_pushNotificationManager == null)
        {
            throw new NullReferenceException("PushNotificationManager");
        }

        var channelResult = await _pushNotificationManager.CreateChannelAsync(_welteRiaNotifyAppId);

        if (channelResult.Status != PushNotificationChannelStatus.CompletedSuccess)
        {
            // The HRESULT is shown as 8 uppercase hex digits; for example, -2147024891 is shown as
            // 80070005.
            throw new Exception($"WNS Channel creation failed, {channelResult.ExtendedError.HResult:X8}, message : {channelResult.ExtendedError.Message}");
        }

        // The expiry is stored before the timer starts, so the first tick compares against a real
        // value.
        _channelExpiry = channelResult.Channel.ExpirationTime;

        _expiryTimer.Start();

        //ouput channel registration
        IPCHandler.WriteToStandardOutputStartup(channelResult.Channel.Uri.ToString());

        IPCHandler.WriteToStandardOutputInfo($"Channel expiry : {channelResult.Channel.ExpirationTime}");
    }

    private void OnPushNotificationReceived(PushNotificationManager sender, PushNotificationReceivedEventArgs args)
    {
        IPCHandler.WriteToStandardOutputNotification(args.Payload);
    }

    /// <summary>
    /// Registers this instance.
    /// </summary>
    public void RegisterAppForPushNotifications()
    {
        if (_pushNotificationManager == null)
        {
            throw new NullReferenceException("PushNotificationManager");
        }

        // The handler is attached before Register is called; each payload is forwarded unchanged
        // as a NOTIFICATION line.
        _pushNotificationManager.PushReceived += OnPushNotificationReceived;

        _pushNotificationManager.Register();
    }

    /// <summary>
    /// Starts the service.
    /// </summary>
    public async Task StartService()
    {
        while (_cancellationTokenSource.IsCancellationRequested == false)
        {
            string? message = null;

            //HOW : https://stackoverflow.com/questions/9051674/how-to-asynchronously-read-a-console-in-c-sharp
            var consoleInput = Task.Run(async () => message = await Console.In.ReadLineAsync(_cancellationTokenSource.Token));

            // This delay never completes on its own, only when the token is cancelled, so WhenAny
            // also wakes on cancellation from the timer or from StopService.
            var delay = Task.Delay(-1, _cancellationTokenSource.Token);

            await Task.WhenAny(consoleInput, delay);

            //probable cause, broken pipe
            if (string.IsNullOrEmpty(message))
            {
                IPCHandler.WriteToStandardOutputInfo("Lost connection to master, exiting.");

                _cancellationTokenSource.Cancel();

                break;
            }

            // The match is exact and case-sensitive; any other line is ignored and the loop reads
            // again.
            if (message == Constants.Constants.Keywords.STOP)
            {
                IPCHandler.WriteToStandardOutputInfo("STOP received, exiting.");

                _cancellationTokenSource.Cancel();

                break;
            }
        }
    }
    
    /// <summary>
    /// Stops the service.
    /// </summary>
    public void StopService()
    {
        IPCHandler.WriteToStandardOutputInfo("Requested stop, exiting.");
        // If this runs before StartService, the loop condition is already false and StartService
        // returns at once.
        _cancellationTokenSource.Cancel();
    }
    
    /// <summary>
    /// Unregister all method used to unregister the application from push notifications. In most cases unregister one specific agent should be sufficient.
    /// </summary>
    public void UnregisterAppFromPushNotifications()
    {
        if (_pushNotificationManager == null)
        {
            throw new NullReferenceException("PushNotificationManager");
        }

        _pushNotificationManager.UnregisterAll();
    }
}
