/*
 * Entry point of the notification process. It reads the app GUID from args[0], starts the
 * instant-shutdown monitor, sets up WNS, creates a channel, and then serves standard input until
 * stopped. Each setup failure writes its message to standard error and exits with its own code. A
 * signal on the shutdown event sets the code to 1002 and cancels the service, and the process ends
 * through Environment.Exit with the last code assigned.
 */
using PRIVERIO.Client.NotificationProcess.Constants;
using PRIVERIO.Client.NotificationProcess.Handlers;
using PRIVERIO.Client.NotificationProcess.Helpers;
using PRIVERIO.Client.NotificationProcess.Options;
using PRIVERIO.Client.NotificationProcess.Service;

/// <summary>
/// HOW : https://learn.microsoft.com/en-us/windows/apps/develop/notifications/push-notifications/troubleshooting
/// </summary>
internal class Program
{
    static async Task Main(string[] args)
    {
        var exitCode = Constants.ExitCodes.PROCESS_EXIT_NORMAL;

        if (args.Length == 0)
        {
            IPCHandler.WriteToStandardError("No WELTERIANotifyAppId found in args.");

            exitCode = Constants.ExitCodes.PROCESS_EXIT_WRONG_INPUT;

            // Environment.Exit does not return, so args[0] below is never read from an empty
            // array.
            Environment.Exit(exitCode);
        }

        if (Guid.TryParse(args[0], out Guid welteRiaNotifyAppId) == false)
        {
            IPCHandler.WriteToStandardError("WELTERIANotifyAppId not in correct GUID format.");

            exitCode = Constants.ExitCodes.PROCESS_EXIT_WRONG_INPUT;

            Environment.Exit(exitCode);
        }

        var wnsClientNotificationService = new WnsClientNotificationService(new WnsClientNotificationServiceOptions
        {
            WELTERIANotifyAppId = welteRiaNotifyAppId
        });

        var instantShutDownMonitor = new SystemEventMonitor(Constants.INSTANT_SHUTDOWN_EVENT);
        // The handler runs on the monitor thread; the exitCode it captures is read by the final
        // Environment.Exit after StartService returns.
        instantShutDownMonitor.OnEvent += (s, e) =>
        {
            exitCode = Constants.ExitCodes.PROCESS_EXIT_INSTANT_SHUTDOWN;

            wnsClientNotificationService.StopService();
        };
        // The monitor starts before WNS setup, so a signal during setup cancels the token and
        // StartService then returns at once, which leads to exit code 1002.
        instantShutDownMonitor.Start();

        try
        {
            wnsClientNotificationService.InitWrapper();
        }
        catch (Exception ex)
        {
            IPCHandler.WriteToStandardError(ex.Message ?? "");

            exitCode = Constants.ExitCodes.PROCESS_EXIT_REGISTRATION_ERROR;

            Environment.Exit(exitCode);
        }

        try
        {
            await wnsClientNotificationService.CreateChannelAsync();
        }
        catch (Exception ex)
        {
            IPCHandler.WriteToStandardError(ex.Message ?? "");

            exitCode = Constants.ExitCodes.PROCESS_EXIT_CHANNEL_CREATE_ERROR;

            Environment.Exit(exitCode);
        }

        try
        {
            await wnsClientNotificationService.StartService();
        }
        catch (Exception ex)
        {
            IPCHandler.WriteToStandardError(ex.Message);

            exitCode = Constants.ExitCodes.PROCESS_EXIT_GENERIC_ERROR;
        }
        finally
        {
            // This runs whether the loop ends normally or throws. The manager is set here, because
            // reaching this point requires InitWrapper to have succeeded.
            wnsClientNotificationService.UnregisterAppFromPushNotifications();
        }

        Environment.Exit(exitCode);
    }
}
