/*
 * Turns a sync error into a toast and counts it as an issue in both the tray and the menu. The
 * error type picks the resource strings for title and message, and the error's Context is appended
 * to the message after a space. Every toast uses the SyncError type and passes the drive view
 * title as its last argument. Generic errors and any unlisted type share the same strings.
 */
using PRIVERIO.Client.ViewModel;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services.Interfaces;


namespace PRIVERIO.Client.WPF.Views.Functions
{
    public static class MainViewFunctions
    {
        public static void NotifySyncError(ErrorDetails newError, ITrayService trayService, IMenuService menuService, ILog log, IToastNotificationService toastNotificationService)
        {
            switch (newError.SyncErrorType)
            {
                case Common.Enums.SyncErrorType.Generic:
                    toastNotificationService.ShowActionToast(ToastNotificationType.SyncError, Resource.IssueResolver_SyncErrorTitle, Resource.IssueResolver_SyncErrorMessage + " " + newError.Context, Resource.DriveView_ViewTitle);
                    break;
                case Common.Enums.SyncErrorType.Locked:
                    toastNotificationService.ShowActionToast(ToastNotificationType.SyncError, Resource.IssueResolver_SyncErrorLockedTitle, Resource.IssueResolver_SyncErrorLockedMessage + " " + newError.Context, Resource.DriveView_ViewTitle);
                    break;
                case Common.Enums.SyncErrorType.Forbidden:
                    toastNotificationService.ShowActionToast(ToastNotificationType.SyncError, Resource.IssueResolver_SyncErrorForbiddenTitle, Resource.IssueResolver_SyncErrorForbiddenMessage + " " + newError.Context, Resource.DriveView_ViewTitle);
                    break;
                default:
                    toastNotificationService.ShowActionToast(ToastNotificationType.SyncError, Resource.IssueResolver_SyncErrorTitle, Resource.IssueResolver_SyncErrorMessage + " " + newError.Context, Resource.DriveView_ViewTitle);
                    break;
            }

            // Both issue counters are raised for every error, whatever its type, after the toast
            // has been requested.
            trayService.AddIssue();
            menuService.AddIssue();
            log.WriteInfo($"Notification is shown for {newError.SyncErrorType} {newError.Context}");
        }
    }
}
