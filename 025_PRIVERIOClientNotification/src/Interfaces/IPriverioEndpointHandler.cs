/*
 * Contract for a handler bound to one endpoint id and one cloud resource id. Callers report
 * endpoint, subscription and system online changes through its methods, and plug in delta requests
 * and delta-period overrides through settable delegates.
 */
namespace PRIVERIO.Client.Notification.Interfaces;

public interface IPriverioEndpointHandler
{
    string EndpointId { get; }

    string CloudResourceId { get; }

    RequestDeltaDelegate? RequestDeltaDelegate { get; set; }

    SetDeltaPeriodOverrideDelegate? SetDeltaPeriodOverrideDelegate { get; set; }

    UnsetDeltaPeriodOverrideDelegate? UnsetDeltaPeriodOverrideDelegate { get; set; }

    void EndpointActivated();

    void EndpointDeactivated();

    void SubscriptionActivated();

    void SubscriptionDeactivated();

    void SystemOffline();

    void SystemOnline();

    /// <summary>
    /// A registration carries only the fallback period, while a received notification carries all
    /// three periods.
    /// </summary>
    void RegistrationSuccessReceived(TimeSpan fallbackDeltaPeriod);

    void NotificationReceived(TimeSpan fallbackDeltaPeriod, TimeSpan activeDeltaPeriod, TimeSpan notificationPeriod);
}
