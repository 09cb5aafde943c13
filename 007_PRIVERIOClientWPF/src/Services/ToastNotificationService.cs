/*
 * Shows Windows toast notifications and throttles repeats for each notification type. Timed toasts
 * pass through ShowToastWithTimer, which keeps a stopwatch and a shown-once or shown-multiple
 * status per type. Within the TimeOut window the first toast shows its own text, the second is
 * replaced by generic text, and any later ones are dropped. The WithoutTimer variants skip both
 * the throttle and the disabled flag. All display goes through TryToShowToast, which logs failures
 * instead of throwing.
 */
using System.Diagnostics;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Toolkit.Uwp.Notifications;

namespace PRIVERIO.Client.WPF.Services;

public class ToastNotificationService : IToastNotificationService
{
    private enum NotificationStatus
    {
        ShownOnce,
        ShownMultiple
    }

    private enum ToastArgumentType
    {
        Action,
        Type,
        LicenceKey
    }
    
    /// <summary>
    /// Number of seconds a type stays throttled after its first toast. The constructor replaces
    /// this default with the configured value.
    /// </summary>
    public uint TimeOut = 15; 
    
    /// <summary>
    /// Holds one entry per type whose throttle window was started. IsTimerAlreadyRunning removes an
    /// entry only when it is next checked after its window has passed.
    /// </summary>
    private readonly Dictionary<ToastNotificationType, (Stopwatch?, NotificationStatus)> notificationTimers = new(); 
    
    private bool _notificationsDisabled;
    private readonly ILog _log;

    public ToastNotificationService(IConfig config, ILog log)
    {
        TimeOut = config.NotificationTimeOut;
        _log = new LogWithContext(log, new LogContext { Category = "UI" });
    }

    public void ShowToast(string message,ToastNotificationType type)
    {
        var toastNotification = new ToastContentBuilder()
            .AddArgument(ToastArgumentType.Action.ToString(), "viewConversation")
            .AddText(message);
        
        ShowToastWithTimer(type, toastNotification);
    }

    public void ShowToast(string title, string message, ToastNotificationType type)
    {
        var toastNotification = new ToastContentBuilder()
            .AddArgument(ToastArgumentType.Action.ToString(), "viewConversation")
            .AddHeader("header", title, "")
            .AddText(message);
        
        ShowToastWithTimer(type, toastNotification);
    }

    public void ShowToastWithoutTimer(string message,ToastNotificationType type)
    {
        var toastNotification = new ToastContentBuilder()
            .AddArgument(ToastArgumentType.Action.ToString(), "viewConversation")
            .AddText(message); 
        
        TryToShowToast(toastNotification);
    }

    public void DisableNotifications(bool disableNotifications)
    {
        this._notificationsDisabled = disableNotifications;
    }
    
    private void ShowToastWithTimer(ToastNotificationType type, ToastContentBuilder toastNotification)
    {
        // A disabled call returns before touching the dictionary, so it starts no throttle window.
        if (_notificationsDisabled) return;

        if (IsTimerAlreadyRunning(type))
        {
            var timerInfo = notificationTimers[type];
            // Example with TimeOut 15: a toast at 0 s shows its own text, one at 5 s shows the
            // generic text and sets ShownMultiple, one at 10 s shows nothing, and one at 16 s
            // starts a new window.
            if (timerInfo.Item2 == NotificationStatus.ShownOnce)
            {
                ShowGenericToast(type);
                notificationTimers[type] = (timerInfo.Item1, NotificationStatus.ShownMultiple);
            }
        }
        else
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();
            // Add meets no duplicate key here, because IsTimerAlreadyRunning has just removed any
            // expired entry for this type.
            notificationTimers.Add(type, (stopwatch, NotificationStatus.ShownOnce));
            TryToShowToast(toastNotification);
        }
    }

    private void TryToShowToast(ToastContentBuilder toastNotification)
    {
        try
        {
            toastNotification.Show();
        }
        catch (Exception e)
        {
            // Any exception raised while showing is logged as a warning and swallowed, so a failed
            // toast never reaches the caller.
            _log.WriteWarning($"The toast cannot be shown, because: {e}");
        }
    }

    private bool IsTimerAlreadyRunning(ToastNotificationType type)
    {
        if (!notificationTimers.ContainsKey(type)) return false;

        var timerInfo = notificationTimers[type];
        // A null stopwatch makes the lifted comparison false, so that entry counts as expired and
        // is removed.
        if (timerInfo.Item1?.Elapsed.TotalSeconds < TimeOut) return true;

        notificationTimers.Remove(type);
        return false;
    }

    private void ShowGenericToast(ToastNotificationType type)
    {
        var toastNotification = new ToastContentBuilder()
            .AddArgument(ToastArgumentType.Action.ToString(), "viewConversation");

        // Only mapping and sync errors have generic text. For any other type, the second toast in
        // a window shows nothing but still sets ShownMultiple.
        switch (type)
        {
            case ToastNotificationType.MappingError:
                toastNotification.AddText(Resource.Notification_MappingErrorGeneric);
                TryToShowToast(toastNotification);
                break;
            case ToastNotificationType.SyncError:
                toastNotification.AddText(Resource.Notification_FileSyncErrorGeneric);
                TryToShowToast(toastNotification);
                break;
        }
    }

    public void ShowActionToast(ToastNotificationType type, string title, string message, string buttonText)
    {
        // The action button carries the type name as its activation argument, and the extra Cancel
        // button carries "Cancel".
        var toastNotification = new ToastContentBuilder()
            .AddArgument(ToastArgumentType.Action.ToString(), "viewConversation")
            .AddButton(buttonText, ToastActivationType.Foreground, type.ToString())
            .AddHeader("header", title, "args")
            .AddText(message);
        toastNotification.AddButton("Cancel", ToastActivationType.Foreground, "Cancel");
        
        ShowToastWithTimer(type, toastNotification);
    }

    public void ShowActionToastWithoutTimer(ToastNotificationType type, string title, string message, string buttonText)
    {
        var toastNotification = new ToastContentBuilder()
            .AddArgument(ToastArgumentType.Action.ToString(), "viewConversation")
            .AddButton(buttonText, ToastActivationType.Foreground, type.ToString())
            .AddHeader("header", title, "args")
            .AddText(message);
        toastNotification.AddButton("Cancel", ToastActivationType.Foreground, "Cancel");

        TryToShowToast(toastNotification);
    }
}
