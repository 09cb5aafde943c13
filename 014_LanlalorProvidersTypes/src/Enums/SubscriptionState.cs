/*
 * Subscription states; Undefined is zero, so it is the default value.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum SubscriptionState
    {
        Undefined = 0,
        Subscribed = 1,
        Unsubscribed = 2,
        NotSupported = 3,
        Error = 4
    }
}
