using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.Notification.CustomEventArgs;

namespace PRIVERIO.Client.Notification.Interfaces;

/// <summary>
/// Handles the WELTERIA Notify notification system channel. There shall be a single instance of this
/// as the system provides one notification channel for all the notifications.
///
/// After the instance is created, it shall be activated when functionality is desired.
/// If the implementation is multi-process, it is recommended that this handler
/// instance shall run in a single process only.
/// </summary>
public interface INotificationSystemHandler
{
    /// <summary>
    /// Notification system channel identifier.
    /// </summary>
    string Id { get; }

    /// <summary>
    /// notification system channel ready state.
    /// </summary>
    bool IsReady { get; }

    /// <summary>
    /// Activate notification system handler.
    /// The system shall be deactivated when it is not needed anymore.
    /// </summary>
    /// <param name="welteRiaNotifyAppId">WELTERIA Notify App Id, which is used for channel registration</param>
    void Activate(string welteRiaNotifyAppId);

    /// <summary>
    /// Deactivate notification system handler.
    /// </summary>
    void Deactivate();

    /// <summary>
    /// Event for indicating that this notification system channel handler instance is ready state.
    /// </summary>
    event EventHandler<bool>? ReadyEvent;

    /// <summary>
    ///  Event for indicating that this notification system channel handler instance has failed persistently or
    ///  Notification system has an error or is not available for other reasons.
    /// </summary>
    event EventHandler? PersistentErrorEvent;

    /// <summary>
    /// Event for indicating that a drive item has changed.
    /// </summary>
    event EventHandler<DriveChangedEvent>? DriveChangedEvent;

    /// <summary>
    /// Event for indicating that a channel has been registered.
    /// </summary>
    event EventHandler<ChannelRegisteredEvent>? ChannelRegisteredEvent;
}
