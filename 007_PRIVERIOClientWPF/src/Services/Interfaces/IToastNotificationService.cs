/*
 * Lists the kinds of toast notifications the client can raise, and declares a contract for showing
 * them with or without a timer, optionally with a single action button, plus a switch that turns
 * notifications off. Every show method needs a ToastNotificationType, so each toast is tagged with
 * exactly one of these kinds. This contract does not say how a type changes a toast's look or
 * handling.
 */
namespace PRIVERIO.Client.WPF.Services.Interfaces
{
    public enum ToastNotificationType
    {
        DevelopmentMode,
        DevelopmentModeExit,
        CoreUnplannedExit,
        NotAuthenticated,
        FileError,
        InvalidLicense,
        SignOut,
        DriveMountingWarning,
        DriveMountingError,
        MappingError,
        NoConnection,
        ChangeLicenceKey,
        LicenceKeyChangeCancel,
        LicenceKeyUserCountExceeded,
        Information,
        SlowRead,
        SlowNavigation,
        SyncError,
        SyncErrorResolved,
        DatabaseError,
        UnknownError,
        BiFrostAuthFailure,
        BiFrostConfigurationIssue,
        BiFrostUnreachable,
        RetryMappingGroups,
        DatabaseHardMigration,
        PoliciesCopied,
        CoAuth,
        CoAuthDisabled,
        SupportPackageSuccess,
        SupportPackageError,
        AuthRuntimeFailure,
        InstallerRunning,
        InvalidCertificate,
        ElevationProhibited,
    }

    public interface IToastNotificationService
    {
        void ShowToast(string message, ToastNotificationType type);
        /// <summary>
        /// Same as the message-only overload, but with a separate title string.
        /// </summary>
        void ShowToast(string title, string message, ToastNotificationType type);
        void ShowToastWithoutTimer(string message, ToastNotificationType type);
        void DisableNotifications(bool disableNotifications);
        /// <summary>
        /// An action toast has one button, and its label comes in as the last argument.
        /// </summary>
        void ShowActionToast(ToastNotificationType type, string title, string message, string button);
        void ShowActionToastWithoutTimer(ToastNotificationType type, string title, string message, string buttonText);
    }
}
