/*
 * Events a notification handler raises when the polled notification setting changes.
 */
namespace PRIVERIO.Client.OperationalStatus.Interfaces;

public interface IHasNotificationStateHandler
{
    event EventHandler HasNotificationsDisabled;
    event EventHandler HasNotificationsEnabled;
}
