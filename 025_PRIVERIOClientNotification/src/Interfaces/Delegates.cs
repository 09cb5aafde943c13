using PRIVERIO.Client.CommonServices.Models;

namespace PRIVERIO.Client.Notification.Interfaces;

/// <summary>
/// Provide current notification channel Id.
/// This may be an empty string, in which case no Id is provided.
/// </summary>
public delegate string NotificationChannelIdDelegate();

/// <summary>
/// Ask for a delta query; forced is passed through to the implementation unchanged.
/// </summary>
public delegate Task RequestDeltaDelegate(bool forced);

/// <summary>
/// Subscribe to given Microsoft Graph cloud resource.
/// </summary>
/// <param name="webHookUrl">The webhook URL to use in Graph subscription request</param>
/// <param name="duration">The subscription duration</param>
/// <param name="clientData">Client data which may be used when receiving notifications (MS Graph subscribe API standard)</param>
/// <returns>
/// CloudSubscriptionResult with Success=true when the subscription is created successfully.
/// When Success=false, the IsCloudResourceInvalid flag determines whether the error was caused by an invalid cloud resource
/// (e.g., a 404 response, which can occur if Microsoft Graph data for a user is not yet available after the account is logged in and the PRIVERIO coupler is started).
/// </returns>
public delegate Task<CloudSubscriptionResult> CloudSubscribeDelegate(string webHookUrl,
    TimeSpan duration,
    string clientData);

/// <summary>
/// Check if the cloud subscription is possible to make
/// </summary>
public delegate Task<bool> CloudSubscriptionPossibleDelegate();

/// <summary>
/// Unsubscribe cloud resource.
/// </summary>
/// <param name="subscriptionId">Subscription Id to unsubscribe</param>
public delegate Task<bool> CloudUnsubscribeDelegate(string subscriptionId);
